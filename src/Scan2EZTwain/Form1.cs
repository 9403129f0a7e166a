/*
 * Main window of a desktop scanning and OCR program. It hosts three Flash menus, an embedded web
 * page and a picture box, and sends menu commands to slide-out panels and modal dialogs. Image
 * capture goes through EZTwain, which returns DIB handles; these are shown in the picture box with
 * manual scroll bars or written straight into multipage PDF files. On load and on exit it reads
 * the user's email from safs_config.xml and sends version and usage counters to a remote endpoint
 * as GET requests that carry an SQL statement. Background workers and a timer drive the progress
 * bars and a shared label while a wait dialog is open, and they close that dialog through its
 * ShouldCloseNow flag.
 */
using System.IO;
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using Dosadi.EZTwain;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Collections.Generic;
using tessnet2;
namespace Scan2EZTwain
{
    public partial class Form1 : Form
    {
        private static EventWaitHandle eztwain_sleep = new AutoResetEvent(false);

        /// <summary>
        /// Windows sends this message while the user drags a window border; WndProc handles it to
        /// keep the window's shape.
        /// </summary>
        private const int WM_SIZING = 0x0214;
        private const int CP_NOCLOSE_BUTTON = 0x200;
        private const int SOURCE_NAME_SIZE = 256;

        /// <summary>
        /// Handle of the DIB currently held; zero means no image. Save and rotate check it before
        /// they call EZTwain.
        /// </summary>
        private IntPtr m_hdib = IntPtr.Zero;
        private Bitmap m_image;
        private List<Word> m_words;
        /// <summary>
        /// Width divided by height, taken once in the constructor. For example, a 1000x750 form
        /// gives 1.333, and WndProc keeps every resize at that ratio.
        /// </summary>
        private double widthRatio;
        /// <summary>
        /// The only page the embedded browser may load in place; it is also the page the browser
        /// returns to after a navigation error.
        /// </summary>
        private string ads_url = "http://www.docvendor.example/ads/ads.html";
        /// <summary>
        /// Created on the PWD worker's thread. The completion handlers of the other workers set its
        /// ShouldCloseNow flag, so that worker must have run before any of them finishes.
        /// </summary>
        private PleaseWaitDlg _pleaseWaitDlg;
        private ScannerSlideForm _oSlideForm;
        /// <summary>
        /// Refers to the same object as _oSlideForm. The constructor assigns both, and
        /// txtPath_TextChanged uses this name to push the scan path into the panel.
        /// </summary>
        private ScannerSlideForm ScanPanel;
        private OcrSlideForm _oSlideFormOCR;
        private ImageSlideForm _oSlideFormDB;
        private FORMS_Settings_Panel.MySlideForm _oSlideFormFR;
        private My_Account _my_account;
        private ABOUT_VERSION _about_version;
        private INDEX_SEARCH _index_search;
        private HiddenForm _google_docs_hidden;
        private OCR_UI_Config _ocr_ui_config;

        public Form1()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the designer code sets Width and
            // Height; read earlier, the ratio would come from default sizes.
            widthRatio = (double)Width / Height;
            _oSlideForm = ScanPanel = new ScannerSlideForm(this, 2F);
            _oSlideFormDB = new ImageSlideForm(this, 2F);
            _oSlideFormOCR = new OcrSlideForm(this, 2F);
            _oSlideFormFR = new FORMS_Settings_Panel.MySlideForm(this, 2F);
            // Seeds the scanner panel with the starting scan path; after this, txtPath_TextChanged
            // keeps the two in step.
            ScanPanel.ValueFromParent = txtPath.Text;
        }

        /// <summary>
        /// The Flash, web browser and TWAIN dialogs are COM/ActiveX components, which need the UI
        /// thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form1());
        }

        protected override global::System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
            
                // Adds CS_NOCLOSE to the window class style, which disables the title-bar close
                // button. The program then leaves through menu commands that save settings first.
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
       }

        // Keep the aspect ratio while the window is being resized
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)
            {
                // The LParam of WM_SIZING points to the proposed window rectangle. It is copied
                // out here, changed, and written back below so that Windows uses the changed size.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                // WParam names the edge or corner being dragged. Only the codes tested below
                // change the rectangle; any other code passes through unchanged.
                int edge = m.WParam.ToInt32();

                // The new size comes from the form's current Width or Height, not from the
                // rectangle being dragged. With widthRatio 1.333 and Width 800, a side-edge drag
                // sets the height to 600.
                if (edge == 1 || edge == 2)
                {
                    // left or right edge
                    rc.Bottom = rc.Top + (int)(Width / widthRatio);
                }
                else if (edge == 3 || edge == 6)
                {
                    // top or bottom edge
                    rc.Right = rc.Left + (int)(widthRatio * Height);
                }
                else if (edge == 8)
                {
                    // bottom right corner
                    rc.Bottom = rc.Top + (int)(Width / widthRatio);
                }
                else if (edge == 4)
                {
                    // top left corner
                    rc.Left = rc.Right - (int)(widthRatio * Height);
                }

                // Writes the changed rectangle back to the same memory so Windows applies it;
                // base.WndProc still runs for every message, this one included.
                Marshal.StructureToPtr(rc, m.LParam, true);
            }

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void Form1_Load(object sender, EventArgs e)
        {
       
            // Runs before the browser and Flash controls are loaded, and blocks until any Flash
            // installer it starts has exited.
            InstallFlashPlayer();
            txtPathTess.Text = Application.StartupPath + @"\tessdata";
            // Turns off the WinForms check that throws when a control is touched from a thread
            // other than its creator. The worker handlers and the wait dialog shown on a worker
            // thread depend on this.
            Control.CheckForIllegalCrossThreadCalls = false;

            webBrowser1_Load();

            string mUserid;
            string startup_path_log = Application.StartupPath;
            string file_path_log = startup_path_log + @"\safs_config.xml";

            // FileMode.Open throws if safs_config.xml is missing. A missing config element or
            // email node ends in a NullReferenceException, so Load stops at this point.
            FileStream fs = new FileStream(file_path_log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fs);
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("config");
            // Takes the email from the first child of the first config element; later code uses it
            // to name per-user log files.
            mUserid = nodeList[0].FirstChild.SelectSingleNode("email").InnerText;
            fs.Close();
            fs.Dispose();

            // The action and search logs are per user, so a user's old logs are removed at each
            // start while other users' logs stay.
            string strPATH_Action = Application.StartupPath + @"\Logs\Action_Log_" + mUserid + ".log";
            string strPATH_Search = Application.StartupPath + @"\Logs\Search_Log_" + mUserid + ".log";

            if (File.Exists(strPATH_Action) == true)
            {
                 File.Delete(strPATH_Action);
            }

            if (File.Exists(strPATH_Search) == true)
            {
                File.Delete(strPATH_Search);
            }


            // Runs last, after the email has been read and the logs cleared. Any network failure
            // is absorbed inside that method.
            My_Update_Version();
        }
       
        // CLOSE IT DOWN!!
        public void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
        // NEED TO SET SOME OPTIONS FIRST THOUGH
        Properties.Settings.Default.ScanPath_Int = txtPath.Text;
        // The eight control values are copied into user settings and saved before the slide forms
        // are disposed, so they carry over to the next run.
        Properties.Settings.Default.Lang_Int = txtLang.Text;
        Properties.Settings.Default.Deskew_Int = deskew.Text;
        Properties.Settings.Default.Quality_Int = quality.Text;
        Properties.Settings.Default.Duplex_Int = duplex.Text;
        Properties.Settings.Default.Skippages_Int = skippages.Text;
        Properties.Settings.Default.Colour_Int = colour.Text;
        Properties.Settings.Default.Resolution = resolution.Text;
        Properties.Settings.Default.Save();

            StringBuilder msg = new StringBuilder();
            msg.AppendFormat("{0} = {1}", "CloseReason", e.CloseReason);
            msg.AppendLine();
            msg.AppendFormat("{0} = {1}", "Cancel", e.Cancel);
            msg.AppendLine();
            // Shows the close reason and the current Cancel value; the handler never sets Cancel.
            MessageBox.Show(msg.ToString(), "FormClosing Event");

           

            // All four slide forms are disposed here. After this they cannot be slid again within
            // this form's lifetime.
            _oSlideFormDB.Dispose();
            _oSlideFormOCR.Dispose();
            _oSlideFormFR.Dispose();
            _oSlideForm.Dispose();

            // Reports the usage counters before the web config file is deleted. File.Delete does
            // not throw when the file is already gone.
            My_Update_Web();

            string startup_path_log = Application.StartupPath;
            File.Delete(startup_path_log + @"\web_safs_config.xml");
        }

        /// <summary>
        /// Does the same save, dispose and report steps as Main_FormClosing, without the message
        /// box. The top Flash menu calls it for its exit and login-switch commands.
        /// </summary>
        public void My_Main_FormClosing()
        {
        // NEED TO SET SOME OPTIONS FIRST THOUGH
        Properties.Settings.Default.ScanPath_Int = txtPath.Text;
        Properties.Settings.Default.Lang_Int = txtLang.Text;
        Properties.Settings.Default.Deskew_Int = deskew.Text;
        Properties.Settings.Default.Quality_Int = quality.Text;
        Properties.Settings.Default.Duplex_Int = duplex.Text;
        Properties.Settings.Default.Skippages_Int = skippages.Text;
        Properties.Settings.Default.Colour_Int = colour.Text;
        Properties.Settings.Default.Resolution = resolution.Text;
        Properties.Settings.Default.Save();

            _oSlideFormDB.Dispose();
            _oSlideFormOCR.Dispose();
            _oSlideFormFR.Dispose();
            _oSlideForm.Dispose();

            My_Update_Web();

            string startup_path_log = Application.StartupPath;
            File.Delete(startup_path_log + @"\web_safs_config.xml");
        }
        
        // Escapes a value for use inside a quoted SQL literal passed in a query string
        private static string SqlValue(string value)
        {
            // A null value becomes an empty literal, so the query reads '' instead of failing on a
            // null.
            if (value == null)
                return string.Empty;

            // Doubles backslashes and single quotes so the value cannot end the quoted SQL
            // literal, then percent-encodes the result for the query string. For example, O'Neil
            // becomes O''Neil before encoding.
            return Uri.EscapeDataString(value.Replace("\\", "\\\\").Replace("'", "''"));
        }
        
        public void My_Update_Version()
        {
            //Get The Version
            Version version = new Version(Application.ProductVersion);
            string mUserid;

            string startup_path_log = Application.StartupPath;
            string file_path_log = startup_path_log + @"\safs_config.xml";

            FileStream fs = new FileStream(file_path_log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fs);
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("config");
            // Reads the same email as Form1_Load. The config read sits outside the try below, so a
            // missing file or node throws from here.
            mUserid = nodeList[0].FirstChild.SelectSingleNode("email").InnerText;
            fs.Close();
            fs.Dispose();

            string username = @"YOUR_USERNAME";
            string password = @"YOUR_PASSWORD";
            string current_version = version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + ".o";


            //A 'GET' request to the remote URL
            System.Net.WebRequest http_cmnd;
            try
            {
             http_cmnd = System.Net.HttpWebRequest.Create("http://www.docvendor.example/members/http_html_MySQL_Query.php?sql=UPDATE`CubeCart_customer`SET`current_version`= '" + SqlValue(current_version) + "'" + "WHERE email='" + SqlValue(mUserid) + "'"  + " LIMIT 1 ;&out=y");
             http_cmnd.Method = "GET";
             // Limits the wait to 4000 ms. A timeout, like any other request failure, falls into
             // the empty catch, so startup continues without the update.
             http_cmnd.Timeout = 4000;
             http_cmnd.Credentials = new System.Net.NetworkCredential(username, password);
             // Sends the request and closes the response at once; only the request itself matters.
             http_cmnd.GetResponse().Close();
            //The response is not needed - just a "hit"
            
            }
            catch
            {
               {}
            }
        }

        public void My_Update_Web()
        {
            string startup_path_log = System.Windows.Forms.Application.StartupPath;
            string file_path_log = startup_path_log + @"\safs_config.xml";

            string mUserid;
            FileStream fs = new FileStream(file_path_log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fs);

            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("config");
            mUserid = nodeList[0].FirstChild.SelectSingleNode("email").InnerText;

            fs.Close();
            fs.Dispose();



                string username = @"YOUR_USERNAME";
                string password = @"YOUR_PASSWORD";
                // Get Settings of scans and OCR's - 4 in total.

                string mSC, mOC, mPC, mGC;
                // These four string settings hold the running counts that are copied to the _Web
                // columns of the user's row.
                mSC = Properties.Settings.Default.SC_Int;
                mOC = Properties.Settings.Default.OC_Int;
                mPC = Properties.Settings.Default.PC_Int;
                mGC = Properties.Settings.Default.GC_Int;

                //A 'GET' request to the remote URL
                try
                {
                    System.Net.WebRequest http_cmnd;
                    // One UPDATE sets all four counters for the row whose email matches, limited
                    // to one row. Each value passes through SqlValue before it is placed in the
                    // URL.
                    http_cmnd = System.Net.HttpWebRequest.Create("http://www.docvendor.example/members/http_html_MySQL_Query.php?sql=UPDATE`CubeCart_customer`SET`PC_Web`= '" + SqlValue(mPC) + "'" + ",`OC_Web`= '" + SqlValue(mOC) + "'" + ",`SC_Web`= '" + SqlValue(mSC) + "'" + ",`GC_Web`= '" + SqlValue(mGC) + "'" + "WHERE email='" + SqlValue(mUserid) + "'" + " LIMIT 1 ;&out=y");
                    http_cmnd.Method = "GET";
                    http_cmnd.Timeout = 4000;
                    http_cmnd.Credentials = new System.Net.NetworkCredential(username, password);
                    http_cmnd.GetResponse().Close();
                    //The response is not needed - just a "hit"
                }
                catch
                {
                    {}
                }
        }


        //Settings
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            // Guards against the handler running before the constructor has assigned ScanPanel, as
            // can happen if InitializeComponent sets txtPath.Text.
            if (ScanPanel != null)
                ScanPanel.ValueFromParent = txtPath.Text;
        }
        private void txtPathTess_TextChanged(object sender, EventArgs e)
        {

        }

        //Progress Bar

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick moves progressBar2 forward by one step through MyStart_Progress_Bar2.
            MyStart_Progress_Bar2();
        }

        public void MyStart_Progress_Bar2()
        {
            // Enabling the timer here means the first direct call also starts the ticks that keep
            // calling back into this method.
            timer1.Enabled = true;
            progressBar2.Increment(1);
            progressBar2.Refresh();
            label_bar2.Visible = true;
            label_bar2.Text = "OCR Engine Busy....." + progressBar2.Value.ToString() + "%" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);

            // On reaching Maximum the bar wraps to 0 and the timer stays enabled, so the bar keeps
            // cycling until MyStop_Progress_Bar2 stops it.
            if (progressBar2.Value == progressBar2.Maximum)
            {
                progressBar2.Value = 0;
                timer1.Enabled = true;
            }
        }
        public void MyStop_Progress_Bar2()
        {   
            // Stops the ticking and resets the bar. Callers that want to show a finished state set
            // Value to 100 afterwards.
            timer1.Stop();
            progressBar2.Value = 0;
            label_bar2.Text = "OCR Process is " + progressBar2.Value.ToString() + "% completed" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
        }

        //BG Worker
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reports 35 through 64, one step every 100 ms, which fakes about three seconds of
            // progress.
            for (int i = 35; i < 65; i++)
            {

                backgroundWorker2.ReportProgress(i);
                System.Threading.Thread.Sleep(100);
            }
            
        }

        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // BackgroundWorker raises ProgressChanged on the thread that started the worker, so
            // the bar is updated from the UI thread.
            progressBar2.Value = e.ProgressPercentage;
            label_bar2.Text = "OCR Engine Processing....." + progressBar2.Value.ToString() + "%" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            

        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(100);
            progressBar2.Value = 100;
            label_bar2.Text = "OCR Process is " + progressBar2.Value.ToString() + "% completed" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            // Signals the wait dialog to close; _pleaseWaitDlg must already exist, or this throws
            // a NullReferenceException.
            _pleaseWaitDlg.ShouldCloseNow = true;
        }
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke starts the timer-driven bar on the UI thread, where a WinForms timer has to
            // be enabled for its ticks to arrive. The loop below then sets values 25 to 39 as the
            // ticks keep adding their own steps.
            Invoke(new MethodInvoker(MyStart_Progress_Bar2));
            for (int i = 25; i < 40; i++)
            {

                backgroundWorker3.ReportProgress(i);
                System.Threading.Thread.Sleep(100);
            }
        }

        private void backgroundWorker3_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            progressBar2.Value = e.ProgressPercentage;
            label_bar2.Text = "OCR Engine Processing....." + progressBar2.Value.ToString() + "%" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
        }

        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Waits 400 ms on the UI thread, then stops the timer before forcing the bar to 100,
            // so no further tick can move it back.
            System.Threading.Thread.Sleep(400);
            MyStop_Progress_Bar2();
            progressBar2.Value = 100;
            label_bar2.Text = "OCR Process is " + progressBar2.Value.ToString() + "% completed" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
            _pleaseWaitDlg.ShouldCloseNow = true;
        }

        // Scanner Progress Bar and Transparent
        private void backgroundWorker_PWD_DoWork(object sender, DoWorkEventArgs e)
        {
            // The dialog is created and shown modally on the worker thread. ShowDialog blocks, so
            // DoWork ends only when the dialog closes.
            _pleaseWaitDlg = new PleaseWaitDlg();
            _pleaseWaitDlg.ShowDialog();
        }

        private void backgroundWorker_PWD_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            
        }

        private void backgroundWorker_PWD_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs once the dialog has returned from ShowDialog and sets the same flag the other
            // completions use.
            _pleaseWaitDlg.ShouldCloseNow = true;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reports 25 through 39 at 100 ms each for the scanner bar.
            for (int i = 25; i < 40; i++)
            {
                backgroundWorker1.ReportProgress(i);
                System.Threading.Thread.Sleep(100);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            // Writes to label_bar2, the same label the OCR handlers use, so the text from the last
            // handler to run is what shows.
            label_bar2.Text = "Scanner Processing....." + progressBar1.Value.ToString() + "%";
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Value = 100;
            label_bar2.Text = "Scanning " + progressBar1.Value.ToString() + "% completed";
        }

        //Misc....

        private void grpSizeMode_Enter(object sender, EventArgs e)
        {

        }

        private void optCenterImage_CheckedChanged(object sender, EventArgs e)
        {

        }


        private void optAutoSize_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void optStretchImage_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void optNormal_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        private void progressBar2_Click(object sender, EventArgs e)
        {

        }


        private void axShockwaveFlash1_Enter(object sender, EventArgs e)
        {

        }

        private void axShockwaveFlash2_Enter(object sender, EventArgs e)
        {

        }

        private void axShockwaveFlash3_Enter(object sender, EventArgs e)
        {

        }

        private void lbl_Result_Click(object sender, EventArgs e)
        {

        }


        private void lb2_Result_Click(object sender, EventArgs e)
        {

        }

        private void lb3_Result_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void lb2_Result_Click_1(object sender, EventArgs e)
        {

        }
        
        //Eztwain UI
        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the TWAIN source-selection dialog with this window as its owner; the source
            // chosen there is the one Acquire uses.
            EZTwain.SelectImageSource(Handle);
        }
        private void Acquire_Click(object sender, EventArgs e)
        {
            // Returns a handle to the acquired DIB, or zero when nothing was acquired; on zero the
            // current image stays.
            IntPtr hdib = EZTwain.Acquire(Handle);

            if (hdib != IntPtr.Zero)
            {
                SetImage(hdib);
                // The scroll bars are made visible or hidden first, because SetScrollBarValues
                // reads their Visible state to size the maximums.
                DisplayScrollBars();
                SetScrollBarValues();
            }
        }
       
        
        public void Load_Click(System.Object sender, System.EventArgs e)
        {
            // A zero handle means nothing was loaded, and the current image is kept.
            IntPtr hdib = EZTwain.LoadNativeFromFilename("");

            if (hdib != IntPtr.Zero)
                SetImage(hdib);
        }
        
         private void Save_Click(System.Object sender, System.EventArgs e)
        {
            // Only writes when an image is held.
            if (m_hdib != IntPtr.Zero)
                EZTwain.WriteNativeToFilename(m_hdib, "");
        }
        
       
           
        
        private void Left90_Click(System.Object sender, System.EventArgs e)
        {
            // The rotated DIB from EZTwain becomes the current image through SetImage.
            if (m_hdib != IntPtr.Zero)
                SetImage(EZTwain.DIB_Rotate90(m_hdib, -1));
        }
        private void Right90_Click(System.Object sender, System.EventArgs e)
        {
            if (m_hdib != IntPtr.Zero)
                SetImage(EZTwain.DIB_Rotate90(m_hdib, 1));
        }
        private void EnumDevs_Click(System.Object sender, System.EventArgs e)
        {
            StringBuilder devName = new StringBuilder();

            if (EZTwain.GetSourceList())
            {
                // Gives the builder room for a source name before each native call writes into it.
                devName.EnsureCapacity(SOURCE_NAME_SIZE);

                // GetSourceList starts the enumeration, and each GetNextSourceName call fills the
                // builder with the next name until it returns false. One message box is shown for
                // each source.
                while (EZTwain.GetNextSourceName(devName))
                {
                    MessageBox.Show(devName.ToString());
                    devName.EnsureCapacity(SOURCE_NAME_SIZE);
                }
            }
            else
                MessageBox.Show("No TWAIN devices found.");
        }
        
        
         private void ScanMultiDocs_Click(object sender, System.EventArgs e)
        {
            string fileName;
            IntPtr hDib;
            // Pages allowed in each PDF; absPagesPerDoc numbers the output files, starting at
            // image1.pdf.
            int pagesPerDoc = 4;
            int absPagesPerDoc = 1;

            // log the low-level commands and responses
            EZTwain.LogFile(1);

            // set global options and source options
            EZTwain.SetHideUI(true);
            EZTwain.SetIndicators(false);
            // The device is configured only if the default source opens. The error check after
            // this block runs either way and reports a failed open.
            if (EZTwain.OpenDefaultSource())
            {
                EZTwain.SetPixelType(TwainConstants.TWPT_BW);

                EZTwain.SetBitDepth(1);
                EZTwain.SetResolution(200);
                // An XferCount of -1 asks TWAIN for every page the source has. AutoScan and
                // MultiTransfer let the loop below pull pages one after another without showing
                // the source's dialog.
                EZTwain.SetXferCount(-1);
                EZTwain.SetAutoScan(true);
                EZTwain.SetMultiTransfer(true);

                // start first multipage file
                fileName = string.Format("c:\\test\\junk4\\image{0}.pdf", absPagesPerDoc);
                EZTwain.BeginMultipageFile(fileName);

                // capture loop
                do
                {
                    // Each pass gets one page; a zero handle ends the loop before anything is
                    // written.
                    hDib = EZTwain.Acquire(Handle);
                    if (hDib == IntPtr.Zero)
                        break;

                    // if reached maximum pages for current doc, close it and start new one
                    if (EZTwain.MultipageCount() >= pagesPerDoc)
                    {
                        EZTwain.EndMultipageFile();
                        absPagesPerDoc++;
                        fileName = string.Format("c:\\test\\junk4\\image{0}.pdf", absPagesPerDoc);
                        EZTwain.BeginMultipageFile(fileName);
                    }

                    EZTwain.DibWritePage(hDib);
                    // Every page's DIB is freed once it has been written to the PDF.
                    EZTwain.DIB_Free(hDib);
                } while (EZTwain.State() >= TwainConstants.STATE_XFERREADY);

                EZTwain.CloseSource();
                // The source is closed first, then the last PDF is finished, whatever number of
                // pages it holds.
                EZTwain.EndMultipageFile();
            }

            if (EZTwain.LastErrorCode() != TwainConstants.TWRC_SUCCESS)
                EZTwain.ReportLastError("Unable to scan.");
        }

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

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void button_SI_Click(object sender, EventArgs e)
        {
            _oSlideForm.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.BOTTOM;
            _oSlideForm.Slide();
        }

        private void btn_Generate_Index_Click(object sender, EventArgs e)
        {
            MyGenIndex();
        }

        // Open web links from the embedded browser in the default browser; other links are not followed
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The ads page loads in place. Every other navigation is cancelled; only http and
            // https links are passed on, and any other scheme, such as mailto, is dropped.
            if (e.Url == new Uri(ads_url))
                return;
            e.Cancel = true;
            if (e.Url.Scheme != Uri.UriSchemeHttp && e.Url.Scheme != Uri.UriSchemeHttps)
                return;
            Process browser = new Process();
            // Passes the URL as the file to start, so the system opens it with its registered
            // handler.
            browser.StartInfo.FileName = e.Url.ToString();
            browser.Start();
        }

        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            // Blocks pop-up windows from the embedded page.
            e.Cancel = true;
        }

        // MY NEW WORKSPACE

        private partial class userData
        {
            int _value;
            string _name;
        }

        public void DisplayScrollBars()
        {
            // Determine if scroll bars are necessary
            if (PicBox.Width > PicBox.Image.Width - vScrollBar1.Width)
                hScrollBar1.Visible = false;
            else
                hScrollBar1.Visible = true;

            if (PicBox.Height > PicBox.Image.Height - hScrollBar1.Height)
                vScrollBar1.Visible = false;
            else
                vScrollBar1.Visible = true;
        }

        private void HandleScroll(object sender, ScrollEventArgs se)
        {
            // Draws directly on the control's surface, so the scrolled view lasts only until
            // PicBox next repaints from its Image.
            Graphics g = PicBox.CreateGraphics();
            
            // The source and destination rectangles are the same size, so the image is copied
            // pixel for pixel. The source starts at the two scroll values, which act as the x and
            // y offset into the image.
            g.DrawImage(PicBox.Image, new Rectangle(0, 0, PicBox.Right - vScrollBar1.Width, PicBox.Bottom - hScrollBar1.Height),
            new Rectangle(hScrollBar1.Value, vScrollBar1.Value, PicBox.Right - vScrollBar1.Width, PicBox.Bottom - hScrollBar1.Height), GraphicsUnit.Pixel); 
            g.Dispose();
            PicBox.Update();
        }
        
        public void SetScrollBarValues()
        {
            // Set Minimum to 0.
            vScrollBar1.Minimum = 0;
            hScrollBar1.Minimum = 0;

            // If the offset does not make the Maximum less than zero, set its value. 
            if ((PicBox.Image.Size.Width - PicBox.ClientSize.Width) > 0)
            {
                hScrollBar1.Maximum = PicBox.Image.Size.Width - PicBox.ClientSize.Width;
            }
            // If the VScrollBar is visible, adjust the Maximum of the 
            // HSCrollBar to account for the width of the VScrollBar.  
            if (vScrollBar1.Visible == true)
            {
                // Example: a 1000-pixel image in a 600-pixel client area with a visible 17-pixel
                // vertical bar gives 417; LargeChange becomes 41 and SmallChange 20.
                hScrollBar1.Maximum += vScrollBar1.Width;
            }
            // Set the Large and Small Change values.
            hScrollBar1.LargeChange = hScrollBar1.Maximum / 10;
            hScrollBar1.SmallChange = hScrollBar1.Maximum / 20;
            // Adjust the Maximum value to make the raw Maximum value
            // attainable by user interaction.
            hScrollBar1.Maximum += hScrollBar1.LargeChange;

            // If the offset does not make the Maximum less than zero, set its value.
            if ((PicBox.Image.Size.Height - PicBox.ClientSize.Height) > 0)
            {
                vScrollBar1.Maximum = PicBox.Image.Size.Height - PicBox.ClientSize.Height;
            }
            // If the HScrollBar is visible, adjust the Maximum of the
            // VSCrollBar to account for the width of the HScrollBar.    
            if (hScrollBar1.Visible == true)
            {
                // Mirrors the horizontal steps, adding the horizontal bar's height so the bottom
                // rows of the image can be reached.
                vScrollBar1.Maximum += hScrollBar1.Height;
            }
            vScrollBar1.LargeChange = vScrollBar1.Maximum / 10;
            vScrollBar1.SmallChange = vScrollBar1.Maximum / 20;
            vScrollBar1.Maximum += vScrollBar1.LargeChange;
        }
        // This handles the AxShockwaveFlash1 Event from the Website UI - LEFT FLASH
        private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
        {

            string paymentexspass;
            string download_count;
            string trialmode;
    
            string startup_path_log = Application.StartupPath;
            string file_path_log = startup_path_log + @"\web_safs_config.xml";

            // web_safs_config.xml is read before the switch, so every left-menu command fails with
            // an exception when that file or one of its three nodes is missing.
            FileStream fs = new FileStream(file_path_log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fs);

            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("config");
            paymentexspass = nodeList[0].FirstChild.SelectSingleNode("noOrders").InnerText;

            download_count = nodeList[0].FirstChild.SelectSingleNode("GC_Web").InnerText;

            trialmode = nodeList[0].FirstChild.SelectSingleNode("trial_gc").InnerText;

            
            fs.Close();
            fs.Dispose();

            // Get trial in te user account.... for menu purp....

            int trialModeInt = Convert.ToInt16(trialmode);
            int downloadCountInt = Convert.ToInt16(download_count);
            // Uploads left in the trial; a trial limit of 10 with 7 used gives 3.
            int remainderCount = trialModeInt - downloadCountInt;

            // LEFT FLASH CONTROL

            lbl_Result.Text = "The Left Menu - " + e.args + " " + e.command + " was clicked";

            // Flash passes the menu entry's label in args; labels not listed here do nothing
            // beyond the text written to lbl_Result.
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
                    // A noOrders value of "0" puts the upload form under the trial limit; any
                    // other value opens it directly.
                    if (paymentexspass == "0")
                    {
                        // The upload form opens only while uploads used are below the limit.
                        // Otherwise the store page opens, the web config is deleted and the
                        // program exits.
                        if (trialModeInt > downloadCountInt)
                        {
                            MessageBox.Show("Google Docs Uploader is in Trial Mode. " + "\n\r" + "\n\r" + "You have " + remainderCount + @" Google Uploads Remaining" + "\n\r" + "\n\r" + @"Click OK to Start Application", "Information - Google Docs Uploader in Trial Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _google_docs_hidden = new HiddenForm(this);
                            _google_docs_hidden.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show(@"Google Docs Uploader Application has exceeded the " + trialModeInt + @" Trial Uploads." + "\n\r" + "\n\r" + @"Please purchase a version from http://www.docvendor.example/store " + "\n\r" + "\n\r" + @"Click OK to Exit Application", "Information - Google Docs Uploader Trial Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            System.Diagnostics.Process.Start("http://www.docvendor.example/Store");
                            File.Delete(startup_path_log + @"\web_safs_config.xml");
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

                    // OK starts the update download and exits at once, without the settings save
                    // done by the close methods.
                    DialogResult resultme = MessageBox.Show("Click OK to download updates or Cancel return to the main screen. " + "\r\n" + "\r\n" + "WARNING!! " + "" + "\r\n" + "\r\n" + "By clicking OK will terminate your current session", "You are currently logged in: ", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                    switch (resultme)
                    {
                        case DialogResult.OK:
                            System.Diagnostics.Process.Start("http://www.docvendor.example/Downloads/office/Scan2Office.application");
                            Application.Exit();

                            break;
                        case DialogResult.Cancel:


                            break;
                    }
                    break;
                        
                    // SHOW SETTINGS..... FOR OCRS AND SCANS.....
                    case "Settings":
                        _ocr_ui_config = new OCR_UI_Config(this);
                        _ocr_ui_config.ShowDialog();
                    break;

                    case "Help Guide":
                    System.Diagnostics.Process.Start(Application.StartupPath + @"\Help Guide.chm");
                    break;
            }
        }
        
// This handles the AxShockwaveFlash2 Event from the Website UI - TOP FLASH
        private void axShockwaveFlash2_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
        {
            lb2_Result.Text = "The Top Menu - " + e.args + " " + e.command + " was clicked";
            
            // Saves and reports through My_Main_FormClosing before exiting. The hidden upload form
            // exists only if it was opened, so the empty catch also absorbs the case where it is
            // still null.
            if (e.command == "exit")
            {
                My_Main_FormClosing();

                try
                {
                    _google_docs_hidden.UnRegister();
                    _google_docs_hidden.Dispose();
                }
                catch{}
                Application.Exit();
            }

            // OK to Restart.... 
            switch (e.args)
            {
                case "Login":

                    DialogResult result = MessageBox.Show("Click OK to login as new user or Cancel return to the main screen. " + "\r\n" + "\r\n" + "WARNING!! " + "" + "\r\n" + "\r\n" + "By clicking OK will terminate your current session", "You are currently logged in: ", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                    switch (result)
                    {
                        case DialogResult.OK:
                            // Settings are saved and counters reported before the active form is
                            // disposed. Application.Restart then closes the program and starts a
                            // new instance.
                            My_Main_FormClosing();
                            System.Windows.Forms.Form form = Form.ActiveForm;
                            form.Dispose();
                            frmLogin fl = new frmLogin();
                            System.Windows.Forms.Application.Restart();

                            break;
                        case DialogResult.Cancel:
                            

                            break;
                    }
                    break;
                case "OCR":
                    // The other four entries each slide one of the panels built in the
                    // constructor, each from its own direction.
                    _oSlideFormOCR.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.LEFT_BOTTOM;
                    _oSlideFormOCR.Slide();
                    break;
                case "Image":
                    _oSlideFormDB.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.RIGHT;                    
                    _oSlideFormDB.Slide();
                    break;
                case "Forms":
                    _oSlideFormFR.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.RIGHT_BOTTOM;
                    _oSlideFormFR.Slide();
                    break;
                    case "Scanner":
                    _oSlideForm.SlideDirection = SlideDialog_1.SlideDialog.SLIDE_DIRECTION.LEFT;
                    _oSlideForm.Slide();
                    break;
            }
        }
        // This handles the AxShockwaveFlash3 Event from the Website UI - BOTTOM FLASH  
        private void axShockwaveFlash3_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
        {
            lb3_Result.Text = "The Advert Menu - " + e.args + " " + e.command + " was clicked";
        }

        private void InstallFlashPlayer()
        {
            // Looks in the system32 Flash folder under the Windows directory.
            string _sysFolder = Path.Combine(Environment.GetEnvironmentVariable("windir"), "system32\\Macromed\\Flash\\");

            // The installer runs only when that folder exists and holds no Flash10*.ocx file. If
            // the folder is missing, nothing is installed.
            if (System.IO.Directory.Exists(_sysFolder) && System.IO.Directory.GetFiles(_sysFolder, "Flash10*.ocx").Length == 0)
            {
                var process = new ProcessStartInfo();
                process.Arguments = "/s";
                process.UseShellExecute = true;
                process.FileName = Path.Combine(Application.StartupPath, @"Fp10ActiveX.exe");
                using (var proc = Process.Start(process))
                {
                    // Blocks form loading until the installer started with /s has exited, so the
                    // Flash controls are not used before it finishes.
                    proc.WaitForExit();
                }
            }
        }

        private void axWebBrowser_NavigateError(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel)
        {
            // Any navigation error sends the browser back to the ads page.
            webBrowser1.Url = new Uri(ads_url, UriKind.Absolute);
        }
    }
}
