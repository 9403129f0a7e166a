#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Deployment.Application;
using System.Security.Cryptography.X509Certificates;



#endregion

namespace Scan2EZTwain
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private static EventWaitHandle eztwain_sleep = new AutoResetEvent(false);

        #region Application Settings

        // default modal form message loop
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }



        #endregion

        #region MyImagePanel Emulation

        private void grpSizeMode_Enter(object sender, EventArgs e) { }
        private void optCenterImage_CheckedChanged(object sender, EventArgs e) { }
        private void optAutoSize_CheckedChanged(object sender, EventArgs e) { }
        private void optStretchImage_CheckedChanged(object sender, EventArgs e) { }
        private void optNormal_CheckedChanged(object sender, EventArgs e) { }
        private void radioButton4_CheckedChanged(object sender, EventArgs e) { }
        private void radioButton3_CheckedChanged(object sender, EventArgs e) { }
        private void radioButton2_CheckedChanged(object sender, EventArgs e) { }
        private void radioButton1_CheckedChanged(object sender, EventArgs e) { }
        private void groupBox1_Enter(object sender, EventArgs e) { }
        private void progressBar1_Click(object sender, EventArgs e) { }
        private void progressBar2_Click(object sender, EventArgs e) { }


       
       #endregion

        #region SlideBar Menu Items


        private void axShockwaveFlash1_Enter(object sender, EventArgs e) { }
        private void axShockwaveFlash2_Enter(object sender, EventArgs e) { }
        private void axShockwaveFlash3_Enter(object sender, EventArgs e) { }
        private void lbl_Result_Click(object sender, EventArgs e) { }
        private void lb2_Result_Click(object sender, EventArgs e) { }
        private void lb3_Result_Click(object sender, EventArgs e) { }
        private void label1_Click(object sender, EventArgs e) { }
        private void lb2_Result_Click_1(object sender, EventArgs e){}


        #endregion


        #region Users Custom Data

        private class userData
        {
            private int _value;
            private string _name;

            public int Value { get { return _value;} set { _value = value; } }
            public string Name { get { return _name;} set{ _name = value;}}
            
            public userData(string name, int value)
            {
                _name = name;
                _value = value;
            }

            public override string ToString()
            {
                return _name;
            }
        }

        private class userDataBool
        {
            private bool _value;
            private string _name;

            public bool Value { get { return _value; } set { _value = value; } }
            public string Name { get { return _name; } set { _name = value; } }

            public userDataBool(string name, bool value)
            {
                _name = name;
                _value = value;
            }

            public override string ToString()
            {
                return _name;
            }
        }
        #endregion

        #region Original EZTwain Examples

        private void button1_Click(object sender, EventArgs e){ Dosadi.EZTwain.EZTwain.SelectImageSource(this.Handle); }
        private void Acquire_Click(object sender, EventArgs e)
        {
            IntPtr hdib1 = Dosadi.EZTwain.EZTwain.Acquire(this.Handle); 
            if (hdib1 != IntPtr.Zero) 
            {
                SetImage(hdib1);
                DisplayScrollBars();
                SetScrollBarValues();
            }
        }

        public void Load_Click(object sender, EventArgs e)
        {
            IntPtr hdib = Dosadi.EZTwain.EZTwain.LoadNativeFromFilename(this.txtPath.Text); 
            if (hdib != IntPtr.Zero) { SetImage(hdib); }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (m_hdib != IntPtr.Zero) { Dosadi.EZTwain.EZTwain.WriteNativeToFilename(m_hdib, this.txtPath.Text); }
        }

        private void Left90_Click(object sender, EventArgs e)
        {
            if (m_hdib != IntPtr.Zero) { SetImage(Dosadi.EZTwain.EZTwain.DIB_Rotate90(m_hdib, -1)); }
        }

        private void Right90_Click(object sender, EventArgs e)
        {
            if (m_hdib != IntPtr.Zero) { SetImage(Dosadi.EZTwain.EZTwain.DIB_Rotate90(m_hdib, 1)); }
        }


        private void EnumDevs_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            if (Dosadi.EZTwain.EZTwain.GetSourceList())
            {
                sb.EnsureCapacity(THUMBNAIL_MIN_SIZE);
                while (Dosadi.EZTwain.EZTwain.GetNextSourceName(sb))
                {
                    String s = sb.ToString();
                    MessageBox.Show(s);
                    sb.EnsureCapacity(THUMBNAIL_MIN_SIZE);
                }
            }
            else
            {
                MessageBox.Show("No TWAIN devices found.");
            }
        }

        private void ScanMultiDocs_Click(object sender, EventArgs e)
        {
            String filename;
            IntPtr DIB;
            int maxpgs = 4;
            int curfile = 1;

            Dosadi.EZTwain.EZTwain.LogFile(1);
            Dosadi.EZTwain.EZTwain.SetHideUI(true);
            Dosadi.EZTwain.EZTwain.SetIndicators(false);
            if (Dosadi.EZTwain.EZTwain.OpenDefaultSource())
            {
                Dosadi.EZTwain.EZTwain.SetPixelType(0);
                Dosadi.EZTwain.EZTwain.SetBitDepth(1);
                Dosadi.EZTwain.EZTwain.SetResolution(200.0);
                Dosadi.EZTwain.EZTwain.SetXferCount(-1);
                Dosadi.EZTwain.EZTwain.SetAutoScan(true);
                Dosadi.EZTwain.EZTwain.SetMultiTransfer(true);
                // start first file
                filename = string.Format("c:\\test\\junk4\\image{0}.pdf", curfile);
                Dosadi.EZTwain.EZTwain.BeginMultipageFile(filename);
                // acquire pages
                do
                {
                    // acquire
                    DIB = Dosadi.EZTwain.EZTwain.Acquire(this.Handle);
                    if (DIB == System.IntPtr.Zero)
                    {
                        break;
                    }
                    // create a new file if this one is full
                    if (Dosadi.EZTwain.EZTwain.MultipageCount() >= maxpgs)
                    {
                        Dosadi.EZTwain.EZTwain.EndMultipageFile();
                        curfile++;
                        filename = string.Format("c:\\test\\junk4\\image{0}.pdf", curfile);
                        Dosadi.EZTwain.EZTwain.BeginMultipageFile(filename);
                    }
                    // add the page to the file
                    Dosadi.EZTwain.EZTwain.DibWritePage(DIB);
                    // free the DIB
                    Dosadi.EZTwain.EZTwain.DIB_Free(DIB);
                } while (Dosadi.EZTwain.EZTwain.State() >= 6);
                // cleanup
                Dosadi.EZTwain.EZTwain.CloseSource();
                Dosadi.EZTwain.EZTwain.EndMultipageFile();
            }
            if (Dosadi.EZTwain.EZTwain.LastErrorCode() != 0)
            {
                Dosadi.EZTwain.EZTwain.ReportLastError("Unable to scan.");
            }
        }

        #endregion


        #region Web Browser for Ads

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            e.Cancel = true;
            Uri myPath = webBrowser1.Url;
            var process = new Process();
            process.StartInfo.FileName = e.Url.ToString();
            process.Start();
        }

        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion
        #region Flashplayer 

        private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
        {
            String ADs_SW, GC_SW, TGC_SW;

            String strAppLocation = Application.StartupPath;
            string xmlName = strAppLocation + "\\web_safs_config.xml";
            FileStream fsXmlDoc = new FileStream(xmlName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
            XmlDocument xmldoc = new XmlDocument();

            xmldoc.Load(fsXmlDoc);
            XmlNodeList xmlnode = xmldoc.GetElementsByTagName("config");

            ADs_SW = xmlnode[0].FirstChild.SelectSingleNode("noOrders").InnerText;
            GC_SW = xmlnode[0].FirstChild.SelectSingleNode("GC_Web").InnerText;
            TGC_SW = xmlnode[0].FirstChild.SelectSingleNode("trial_gc").InnerText;

            fsXmlDoc.Close();
            fsXmlDoc.Dispose();

            int nsGC_SW = Convert.ToInt16(TGC_SW);
            int ntsGC_SW = Convert.ToInt16(GC_SW);

            int nsGC = nsGC_SW - ntsGC_SW;
     
            this.lbl_Result.Text = "The Left Menu - " + e.args.ToString() + " " + e.command.ToString() + " was clicked";
            switch (e.args)
            {
                case "My Account":
                    _my_account = new My_Account(this);
                    _my_account.ShowDialog();
                    break;

                case "Templates":
                    _about_version = new ABOUT_VERSION(this);
                    _about_version.ShowDialog();
                    break;

                case "Index Data":
                    _index_search = new INDEX_SEARCH(this);
                    _index_search.ShowDialog();
                    break;

                case "Google":

                    if (ADs_SW == "0")
                    {
                        if (TGC_SW.CompareTo(GC_SW) > 0)
                        {
                            MessageBox.Show("Google Docs Uploader is in Trial Mode. \n\r\n\rYou have " + nsGC + " Google Uploads Remaining\n\r\n\rClick OK to Start Application",
                                "Information - Google Docs Uploader in Trial Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _google_docs_hidden = new HiddenForm(this);
                            _google_docs_hidden.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show("Google Docs Uploader Application has exceeded the " + nsGC_SW
                               + " Trial Uploads.\n\r\n\rPlease purchase a version from http://www.vendor-site.example/store \n\r\n\rClick OK to Exit Application",
                                "Information - Google Docs Uploader Trial Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Process.Start("http://www.vendor-site.example/Store");
                            File.Delete(strAppLocation + "\\web_safs_config.xml");
                            Application.Exit();
                        }
                    }
                    else
                    {
                        _google_docs_hidden = new HiddenForm(this);
                        _google_docs_hidden.ShowDialog();
                    }
                    break;

                case "Updates":
                      DialogResult g = MessageBox.Show("Click OK to download updates or Cancel return to the main screen. \r\n\r\nWARNING!! " +
                          "\r\n\r\nBy clicking OK will terminate your current session", "You are currently logged in: ",
                          MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                      switch (g)
                      {
                          case DialogResult.OK:
                              Process.Start("http://www.vendor-site.example/Downloads/office/Scan2Office.application");
                              Application.Exit();
                              break;

                          case DialogResult.Cancel:
                              break;
                      }
                      break;

                case "Settings":
                    _ocr_ui_config = new OCR_UI_Config(this);
                    _ocr_ui_config.ShowDialog();
                    break;

                case "Help Guide":
                    Process.Start(Application.StartupPath + "\\Help Guide.chm");
                    break;
            }
        }

        private void axShockwaveFlash2_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
        {
            this.lb2_Result.Text = "The Top Menu - " + e.args.ToString() + " " + e.command.ToString() + " was clicked";
            
            if (e.command == "exit")
            {
                My_Main_FormClosing();
                
                            try
                            {
                                _google_docs_hidden.UnRegister();
                                _google_docs_hidden.Dispose();
                            }
                            catch { }
                
                Application.Exit();
            }

            switch (e.args)
            {
                case "Login":
                    DialogResult g = MessageBox.Show("Click OK to login as new user or Cancel return to the main screen. \r\n\r\nWARNING!! " +
                        "\r\n\r\nBy clicking OK will terminate your current session", "You are currently logged in: ",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    switch (g)
	                {
                        case DialogResult.OK:
                            My_Main_FormClosing();
                            Form.ActiveForm.Dispose();
                            new frmLogin();
                            Application.Restart();
                            break;

                        case DialogResult.Cancel:
                            break;
                    }
                        break;

                case "OCR":
                    {
                        this._oSlideFormOCR.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.LEFT_BOTTOM;
                        this._oSlideFormOCR.Slide();
                    }
                    break;

                case "Image":
                    {
                        this._oSlideFormDB.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.RIGHT;
                        this._oSlideFormDB.Slide();
                    }
                    break;

                case "Forms":
                    {
                        this._oSlideFormFR.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.RIGHT_BOTTOM;
                        this._oSlideFormFR.Slide();
                    }
                    break;

                case "Scanner":
                    {
                        this._oSlideForm.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.LEFT;
                        this._oSlideForm.Slide();
                    }
                    break;
            }
        }

        private void axShockwaveFlash3_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e) 
        { 
            this.lb3_Result.Text = "The Advert Menu - " + e.args.ToString() + " " + e.command.ToString() + " was clicked"; 
        }

        private void InstallFlashPlayer()
        {
            string flashFilesLocation = Path.Combine(Environment.GetEnvironmentVariable("windir"), "system32\\Macromed\\Flash\\");
            if (Directory.Exists(flashFilesLocation))
            {
                if (Directory.GetFiles(flashFilesLocation, "Flash10*.ocx").Length == 0)
                {

                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.Arguments = "/s";
                    processInfo.UseShellExecute = true;
                    processInfo.FileName = Path.Combine(Application.StartupPath, "Fp10ActiveX.exe");

                    using (Process proc = Process.Start(processInfo))
                    {
                        proc.WaitForExit();
                    }
                }
            }      
        }
        #endregion
        #region Browser & Local Load, Save & Close
        private void axWebBrowser_NavigateError(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel)
        {
           webBrowser1.Url = new System.Uri(ads_url, System.UriKind.Absolute);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            InstallFlashPlayer();
            
            this.txtPathTess.Text = Application.StartupPath + "\\tessdata";
            Control.CheckForIllegalCrossThreadCalls = false;

            webBrowser1_Load();
            
            String strAppLocation = Application.StartupPath;
            string xmlName = strAppLocation + "\\safs_config.xml";
            FileStream fsXmlDoc = new FileStream(xmlName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(fsXmlDoc);

            XmlNodeList xmlnode = xmldoc.GetElementsByTagName("config");

            string sNoEmail = xmlnode[0].FirstChild.SelectSingleNode("email").InnerText;

            fsXmlDoc.Close();
            fsXmlDoc.Dispose();

            string strAppScanLog = Application.StartupPath + "\\Logs\\Action_Log_" + sNoEmail + ".log";
            string strAppOCRLog = Application.StartupPath + "\\Logs\\Search_Log_" + sNoEmail + ".log";


            if (File.Exists(strAppScanLog))
            {
                File.Delete(strAppScanLog);
            }

            if (File.Exists(strAppOCRLog))
            {
                File.Delete(strAppOCRLog);
            }
        }
                     
        public void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.ScanPath_Int = this.txtPath.Text;
            Properties.Settings.Default.Lang_Int = this.txtLang.Text;
            Properties.Settings.Default.Deskew_Int = this.deskew.Text;
            Properties.Settings.Default.Quality_Int = this.quality.Text;
            Properties.Settings.Default.Duplex_Int = this.duplex.Text;
            Properties.Settings.Default.Skippages_Int = this.skippages.Text;
            Properties.Settings.Default.Colour_Int = this.colour.Text;
            Properties.Settings.Default.Resolution = this.resolution.Text;  
            Properties.Settings.Default.Save();

            var builder = new StringBuilder();
            builder.AppendFormat("{0} = {1}", "CloseReason", e.CloseReason);
            builder.AppendLine();
            builder.AppendFormat("{0} = {1}", "Cancel", e.Cancel);
            builder.AppendLine();

            MessageBox.Show(builder.ToString(), "FormClosing Event");

            _oSlideFormDB.Dispose(); _oSlideFormOCR.Dispose(); _oSlideFormFR.Dispose();
            _oSlideForm.Dispose();

            My_Update_Web();

            string strAppLocation = Application.StartupPath;
            File.Delete(strAppLocation + "\\web_safs_config.xml");
        }

        public void My_Main_FormClosing()
        {

            Properties.Settings.Default.ScanPath_Int = this.txtPath.Text;
            Properties.Settings.Default.Lang_Int = this.txtLang.Text;
            Properties.Settings.Default.Deskew_Int = this.deskew.Text;
            Properties.Settings.Default.Quality_Int = this.quality.Text;
            Properties.Settings.Default.Duplex_Int = this.duplex.Text;
            Properties.Settings.Default.Skippages_Int = this.skippages.Text;
            Properties.Settings.Default.Colour_Int = this.colour.Text;
            Properties.Settings.Default.Resolution = this.resolution.Text;  
            Properties.Settings.Default.Save();

            _oSlideFormDB.Dispose(); _oSlideFormOCR.Dispose(); _oSlideFormFR.Dispose();
            _oSlideForm.Dispose();

            My_Update_Web();

            string strAppLocation = Application.StartupPath;
            File.Delete(strAppLocation + "\\web_safs_config.xml");
        }

        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return "";
            }
            return Uri.EscapeDataString(value.Replace("\\", "\\\\").Replace("'", "''"));
        }

        public void My_Update_Web()
        {
            String strAppLocation = Application.StartupPath;
            string xmlName = strAppLocation + "\\safs_config.xml";
            FileStream fsXmlDoc = new FileStream(xmlName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
            XmlDocument xmldoc = new XmlDocument();

            xmldoc.Load(fsXmlDoc);
            XmlNodeList xmlnode = xmldoc.GetElementsByTagName("config");
            
            string sNoEmail = xmlnode[0].FirstChild.SelectSingleNode("email").InnerText;

            fsXmlDoc.Close();
            fsXmlDoc.Dispose();

            String user = "YOUR_USERNAME";
            String password = "YOUR_PASSWORD";

            String sSC = Properties.Settings.Default.SC_Int;
            String sOC = Properties.Settings.Default.OC_Int;
            String sPC_ = Properties.Settings.Default.PC_Int;
            String sGC = Properties.Settings.Default.GC_Int;
 
            try
            {
                  WebRequest req = WebRequest.Create("http://www.vendor-site.example/members/http_html_MySQL_Query.php?sql=UPDATE`CubeCart_customer`SET`PC_Web`= '" + EscapeSqlValue(sPC_) + "',`OC_Web`= '" + EscapeSqlValue(sOC) 
                 + "',`SC_Web`= '" + EscapeSqlValue(sSC) + "',`GC_Web`= '" + EscapeSqlValue(sGC) + "'WHERE email='" + EscapeSqlValue(sNoEmail) + "' LIMIT 1 ;&out=y");
                  req.Method = "GET";
                  req.Timeout = 4000;
                  req.Credentials = new NetworkCredential(user, password);
                  req.GetResponse();
            }
            catch
            {
            }
        }
        #endregion

        #region Scanning Settings Panel

        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            if (ScanPanel != null)
            {
                ScanPanel.ValueFromParent = this.txtPath.Text;
            }
        }

        private void txtPathTess_TextChanged(object sender, EventArgs e){}

        #endregion

        #region Old Progress Bars - Please Wait Progress Bar.

        private void timer1_Tick(object sender, EventArgs e)
        {
            MyStart_Progress_Bar2();
        }
        
        public void MyStart_Progress_Bar2()
        {
            timer1.Enabled = true;
            this.progressBar2.Increment(1);
            this.progressBar2.Refresh();

            label_bar2.Visible = true;
            label_bar2.Text = "OCR Engine Busy....." + this.progressBar2.Value.ToString() + "%" + "\r\nFilename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
          
            if (progressBar2.Value == progressBar2.Maximum)
            {
                progressBar2.Value = 0;
                timer1.Enabled = true;
            }
        }

        public void MyStop_Progress_Bar2()
        {
            timer1.Stop();
            progressBar2.Value = 0;
            label_bar2.Text = "OCR Process is " + this.progressBar2.Value.ToString() + "% completed" + "\r\nFilename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
        }

        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int updateCount = 35; updateCount < 65; updateCount++)
            {
                backgroundWorker2.ReportProgress(updateCount);
                Thread.Sleep(100);
            }
        }

        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar2.Value = e.ProgressPercentage;
            label_bar2.Text = "OCR Engine Processing....." + this.progressBar2.Value.ToString() + "%" + "\r\nFilename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(100);
            progressBar2.Value = 100;
            label_bar2.Text = "OCR Process is " + this.progressBar2.Value.ToString() + "% completed" + "\r\nFilename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            _pleaseWaitDlg.ShouldCloseNow = true;
        }

  

        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            MyStart_Progress_Bar2();
            for (int updateCount = 25; updateCount < 40; updateCount++)
            {
                backgroundWorker2.ReportProgress(updateCount);
                Thread.Sleep(100);
            }
        }

        private void backgroundWorker3_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar2.Value = e.ProgressPercentage;
            label_bar2.Text = "OCR Engine Processing....." + this.progressBar2.Value.ToString() + "%" + "\r\nFilename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
        }

        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(400);
            MyStop_Progress_Bar2();
            progressBar2.Value = 100;
            label_bar2.Text = "OCR Process is " + this.progressBar2.Value.ToString() + "% completed" + "\r\nFilename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            _pleaseWaitDlg.ShouldCloseNow = true;
        }

        #endregion
        #region New PleaseWait Dialogs.

        private void backgroundWorker_PWD_DoWork(object sender, DoWorkEventArgs e)
        {
            _pleaseWaitDlg = new PleaseWaitDlg();
            _pleaseWaitDlg.ShowDialog();
        }

        private void backgroundWorker_PWD_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker_PWD_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _pleaseWaitDlg.ShouldCloseNow = true;
        }

        #endregion

        #region Old Scanning Progress Bars

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int updateCount = 25; updateCount < 40; updateCount++)
            {
                backgroundWorker1.ReportProgress(updateCount);
                Thread.Sleep(100);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            label_bar2.Text = "Scanner Processing....." + this.progressBar1.Value.ToString() + "%";
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Value = 100;
            label_bar2.Text = "Scanning " + this.progressBar1.Value.ToString() + "% completed";
        }

        #endregion

        #region MyIndex2PDF Tag Searcher 
        private void button2_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Useless Buttons

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e){}

        private void button_SI_Click(object sender, EventArgs e) 
        {
            _oSlideForm.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.BOTTOM;
            _oSlideForm.Slide();
        }


        private void btn_Generate_Index_Click(object sender, EventArgs e)
        {
            MyGenIndex();
        }
        #endregion

    #region EzTwain Scrolling Function
        // This method will be called every time the form is resizing by the user.
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)  // WM_SIZING message 
            {
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int horpos = m.WParam.ToInt32();

                if ((horpos == 1) || (horpos == 2)) //vertical resizing
                    rc.Bottom = rc.Top + (Int32)(1.0 * this.Width / widthRatio);
                else if ((horpos == 3) || (horpos == 6)) //horrizontal resizing
                    rc.Right = rc.Left + (Int32)(widthRatio * this.Height / 1.0);
                else if (horpos == 8)
                    rc.Bottom = rc.Top + (Int32)(1.0 * this.Width / widthRatio);
                else if (horpos == 4)
                    rc.Left = rc.Right - (Int32)(widthRatio * this.Height / 1.0);
                
                Marshal.StructureToPtr(rc, m.LParam, true);
            }
            base.WndProc(ref m);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        public void DisplayScrollBars()
        {
            if (PicBox.Width <= PicBox.Image.Width - vScrollBar1.Width)
            {
                this.hScrollBar1.Visible = true;
            }
            else
            {
                this.hScrollBar1.Visible = false;
            }

            if (PicBox.Height <= PicBox.Image.Height - hScrollBar1.Height)
            {
                this.vScrollBar1.Visible = true;
            }
            else
            {
                this.vScrollBar1.Visible = false;
            }
        }

        private void HandleScroll(object sender, ScrollEventArgs se)
        {
            Graphics g = PicBox.CreateGraphics();

            g.DrawImage(PicBox.Image,
                new Rectangle(0, 0, PicBox.Right - vScrollBar1.Width,
                        PicBox.Bottom - hScrollBar1.Height),
                new Rectangle(hScrollBar1.Value, vScrollBar1.Value,
                        PicBox.Right - vScrollBar1.Width,
                        PicBox.Bottom - hScrollBar1.Height),
                GraphicsUnit.Pixel);

            PicBox.Update();
        }

        public void SetScrollBarValues()
        {
            // Set Minimum to 0 and Maximum to width and height of image.
            this.vScrollBar1.Minimum = 0;
            this.hScrollBar1.Minimum = 0;

            //In order for the scroll bar to reach the bottom,
            //we need to add the value its Maximum property is
            //increased by to the image's width/height.
            // Eg. image height = 900, PicBox height = 700.
            // 900 - 700 = 200, but we need the scrollbar to
            // reach 900, so we add it's LargeChange value (200/10=20):
            // 200 + 20 = 220.
            // Now image height (900) - scrollbar max (200+20) = PicBox.Height (700).

            if (PicBox.Image.Size.Width - PicBox.ClientSize.Width > 0)
            {
                hScrollBar1.Maximum = PicBox.Image.Size.Width -
                    PicBox.ClientSize.Width;
            }

            if (vScrollBar1.Visible == true)
            {
                this.hScrollBar1.Maximum += vScrollBar1.Width;
            }

            this.hScrollBar1.LargeChange = hScrollBar1.Maximum / 10;
            this.hScrollBar1.SmallChange = hScrollBar1.Maximum / 20;

            this.hScrollBar1.Maximum += hScrollBar1.LargeChange;

            if (PicBox.Image.Size.Height - PicBox.ClientSize.Height > 0)
            {
                vScrollBar1.Maximum = PicBox.Image.Size.Height -
                    PicBox.ClientSize.Height;
            }

            if (hScrollBar1.Visible == true)
            {
                this.vScrollBar1.Maximum += hScrollBar1.Height;
            }

            this.vScrollBar1.LargeChange = vScrollBar1.Maximum / 10;
            this.vScrollBar1.SmallChange = vScrollBar1.Maximum / 20;

            this.vScrollBar1.Maximum += vScrollBar1.LargeChange;

        }

        #endregion

        private void PicBox_Click(object sender, EventArgs e)
        {
        }

        private void lb2_Result_Click_2(object sender, EventArgs e)
        {

        }

        private void lbl_Result_Click_1(object sender, EventArgs e)
        {

        }

        private void lb3_Result_Click_1(object sender, EventArgs e)
        {

        }

        private void EzInfo_Click(object sender, EventArgs e)
        {
        }

        #region Class with properties

        public partial class CreateLogFiles
        {
            //Globize and prep values
            private string sLogFormat;
            private string sErrorTime; 

            //add values we wish to incorporate
            private string sApp_Name;
            private string sApp_Info;
            private string sTWAIN_Info;
            private string sOCR_Info;
            private string sCust_Email;
            
            //Extra add on values
            private string sScanPath,sOCRLANG,sDESKEW,sQUALITY,sRES,sCOL,sSKIP;
            private string sIMAGENAME;
            private string sDUP,sFED;

        }
        #endregion
    }
}
