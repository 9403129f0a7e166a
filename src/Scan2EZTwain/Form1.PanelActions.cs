/*
 * Handles the image panel's actions: it loads images from files or from a TWAIN scanner through
 * EZTwain, shows, rotates and zooms them, saves them, runs tessnet2 OCR over them into job
 * folders, and lists the recognised words for indexing. Two display paths share the form's state:
 * PicBox shows the DIB whose handle is kept in m_hdib and swapped only through SetImage, while
 * panel2 paints the Bitmap in m_image itself. OCR results reach m_words through Done, and
 * checkedListBox1 lists them. The current image's path is openFileDialog3.FileName followed by
 * openFileDialog1.FileName, so callers set both before OCR progress text or MyGenIndex reads them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Dosadi.EZTwain;
using tessnet2;

namespace Scan2EZTwain
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// With an image already loaded, this only switches PicBox to AutoSize and refreshes the
        /// scroll bars; with none, it offers a file dialog and loads the chosen file into the panel
        /// instead.
        /// </summary>
        public void MySizeModeRadioButtonsR2()
        {
            if (m_hdib != IntPtr.Zero)
            {
                //We already have an image dow fit it to panel
                DisplayScrollBars();
                SetScrollBarValues();
                // AutoSize makes the PictureBox take the image's own pixel size, which is why the
                // scroll bars are prepared first.
                PicBox.SizeMode = PictureBoxSizeMode.AutoSize;
                return;
            }


            OpenFileDialog openFile = new OpenFileDialog();
            {
                // Filter strings alternate description and pattern list separated by '|', so the
                // first pair is the default entry covering every listed extension at once.
                openFile.Filter =
              "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
              "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx|" +
              "Windows Bitmaps (*.bmp)|*.bmp|" +
              "GIF Files (*.gif)|*.gif|" +
              "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
              "TIF Files (*.tif)|*.tif|" +
                "Adobe Files PDF-A ISO 19005 (*.pdf)|*.pdf|" +
              "PNG Files (*.png)|*.png|" +
              "DCX Files (*.dcx)|*.dcx";
                openFile.Title = "Select a Image File";
                openFile.InitialDirectory = this.txtPath.Text;
            }

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                axShockwaveFlash1.Visible = true;
                checkedListBox1.Visible = false;
                // LoadFromFilename returns a DIB handle, and SetImage then takes it over as
                // m_hdib, freeing any earlier DIB.
                IntPtr hdib = Dosadi.EZTwain.EZTwain.LoadFromFilename(openFile.FileName);
                SetImage(hdib);
            }

            // Runs after the dialog whether it was accepted or cancelled, so any pending EZTwain
            // error from the load is reported here.
            Dosadi.EZTwain.EZTwain.ReportLastError("loading file");
        }

        /// <summary>
        /// Same flow as the AutoSize variant, but an existing image is stretched to fill the
        /// PictureBox, ignoring its aspect ratio.
        /// </summary>
        public void MySizeModeRadioButtonsR3()
        {
            if (m_hdib != IntPtr.Zero)
            {
                //We already have an image dow fit it to panel
                DisplayScrollBars();
                SetScrollBarValues();
                PicBox.SizeMode = PictureBoxSizeMode.StretchImage;
                return;
            }


            OpenFileDialog openFile = new OpenFileDialog();
            {
                openFile.Filter =
              "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
              "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx|" +
              "Windows Bitmaps (*.bmp)|*.bmp|" +
              "GIF Files (*.gif)|*.gif|" +
              "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
              "TIF Files (*.tif)|*.tif|" +
              "Adobe Files PDF-A ISO 19005(*.pdf)|*.pdf|" +
              "PNG Files (*.png)|*.png|" +
              "DCX Files (*.dcx)|*.dcx";
                openFile.Title = "Select a Image File";
                openFile.InitialDirectory = this.txtPath.Text;
            }

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                axShockwaveFlash1.Visible = true;
                checkedListBox1.Visible = false;
                IntPtr hdib = Dosadi.EZTwain.EZTwain.LoadFromFilename(openFile.FileName);
                SetImage(hdib);
            }

            Dosadi.EZTwain.EZTwain.ReportLastError("loading file");
        }
        /// <summary>
        /// Same flow again, with an existing image drawn at its own size from the top-left corner
        /// and clipped by the PictureBox.
        /// </summary>
        public void MySizeModeRadioButtonsR4()
        {
            if (m_hdib != IntPtr.Zero)
            {
                //We already have an image dow fit it to panel
                DisplayScrollBars();
                SetScrollBarValues();
                PicBox.SizeMode = PictureBoxSizeMode.Normal;  //Make sure to check sizemode properties of PictureBox
                return;
            }


            OpenFileDialog openFile = new OpenFileDialog();
            {
                openFile.Filter =
              "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
              "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx|" +
              "Windows Bitmaps (*.bmp)|*.bmp|" +
              "GIF Files (*.gif)|*.gif|" +
              "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
              "TIF Files (*.tif)|*.tif|" +
                     "Adobe Files PDF-A ISO 19005 (*.pdf)|*.pdf|" +
              "PNG Files (*.png)|*.png|" +
              "DCX Files (*.dcx)|*.dcx";
                openFile.Title = "Select a Image File";
                openFile.InitialDirectory = this.txtPath.Text;
            }

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                axShockwaveFlash1.Visible = true;
                checkedListBox1.Visible = false;
                IntPtr hdib = Dosadi.EZTwain.EZTwain.LoadFromFilename(openFile.FileName);
                SetImage(hdib);
            }

            Dosadi.EZTwain.EZTwain.ReportLastError("loading file");
        }

        /// <summary>
        /// Acquires one image from the scanner through the TWAIN dialog and shows it in PicBox,
        /// stepping the progress bar 10, 50, 100 and back to 0.
        /// </summary>
        public void MyAcquireScan()
        {
            progressBar1.Refresh();
            int percent = (int)((double)progressBar1.Value / progressBar1.Maximum * 100);
            using (Graphics g = progressBar1.CreateGraphics())
            using (Font font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular))
                g.DrawString(percent + "% Scanning", font, Brushes.White, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));

            progressBar1.Value = 10;
            // Passing this form's handle makes it the parent of the scanner UI; a zero handle
            // means nothing was acquired, and the display is then left as it was.
            IntPtr hdib = Dosadi.EZTwain.EZTwain.Acquire(this.Handle);
            progressBar1.Value = 50;
            if (hdib != IntPtr.Zero)
            {
                axShockwaveFlash1.Visible = true;                              //Scan Image panel icon
                winWordControl1.Visible = false;
                panel2.Visible = false;
                checkedListBox1.Visible = false;
                PicBox.Visible = true;
                SetImage(hdib);
                DisplayScrollBars();

                SetScrollBarValues();
                progressBar1.Value = 100;
            }
            // The bar is reset here whether or not a page arrived, so a successful scan shows 100
            // only until this line runs.
            progressBar1.Value = 0;
        }

        /// <summary>
        /// Builds a modal prompt in code and returns OK or Cancel; Job_Name carries the initial
        /// text in and the edited text back out.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string Job_Name)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = Job_Name;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Width is the larger of 300 and the label's right edge plus 10: the label autosizes,
            // so a prompt ending at x 450 gives a client width of 460.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // AcceptButton and CancelButton map Enter and Esc to the two buttons, whose
            // DialogResult values close the modal form.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The text is copied back even on Cancel, so callers must check the returned result
            // before using the name.
            Job_Name = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Saves the current DIB to a file chosen by the user, optionally first creating a job
        /// folder under the home path to start the dialog in.
        /// </summary>
        public void MySaveScan()
        {

            if (MessageBox.Show("Do you want to Create Scan Job Folder?", "Scan Job Folder", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Form prmpt for Job Folder Name
                string Job_Name = "Create a Job Folder Name";
                if (InputBox("New Scan & OCR Job Folder", "Your Home Folder is: " + txtPath.Text, ref Job_Name) == DialogResult.OK)
                {
                    //pattern for block characters filename
                    char[] IllegalChars = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', ',' };
                    int x;

                    //replace each block character found in the method parameter
                    while ((x = Job_Name.IndexOfAny(IllegalChars)) >= 0)
                    {
                        //replace one block character occurence
                        Job_Name = Job_Name.Remove(x, 1);
                        MessageBox.Show("Your Job Name Contains illegal Characters. \r\n\r\nClick OK to try again", " Error in your Job Folder Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Try agai with a new template file name
                        MySaveScan();
                        return;
                    }

                    // Make outdir string the Home folder Job_Name 
                    string outdir = txtPath.Text + "\\" + Job_Name;

                    //Create Job Folder in specified Home folder
                    System.IO.Directory.CreateDirectory(outdir);

                    // Form prompts user to send&save images on the scanner or from the image panel
                    SaveFileDialog fileDlg = new SaveFileDialog();
                    fileDlg.Filter =
                  "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
                  "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx";
                    fileDlg.Filter +=
                  "|Windows Bitmaps (*.bmp)|*.bmp|" +
                  "GIF Files (*.gif)|*.gif|" +
                  "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
                  "TIF Files (*.tif)|*.tif|" +
                  "Adobe Files PDF-A ISO 19005 (*.pdf)|*.pdf|" +
                  "PNG Files (*.png)|*.png|" +
                  "DCX Files (*.dcx)|*.dcx";
                    fileDlg.Title = "Save Image File as";
                    fileDlg.InitialDirectory = outdir;


                    if (fileDlg.ShowDialog() == DialogResult.OK)
                    {
                        // WriteToFilename picks the output format from the chosen file's extension
                        // and writes m_hdib.
                        EZTwain.WriteToFilename(m_hdib, fileDlg.FileName);
                        return;
                    }
                }
            }
            //Create Job Folder without job folder name

            SaveFileDialog fileDlg1 = new SaveFileDialog();
            fileDlg1.Filter =
                "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
                "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx";
            fileDlg1.Filter +=
                "|Windows Bitmaps (*.bmp)|*.bmp|" +
                "GIF Files (*.gif)|*.gif|" +
                "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
                "TIF Files (*.tif)|*.tif|" +
                "Adobe Files PDF-A ISO 19005 (*.pdf)|*.pdf|" +
                "PNG Files (*.png)|*.png|" +
                "DCX Files (*.dcx)|*.dcx";
            fileDlg1.Title = "Save Image File as";
            fileDlg1.InitialDirectory = txtPath.Text;

            if (fileDlg1.ShowDialog() == DialogResult.OK)
            {
                EZTwain.WriteToFilename(m_hdib, fileDlg1.FileName);
                return;
            }
        }


        /// <summary>
        /// Rotates the loaded image a quarter turn anticlockwise, or loads one from a file when
        /// none is present, logging a failed load.
        /// </summary>
        public void MyLeft90()
        {
            if (m_hdib != IntPtr.Zero)
            {
                //We already have an image so rotate this one
                SetImage(EZTwain.DIB_Rotate90(m_hdib, -1));
                return;
            }


            OpenFileDialog openFile = new OpenFileDialog();
            {
                openFile.Filter =
              "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
              "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx|" +
              "Windows Bitmaps (*.bmp)|*.bmp|" +
              "GIF Files (*.gif)|*.gif|" +
              "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
              "TIF Files (*.tif)|*.tif|" +
                    "Adobe Files PDF-A ISO 19005 (*.pdf)|*.pdf|" +
              "PNG Files (*.png)|*.png|" +
              "DCX Files (*.dcx)|*.dcx";
                openFile.Title = "Select a Image File";
                openFile.InitialDirectory = txtPath.Text;
            }

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                axShockwaveFlash1.Visible = true;
                checkedListBox1.Visible = false;
                IntPtr hdib = Dosadi.EZTwain.EZTwain.LoadFromFilename(openFile.FileName);
                SetImage(hdib);
            }

            Dosadi.EZTwain.EZTwain.ReportLastError("loading file");

            //Log File exception errors
            String path = Application.StartupPath + "\\Logs";
            Form1.CreateLogFiles createlogs = new Form1.CreateLogFiles();
            // Only a non-success EZTwain error code writes a log entry, into a Logs folder beside
            // the executable.
            if (EZTwain.LastErrorCode() != TwainConstants.TWRC_SUCCESS)
                createlogs.ErrorLog(path + @"\", "==>Action: Rotate Left button from Image Panel" + "\r\n" + "==>Event: Can't load file" + "\r\n" + "==>Application Exception:Can't load file from the Image Panel");
        }



        /// <summary>
        /// Mirror of MyLeft90 with direction 1, turning the image clockwise.
        /// </summary>
        public void MyRight90()
        {
            if (m_hdib != IntPtr.Zero)
            {
                //We already have an image so rotate this one
                SetImage(EZTwain.DIB_Rotate90(m_hdib, 1));
                return;
            }


            OpenFileDialog openFile = new OpenFileDialog();
            {
                openFile.Filter =
              "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx)" +
              "|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf;*.dcx|" +
              "Windows Bitmaps (*.bmp)|*.bmp|" +
              "GIF Files (*.gif)|*.gif|" +
              "JPEG Files (*.jpg)|*.jpg;*.jpeg|" +
              "TIF Files (*.tif)|*.tif|" +
                    "Adobe Files PDF-A ISO 19005 (*.pdf)|*.pdf|" +
              "PNG Files (*.png)|*.png|" +
              "DCX Files (*.dcx)|*.dcx";
                openFile.Title = "Select a Image File";
                openFile.InitialDirectory = this.txtPath.Text;
            }

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                axShockwaveFlash1.Visible = true;
                checkedListBox1.Visible = false;
                IntPtr hdib = Dosadi.EZTwain.EZTwain.LoadFromFilename(openFile.FileName);
                SetImage(hdib);
            }
            Dosadi.EZTwain.EZTwain.ReportLastError("loading file");

            //Log File exception errors
            String path = Application.StartupPath + "\\Logs";
            Form1.CreateLogFiles createlogs = new Form1.CreateLogFiles();
            if (EZTwain.LastErrorCode() != TwainConstants.TWRC_SUCCESS)
                createlogs.ErrorLog(path + @"\", "==>Action: Rotate Right button from Image Panel" + "\r\n" + "==>Event: Can't load file" + "\r\n" + "==>Application Exception:Can't load file from the Image Panel");
        }

        /// <summary>
        /// Shows one message box per TWAIN source name found, or a single notice when the source
        /// list can't be obtained.
        /// </summary>
        public void MyEnumDevs()
        {
            StringBuilder sb = new StringBuilder();

            if (EZTwain.GetSourceList())
            {
                // Ensure the StringBuilder has enough capacity.

                sb.EnsureCapacity(SOURCE_NAME_SIZE);

                while (EZTwain.GetNextSourceName(sb))
                {
                    MessageBox.Show(sb.ToString());
                    sb.EnsureCapacity(SOURCE_NAME_SIZE);
                }
            }
            else
            {
                MessageBox.Show("No TWAIN devices found.");
            }
        }


        /// <summary>
        /// Loads every .tif in the top level of the home folder in turn into m_image and panel2.
        /// </summary>
        public void MyOpenAllImages()
        {
            string path = txtPath.Text + "\\";

            string names = "My Files: ";

            try
            {
                // TopDirectoryOnly leaves subfolders such as job folders out of the search.
                string[] fileArray = Directory.GetFiles(path, "*.tif", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string file in fileArray)
                {
                    names = names + openFileDialog1.FileName + "; ";
                    openFileDialog1.FileName = file;
                    // Each pass replaces m_image, so when the loop ends the panel shows the last
                    // file that Directory.GetFiles returned.
                    m_image = new Bitmap(openFileDialog1.FileName);       //Ensures same image at ocr is displayed in panel after: override  images
                    // Setting 96 DPI fixes the resolution that DrawImage uses in panel2_Paint,
                    // whatever the file recorded.
                    m_image.SetResolution(96, 96);
                    panel2.Visible = true;
                    panel2.AutoScrollMinSize = m_image.Size;
                    panel2.Refresh();
                }

            }
            catch (Exception ex)
            {
                // Any failure, from a missing folder to an unreadable image, stops the loop at
                // that file and shows its message.
                MessageBox.Show("Error reading file: " + ex.Message);

            }

        }


        /// <summary>
        /// Scans pages into a new job folder as template TIFs and runs OCR in learning mode on each
        /// page, listing the words found; it then adds the scanned and OCR'd page counts to the
        /// saved settings.
        /// </summary>
        public void MyScanSingleDocOCR()
        {
            checkedListBox1.Items.Clear();

            // Form prmpt for Job Folder Name
            string Job_Name = "Create a Job Folder Name";
            if (InputBox("New Scan & OCR Job Folder", "Your Home Folder is: " + txtPath.Text, ref Job_Name) == DialogResult.OK)
            {
                //pattern for block characters filename
                char[] IllegalChars = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', ',' };
                int x;

                //replace each block character found in the method parameter
                while ((x = Job_Name.IndexOfAny(IllegalChars)) >= 0)
                {
                    //replace one block character occurence
                    Job_Name = Job_Name.Remove(x, 1);
                    MessageBox.Show("Your Job Name Contains illegal Characters. \r\n\r\nClick OK to try again", " Error in your Job Folder Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //Try agai with a new template file name
                    MyScanSingleDocOCR();
                    return;
                }

                // Make outdir string the Home folder Job_Name
                string outdir = txtPath.Text + "\\" + Job_Name;

                //Create Job Folder in specified Home folder
                System.IO.Directory.CreateDirectory(outdir);

                axShockwaveFlash1.Visible = true;  //image scanned, periodically change: refreshes to api to calculate values
                winWordControl1.Visible = false;
                panel2.Visible = true;             //Image scanned, user can open image file 
                checkedListBox1.Visible = false;    //OCR completed, Italic words identified: user can open doc
                checkedListBox1.Items.Clear();
                btn_Generate_Index.Visible = false;
                PicBox.Visible = true;
                progressBar1.Value = 0;

                int scannedPages = 0;
                int ocredPages = 0;
                // Seconds come first in this stamp, followed by day, month and year, so two runs
                // in the same second share it.
                string eDateTime = System.DateTime.Now.ToString("ss-dd-MM-yyyy");

                // Convert.ToInt16 throws on text that isn't a number in the Int16 range, and
                // Convert.ToBoolean accepts only "true" or "false" in any case, so the settings
                // boxes must hold valid values before a scan.
                int qual = Convert.ToInt16(quality.Text);
                int colr = Convert.ToInt16(colour.Text);
                int deskw = Convert.ToInt16(deskew.Text);
                int resolu = Convert.ToInt16(resolution.Text);
                int skp = Convert.ToInt16(skippages.Text);   //0, 1, 2, 3 blank page mode
                bool dup = Convert.ToBoolean(duplex.Text);   //true OR false
                bool feedr = Convert.ToBoolean(feeder.Text); //true OR false

                // These settings are applied before the source opens; the feeder, duplex, pixel
                // type and resolution settings inside the if need an open source.
                EZTwain.LogFile(0); 
                EZTwain.SetHideUI(true);
                EZTwain.SetFileAppendFlag(false);
                EZTwain.SetJpegQuality(qual);          //70 for jpg but with png 0 stops interval 0 to100
                EZTwain.SetAutoDeskew(deskw);

                if (EZTwain.OpenDefaultSource())
                {
                    // The worker starts as soon as the source is open, before the capability
                    // settings below are applied.
                    backgroundWorker1.RunWorkerAsync();
                    label_bar2.Visible = false;
                    EZTwain.SelectFeeder(feedr);
                    EZTwain.EnableDuplex(dup);  
                    EZTwain.SetPixelType(colr);
                    EZTwain.SetResolution(resolu);
                    EZTwain.SetBlankPageMode(skp);
                    EZTwain.SetPaperSize(1);       //paper type(letter, legal, a4 iso, b5 iso, jis b6
                    EZTwain.SetLightPath(true);
                    EZTwain.SetXferCount(1);       //count for progress
                    EZTwain.SetAutoScan(true);
                    EZTwain.SetMultiTransfer(true);

                    int tmpCt = 1;
                    progressBar1.Value = 50;
                    // Each pass acquires one page, saves it, shows it and runs OCR; the loop goes
                    // on while the source reports a state of at least transfer-ready, meaning more
                    // pages are pending.
                    do
                    {
                        // Save the document as a temporary TIF image 
                        string templateFile = string.Format(@"\Template_{0}_{1}{2}_{3}.tif", Job_Name, imagename.Text, tmpCt, eDateTime);
                        IntPtr hDIB = EZTwain.Acquire(Handle);
                        // No image means no paper, a jam or the wrong scanner: the failure is
                        // logged, the user is told, and the loop ends without OCR.
                        if (hDIB == IntPtr.Zero)
                        {
                            SetImage(hDIB);
                            //Log File
                            Form1.CreateLogFiles createlogs = new Form1.CreateLogFiles();
                            createlogs.ErrorLog(Application.StartupPath + @"\Logs\", "==>Action: Learning mode from Forms Panel" + Environment.NewLine + "==>Event: Unable to Scan" + Environment.NewLine + "==>Application Exception:Unable to acquire image from scanner. Paper not loaded or paper jam");
                            MessageBox.Show("Document could not be scanned.\r\n\r\nPossible causes:\r\n\r\n(1) Paper not loaded in scanner\r\n\r\n(2) Paper Jam\r\n\r\n(3) Incorrect scanner selected, check Setting Panel in WelleTix Application" + "\r\n\r\nClick OK to abort and try again", "Scanner Error: No Paper Loaded or Paper Jam", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }

                        SetImage(hDIB);
                        // The DIB is written first, because the OCR below reads the page back from
                        // this file rather than from memory.
                        EZTwain.WriteToFilename(hDIB, outdir + templateFile);          //Must have filename first the filepath + filename
                        EZTwain.DIB_Free(hDIB);
                        progressBar2.Value = 0;
                        axShockwaveFlash1.Visible = false;   //Hide the video icon showing during tesseract
                        panel2.Visible = true;               //Display image file user can open
                        checkedListBox1.Visible = true;      //Display Italic words if any: user can open doc
                        checkedListBox1.Items.Clear();
                        backgroundWorker2.RunWorkerAsync();  //Execute backgroundWorker for both OCR and Italics
                        label_bar2.Visible = true;
                        _pleaseWaitDlg = new PleaseWaitDlg();
                        // ShowDialog is modal, so this loop waits here until the please-wait
                        // dialog closes.
                        _pleaseWaitDlg.ShowDialog();

                        //OCR from scanner to avoid any SaveFileDialogm issues issues & out of memory & security                                             
                        Tesseract OCRer = new Tesseract();
                        //Added to initalise in learning mode
                        Tesseract LearnMode = new Tesseract();
                        LearnMode.Init(txtPathTess.Text, txtLang.Text, false); 
                        OCRer.Init(txtPathTess.Text, txtLang.Text, false);
                        
                        //Capture images save from device or open for reopen after save: else mem crash a few pages for single doc processing
                        openFileDialog1.FileName = templateFile;
                        // Splitting the path across the two dialogs' FileName values lets
                        // MyGenIndex and the progress label rebuild it as openFileDialog3 plus
                        // openFileDialog1.
                        openFileDialog3.FileName = outdir;
                        m_image = new Bitmap(new FileStream(openFileDialog3.FileName + openFileDialog1.FileName, FileMode.Open, FileAccess.Read));
                        m_image.SetResolution(96, 96);
                        checkedListBox1.Items.Clear();             //should be hidden but work's around the hidden checklistbox issue 
                        m_words = null;                            //Clear ocr no other is done
                        winWordControl1.Visible = false;           //hide winword dox OCR comparsion
                        PicBox.Visible = false;
                        panel2.Visible = true;
                        panel2.AutoScrollMinSize = m_image.Size;
                        panel2.Refresh();

                        //Add to show ocr on progress: works with api ocr in machine ocr
                        OCRer.ProgressEvent += new Tesseract.ProgressHandler(txtocr_ProgressEvent);
                        progressBar2.Value = 10;
                        //Added for DoneOCR to work
                        OCRer.OcrDone = new Tesseract.OcrDoneHandler(DoneOCR);

                        //Learning Mode from Scanner
                        List<Word> LmWords = LearnMode.DoOCR(m_image, Rectangle.Empty); //Shows OCR text in each image file as opened
                        progressBar2.Value = 15;

                        //Dump Output for Learning mode - For Italic Identification
                        DumpResultLearn(LmWords);
                        Thread.Sleep(1000);

                        //Ocr operations
                        LearnMode.ProgressEvent += new Tesseract.ProgressHandler(ocr_ProgressEvent);
                        LearnMode.OcrDone = new Tesseract.OcrDoneHandler(Done);
                        LearnMode.DoOCR(m_image, Rectangle.Empty);

                        tmpCt += 1;
                        // Both counters move together, one page per pass, and feed the saved
                        // totals after the loop.
                        scannedPages++;
                        ocredPages++;

                        progressBar1.Value = 100;
                    } while (EZTwain.State() >= TwainConstants.STATE_XFERREADY);

                    // Reached only if the source opened, so the source is closed after the last
                    // page or after a failed acquire.
                    EZTwain.CloseSource();

                }

                // Throw error if any 
                if (EZTwain.LastErrorCode() != TwainConstants.TWRC_SUCCESS)
                {
                    EZTwain.ReportLastError("Unable to scan.");
                    Form1.CreateLogFiles createlogs = new Form1.CreateLogFiles();
                    createlogs.ErrorLog(Application.StartupPath + @"\Logs\", "==>Action: Learn from Scanner. Forms Panel" + Environment.NewLine + "==>Event: Can't get scanned image" + Environment.NewLine + "==>Application Exception: Can't acquire image from scanner. Can't locate device; check cable and power. (-4536)");
                    return;
                }

                progressBar1.Value = 0;                     
                label_bar2.Visible = false;                 
                progressBar2.Value = 0;                     
                progressBar1.Value = 0;       

                /////OCRin and OCRout
                Scan2EZTwain.Properties.Settings.Default.SC_Int = Convert.ToString(Convert.ToInt16(Scan2EZTwain.Properties.Settings.Default.SC_Int) + scannedPages);

                Scan2EZTwain.Properties.Settings.Default.Save();


                //Increment in for learning mode
                Scan2EZTwain.Properties.Settings.Default.OC_Int = Convert.ToString(Convert.ToInt16(Scan2EZTwain.Properties.Settings.Default.OC_Int) + ocredPages);

                Scan2EZTwain.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Takes ownership of hdib as the current image and frees the previous DIB; passing the
        /// handle already held keeps it instead of freeing it.
        /// </summary>
        public void SetImage(IntPtr hdib)
        {
            if (m_hdib != IntPtr.Zero && m_hdib != hdib)
                EZTwain.DIB_Free(m_hdib);
            m_hdib = hdib;
            // PicBox shows a Bitmap made from the DIB, while m_hdib stays the source for rotate,
            // save and zoom.
            PicBox.Image = EZTwain.DIB_ToImage(hdib);
        }

        public void webBrowser1_Load()
        {
            webBrowser1.Navigate(ads_url);
        }

        /// <summary>
        /// AutoScrollPosition is negative once scrolled, so scrolling 200 pixels right draws the
        /// image from x -200 and the visible part moves with the bars.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            if (m_image != null)
                e.Graphics.DrawImage(m_image, panel2.AutoScrollPosition.X, panel2.AutoScrollPosition.Y, m_image.Width, m_image.Height);
        }

        /// <summary>
        /// Same flow as the other size-mode handlers, with an existing image centred in the
        /// PictureBox, using the shared filter constant.
        /// </summary>
        public void MySizeModeRadioButtonsR1()
        {
            if (m_hdib != IntPtr.Zero)
            {
                //We already have an image dow fit it to panel
                DisplayScrollBars();
                SetScrollBarValues();
                PicBox.SizeMode = PictureBoxSizeMode.CenterImage;
                return;
            }

            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = ImageFileFilter;
            openFile.Title = "Select a Image File";
            openFile.InitialDirectory = this.txtPath.Text;

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                axShockwaveFlash1.Visible = true;
                checkedListBox1.Visible = false;
                SetImage(Dosadi.EZTwain.EZTwain.LoadFromFilename(openFile.FileName));
            }

            Dosadi.EZTwain.EZTwain.ReportLastError("loading file");
        }

        /// <summary>
        /// One filter entry covers every extension at once; it lacks the .dcx pattern that the
        /// inline filters above include.
        /// </summary>
        private const string ImageFileFilter = "All File Formats (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf)|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf";

        /// <summary>
        /// 1.25 and 0.8 are reciprocals, so zooming in and then out returns to the same width up to
        /// rounding.
        /// </summary>
        public void MyZoomIn()
        {
            MyZoom(1.25);
        }

        public void MyZoomOut()
        {
            MyZoom(0.8);
        }

        /// <summary>
        /// A factor of 0 tells MyZoom to fit the whole image inside panel2.
        /// </summary>
        public void MyImageFit()
        {
            MyZoom(0);
        }

        // Shows the image scaled by factor from its present size, or fitted to the panel for 0
        private void MyZoom(double factor)
        {
            Bitmap dib = EZTwain.DIB_ToImage(m_hdib);
            if (dib == null || PicBox.Image == null)
                return;
            // Fit picks the smaller of the two ratios, so an image of 1600x1000 in an 800x600
            // panel scales by 0.5 to 800x500. Otherwise the factor applies to the width now shown:
            // 1.25 with 800 of 1600 pixels shown gives 0.625, and 1000x625 pixels.
            double scale = factor == 0 ? Math.Min((double)panel2.Width / dib.Width, (double)panel2.Height / dib.Height) : factor * PicBox.Image.Width / dib.Width;
            PicBox.SizeMode = PictureBoxSizeMode.Normal;
            // Each zoom resamples from the full DIB rather than from the picture on screen, so
            // repeated steps don't pile up resampling loss; Math.Max keeps both sides at least one
            // pixel.
            PicBox.Image = new Bitmap(dib, Math.Max(1, (int)Math.Round(dib.Width * scale)), Math.Max(1, (int)Math.Round(dib.Height * scale)));
            dib.Dispose();
            DisplayScrollBars();
            SetScrollBarValues();
        }

        /// <summary>
        /// Slides the panel held in _oSlideFormFR, which Slide itself moves.
        /// </summary>
        public void MyCloseSliderFR()
        {
            _oSlideFormFR.Slide();
        }

        public void My_OCR_UI_Settings()
        {
            // The settings dialog gets this form as its argument and is shown modally.
            _ocr_ui_config = new OCR_UI_Config(this);
            _ocr_ui_config.ShowDialog();
        }

        /// <summary>
        /// Loads a file into PicBox, with panel2 and the word list hidden, and records its full
        /// path in openFileDialog1 with openFileDialog3 emptied.
        /// </summary>
        public void MyOpenOCRScan()
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = ImageFileFilter;
            openFile.Title = "Select a Image File";
            openFile.InitialDirectory = txtPath.Text;

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                openFileDialog3.FileName = "";
                openFileDialog1.FileName = openFile.FileName;
                panel2.Visible = false;
                checkedListBox1.Visible = false;
                btn_Generate_Index.Visible = false;
                PicBox.Visible = true;
                SetImage(EZTwain.LoadFromFilename(openFile.FileName));
                EZTwain.ReportLastError("loading file");
            }
        }

        // Learn from file: the chosen image is OCR'd on a thread and its words listed
        public void Call_Thread_MyDoOCR()
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = ImageFileFilter;
            openFile.Title = "Select a Form to Learn";
            openFile.InitialDirectory = txtPath.Text;
            if (openFile.ShowDialog() != DialogResult.OK)
                return;

            // The file becomes the current DIB, and a Bitmap of it becomes m_image for panel2; a
            // null Bitmap means the load failed, and then nothing else changes.
            SetImage(EZTwain.LoadFromFilename(openFile.FileName));
            m_image = EZTwain.DIB_ToImage(m_hdib);
            if (m_image == null)
            {
                EZTwain.ReportLastError("loading file");
                return;
            }
            openFileDialog3.FileName = "";
            openFileDialog1.FileName = openFile.FileName;
            m_words = null;
            checkedListBox1.Items.Clear();
            PicBox.Visible = false;
            panel2.Visible = true;
            panel2.AutoScrollMinSize = m_image.Size;
            panel2.Refresh();
            label_bar2.Visible = true;

            // The thread gets its own copy of the image, so OCR never reads the Bitmap that
            // panel2_Paint draws on the UI thread.
            Bitmap page = new Bitmap(m_image);
            Thread ocrThread = new Thread(delegate () { MyDoOCR(page); });
            // A background thread does not keep the process alive if the form closes while OCR
            // runs.
            ocrThread.IsBackground = true;
            ocrThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread: a fresh engine is set up, and every callback is sent to the
        /// UI thread with Invoke, since WinForms controls must be touched from the thread that made
        /// them.
        /// </summary>
        private void MyDoOCR(Bitmap page)
        {
            Tesseract ocr = new Tesseract();
            ocr.Init(txtPathTess.Text, txtLang.Text, false);
            ocr.ProgressEvent += delegate (int percent) { Invoke(new SetPercent(ocr_ProgressEvent), percent); };
            ocr.OcrDone = delegate (List<Word> result) { Invoke(new Tesseract.OcrDoneHandler(Done), result); };
            ocr.DoOCR(page, Rectangle.Empty);
            // Invoke waits for the UI thread, so the list shows whatever Done last stored in
            // m_words; DumpResultLearn iterates that list.
            Invoke(new FillResult(delegate () { DumpResultLearn(m_words); }));
        }

        /// <summary>
        /// Replaces the word list with one entry per word in order, duplicates included, and shows
        /// the list and the index button.
        /// </summary>
        public void DumpResultLearn(List<Word> words)
        {
            checkedListBox1.Items.Clear();
            foreach (Word word in words)
                checkedListBox1.Items.Add(word.Text);
            checkedListBox1.Visible = true;
            btn_Generate_Index.Visible = true;
            axShockwaveFlash1.Visible = true;
        }

        public void DoneOCR(List<Word> result)
        {
            Done(result);
        }

        /// <summary>
        /// Stores the finished OCR result where MyGenIndex's word list and MyDoOCR read it, then
        /// forces the progress bar to 100.
        /// </summary>
        public void Done(List<Word> result)
        {
            m_words = result;
            ocr_ProgressEvent(100);
        }

        public void txtocr_ProgressEvent(int percent)
        {
            ocr_ProgressEvent(percent);
        }

        public void ocr_ProgressEvent(int percent)
        {
            // ProgressBar.Value throws outside the bar's minimum to maximum, so percent must stay
            // in that range.
            progressBar2.Value = percent;
            // The label names the file from openFileDialog1 without folder or extension, so
            // callers set that name before OCR starts.
            label_bar2.Text = "OCR Engine Processing....." + percent + "%" + "\r\n" + @"Filename: " + Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
        }

        // Every feeder page into the job folder: an image each, one multipage PDF, the OCR text of each page beside it
        public void MyScanMultiDocsOCR()
        {
            string Job_Name = "Create a Job Folder Name";
            // Cancel ends the method; any illegal character shows a warning and restarts it with a
            // fresh prompt, and the name is not trimmed.
            if (InputBox("New Scan & OCR Job Folder", "Your Home Folder is: " + txtPath.Text, ref Job_Name) != DialogResult.OK)
                return;
            if (Job_Name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', ',' }) >= 0)
            {
                MessageBox.Show("Your Job Name Contains illegal Characters. \r\n\r\nClick OK to try again", " Error in your Job Folder Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MyScanMultiDocsOCR();
                return;
            }

            string outdir = txtPath.Text + "\\" + Job_Name;
            Directory.CreateDirectory(outdir);
            string eDateTime = DateTime.Now.ToString("ss-dd-MM-yyyy");
            int pages = 0;

            EZTwain.SetHideUI(true);
            EZTwain.SetFileAppendFlag(false);
            EZTwain.SetJpegQuality(Convert.ToInt16(quality.Text));
            EZTwain.SetAutoDeskew(Convert.ToInt16(deskew.Text));
            if (EZTwain.OpenDefaultSource())
            {
                EZTwain.SelectFeeder(Convert.ToBoolean(feeder.Text));
                EZTwain.SetPixelType(Convert.ToInt16(colour.Text));
                EZTwain.SetResolution(Convert.ToInt16(resolution.Text));
                EZTwain.SetBlankPageMode(Convert.ToInt16(skippages.Text));
                // A transfer count of -1 asks the source for every page it can deliver, and the
                // do-while below keeps acquiring until the source leaves the transfer-ready state.
                EZTwain.SetXferCount(-1);
                // Pages added by DibWritePage go into this one PDF until EndMultipageFile, which
                // runs after the source is closed.
                EZTwain.BeginMultipageFile(outdir + "\\" + Job_Name + "_" + eDateTime + ".pdf");

                Tesseract ocr = new Tesseract();
                // One engine serves every page of the run, and its progress goes straight to the
                // progress bar on this thread.
                ocr.Init(txtPathTess.Text, txtLang.Text, false);
                ocr.ProgressEvent += new Tesseract.ProgressHandler(ocr_ProgressEvent);
                label_bar2.Visible = true;
                do
                {
                    IntPtr hDIB = EZTwain.Acquire(Handle);
                    if (hDIB == IntPtr.Zero)
                        break;
                    pages++;
                    // Page n of job A with image name P becomes outdir\A_Pn_ plus the stamp, and
                    // the .tif and .txt files share that base.
                    string page = outdir + string.Format("\\{0}_{1}{2}_{3}", Job_Name, imagename.Text, pages, eDateTime);
                    openFileDialog3.FileName = "";
                    openFileDialog1.FileName = page + ".tif";
                    panel2.Visible = false;
                    checkedListBox1.Visible = false;
                    btn_Generate_Index.Visible = false;
                    PicBox.Visible = true;
                    SetImage(hDIB);
                    EZTwain.WriteToFilename(hDIB, page + ".tif");
                    EZTwain.DibWritePage(hDIB);

                    StringBuilder text = new StringBuilder();
                    // OCR reads PicBox.Image, the Bitmap that SetImage just made from this page's
                    // DIB, and the words are joined by single spaces with the trailing one
                    // trimmed.
                    foreach (Word word in ocr.DoOCR((Bitmap)PicBox.Image, Rectangle.Empty))
                        text.Append(word.Text).Append(' ');
                    File.WriteAllText(page + ".txt", text.ToString().Trim());
                } while (EZTwain.State() >= TwainConstants.STATE_XFERREADY);

                EZTwain.CloseSource();
                EZTwain.EndMultipageFile();
            }

            // Counters are updated only when the last EZTwain error code is success; otherwise the
            // failure is reported and logged.
            if (EZTwain.LastErrorCode() != TwainConstants.TWRC_SUCCESS)
            {
                EZTwain.ReportLastError("Unable to scan.");
                Form1.CreateLogFiles createlogs = new Form1.CreateLogFiles();
                createlogs.ErrorLog(Application.StartupPath + @"\Logs\", "==>Action: OCR Forms" + Environment.NewLine + "==>Event: Unable to Scan" + Environment.NewLine + "==>Application Exception:Unable to acquire image from scanner. Paper not loaded or paper jam");
                return;
            }

            Properties.Settings.Default.SC_Int = Convert.ToString(Convert.ToInt16(Properties.Settings.Default.SC_Int) + pages);
            Properties.Settings.Default.OC_Int = Convert.ToString(Convert.ToInt16(Properties.Settings.Default.OC_Int) + pages);
            // The batch counter rises by one per successful run, whatever the number of pages.
            Properties.Settings.Default.PC_Int = Convert.ToString(Convert.ToInt16(Properties.Settings.Default.PC_Int) + 1);
            Properties.Settings.Default.Save();
        }

        // The checked words become the index of the current image, in a file beside it
        public void MyGenIndex()
        {
            // The two dialog names join to the current image's full path, because each caller
            // leaves one part empty or sets a folder plus a backslash-led file name.
            string image = openFileDialog3.FileName + openFileDialog1.FileName;
            StringBuilder index = new StringBuilder();
            foreach (object word in checkedListBox1.CheckedItems)
                index.AppendLine(word.ToString());
            // Each checked word goes on its own line in a file named after the image plus ".idx",
            // so x.tif gets x.tif.idx, overwriting any earlier index.
            File.WriteAllText(image + ".idx", index.ToString());
            MessageBox.Show(checkedListBox1.CheckedItems.Count + " words indexed for " + Path.GetFileName(image), "Generate Index");
        }
    }
}
