namespace Scan2EZTwain
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.axShockwaveFlash2 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.axShockwaveFlash3 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.PicBox = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.btn_Generate_Index = new System.Windows.Forms.Button();
            this.winWordControl1 = new WinWordControl.WinWordControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.label_bar2 = new System.Windows.Forms.Label();
            this.lbl_Result = new System.Windows.Forms.Label();
            this.lb2_Result = new System.Windows.Forms.Label();
            this.lb3_Result = new System.Windows.Forms.Label();
            this.grpEZTwain = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.Acquire = new System.Windows.Forms.Button();
            this.Load = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.Left90 = new System.Windows.Forms.Button();
            this.Right90 = new System.Windows.Forms.Button();
            this.EnumDevs = new System.Windows.Forms.Button();
            this.ScanMultiDocs = new System.Windows.Forms.Button();
            this.button_SI = new System.Windows.Forms.Button();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.txtPathTess = new System.Windows.Forms.TextBox();
            this.txtLang = new System.Windows.Forms.TextBox();
            this.deskew = new System.Windows.Forms.TextBox();
            this.quality = new System.Windows.Forms.TextBox();
            this.duplex = new System.Windows.Forms.TextBox();
            this.skippages = new System.Windows.Forms.TextBox();
            this.colour = new System.Windows.Forms.TextBox();
            this.resolution = new System.Windows.Forms.TextBox();
            this.imagename = new System.Windows.Forms.TextBox();
            this.feeder = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_PWD = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).BeginInit();
            this.grpEZTwain.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // axShockwaveFlash1 (left menu), axShockwaveFlash2 (top menu), axShockwaveFlash3 (bottom menu)
            // 
            this.axShockwaveFlash1.Bounds = new System.Drawing.Rectangle(0, 44, 150, 630);
            this.axShockwaveFlash1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.Movie = System.Windows.Forms.Application.StartupPath + @"\Menus\Menu_Left.txt";
            this.axShockwaveFlash1.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.axShockwaveFlash1_FSCommand);
            this.axShockwaveFlash2.Bounds = new System.Drawing.Rectangle(0, 0, 1100, 40);
            this.axShockwaveFlash2.Name = "axShockwaveFlash2";
            this.axShockwaveFlash2.Movie = System.Windows.Forms.Application.StartupPath + @"\Menus\Menu_Top.txt";
            this.axShockwaveFlash2.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.axShockwaveFlash2_FSCommand);
            this.axShockwaveFlash3.Bounds = new System.Drawing.Rectangle(0, 680, 1100, 40);
            this.axShockwaveFlash3.Name = "axShockwaveFlash3";
            this.axShockwaveFlash3.Movie = System.Windows.Forms.Application.StartupPath + @"\Menus\Menu_Bottom.txt";
            this.axShockwaveFlash3.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.axShockwaveFlash3_FSCommand);
            // 
            // PicBox, its scroll bars and panel2 (the OCR'd page) share the image area
            // 
            this.PicBox.BackColor = System.Drawing.Color.White;
            this.PicBox.Bounds = new System.Drawing.Rectangle(160, 50, 560, 480);
            this.PicBox.Name = "PicBox";
            this.PicBox.TabStop = false;
            this.vScrollBar1.Bounds = new System.Drawing.Rectangle(720, 50, 17, 480);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HandleScroll);
            this.hScrollBar1.Bounds = new System.Drawing.Rectangle(160, 530, 560, 17);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Visible = false;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HandleScroll);
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Bounds = new System.Drawing.Rectangle(160, 50, 560, 480);
            this.panel2.Name = "panel2";
            this.panel2.Visible = false;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // checkedListBox1 (the learned words), btn_Generate_Index, winWordControl1, webBrowser1 (ads)
            // 
            this.checkedListBox1.Bounds = new System.Drawing.Rectangle(745, 50, 345, 300);
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Visible = false;
            this.btn_Generate_Index.Bounds = new System.Drawing.Rectangle(745, 355, 345, 28);
            this.btn_Generate_Index.Name = "btn_Generate_Index";
            this.btn_Generate_Index.Text = "Generate Index";
            this.btn_Generate_Index.Visible = false;
            this.btn_Generate_Index.Click += new System.EventHandler(this.btn_Generate_Index_Click);
            this.winWordControl1.Bounds = new System.Drawing.Rectangle(745, 50, 345, 300);
            this.winWordControl1.Name = "winWordControl1";
            this.winWordControl1.Visible = false;
            this.webBrowser1.Bounds = new System.Drawing.Rectangle(745, 390, 345, 150);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser1_NewWindow);
            // 
            // progress and results
            // 
            this.progressBar1.Bounds = new System.Drawing.Rectangle(160, 555, 270, 20);
            this.progressBar1.Name = "progressBar1";
            this.progressBar2.Bounds = new System.Drawing.Rectangle(450, 555, 270, 20);
            this.progressBar2.Name = "progressBar2";
            this.label_bar2.Bounds = new System.Drawing.Rectangle(160, 578, 560, 30);
            this.label_bar2.Name = "label_bar2";
            this.label_bar2.Visible = false;
            this.lbl_Result.Bounds = new System.Drawing.Rectangle(160, 612, 560, 18);
            this.lbl_Result.Name = "lbl_Result";
            this.lb2_Result.Bounds = new System.Drawing.Rectangle(160, 632, 560, 18);
            this.lb2_Result.Name = "lb2_Result";
            this.lb3_Result.Bounds = new System.Drawing.Rectangle(160, 652, 560, 18);
            this.lb3_Result.Name = "lb3_Result";
            // 
            // grpEZTwain: the original EZTwain examples
            // 
            this.grpEZTwain.Bounds = new System.Drawing.Rectangle(745, 545, 345, 130);
            this.grpEZTwain.Name = "grpEZTwain";
            this.grpEZTwain.Text = "Original EZTwain Examples";
            this.grpEZTwain.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.button1, this.Acquire, this.Load, this.Save, this.Left90, this.Right90, this.EnumDevs, this.ScanMultiDocs, this.button_SI});
            this.button1.Bounds = new System.Drawing.Rectangle(8, 20, 105, 30);
            this.button1.Name = "button1";
            this.button1.Text = "Select Source";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Acquire.Bounds = new System.Drawing.Rectangle(119, 20, 105, 30);
            this.Acquire.Name = "Acquire";
            this.Acquire.Text = "Acquire";
            this.Acquire.Click += new System.EventHandler(this.Acquire_Click);
            this.Load.Bounds = new System.Drawing.Rectangle(230, 20, 105, 30);
            this.Load.Name = "Load";
            this.Load.Text = "Load";
            this.Load.Click += new System.EventHandler(this.Load_Click);
            this.Save.Bounds = new System.Drawing.Rectangle(8, 56, 105, 30);
            this.Save.Name = "Save";
            this.Save.Text = "Save";
            this.Save.Click += new System.EventHandler(this.Save_Click);
            this.Left90.Bounds = new System.Drawing.Rectangle(119, 56, 105, 30);
            this.Left90.Name = "Left90";
            this.Left90.Text = "Left 90";
            this.Left90.Click += new System.EventHandler(this.Left90_Click);
            this.Right90.Bounds = new System.Drawing.Rectangle(230, 56, 105, 30);
            this.Right90.Name = "Right90";
            this.Right90.Text = "Right 90";
            this.Right90.Click += new System.EventHandler(this.Right90_Click);
            this.EnumDevs.Bounds = new System.Drawing.Rectangle(8, 92, 105, 30);
            this.EnumDevs.Name = "EnumDevs";
            this.EnumDevs.Text = "EnumDevs";
            this.EnumDevs.Click += new System.EventHandler(this.EnumDevs_Click);
            this.ScanMultiDocs.Bounds = new System.Drawing.Rectangle(119, 92, 105, 30);
            this.ScanMultiDocs.Name = "ScanMultiDocs";
            this.ScanMultiDocs.Text = "ScanMultiDocs";
            this.ScanMultiDocs.Click += new System.EventHandler(this.ScanMultiDocs_Click);
            this.button_SI.Bounds = new System.Drawing.Rectangle(230, 92, 105, 30);
            this.button_SI.Name = "button_SI";
            this.button_SI.Text = "Scanner Panel";
            this.button_SI.Click += new System.EventHandler(this.button_SI_Click);
            // 
            // grpSettings: the scan and OCR settings the jobs read, from the _Int settings
            // 
            this.grpSettings.Bounds = new System.Drawing.Rectangle(160, 50, 560, 160);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Visible = false;
            this.grpSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtPath, this.txtPathTess, this.txtLang, this.deskew, this.quality, this.duplex, this.skippages, this.colour, this.resolution, this.imagename, this.feeder});
            this.txtPath.Bounds = new System.Drawing.Rectangle(8, 20, 540, 23);
            this.txtPath.Name = "txtPath";
            this.txtPath.Text = global::Scan2EZTwain.Properties.Settings.Default.ScanPath_Int;
            this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            this.txtPathTess.Bounds = new System.Drawing.Rectangle(8, 48, 540, 23);
            this.txtPathTess.Name = "txtPathTess";
            this.txtLang.Bounds = new System.Drawing.Rectangle(8, 76, 100, 23);
            this.txtLang.Name = "txtLang";
            this.txtLang.Text = global::Scan2EZTwain.Properties.Settings.Default.Lang_Int;
            this.deskew.Bounds = new System.Drawing.Rectangle(114, 76, 100, 23);
            this.deskew.Name = "deskew";
            this.deskew.Text = global::Scan2EZTwain.Properties.Settings.Default.Deskew_Int;
            this.quality.Bounds = new System.Drawing.Rectangle(220, 76, 100, 23);
            this.quality.Name = "quality";
            this.quality.Text = global::Scan2EZTwain.Properties.Settings.Default.Quality_Int;
            this.duplex.Bounds = new System.Drawing.Rectangle(326, 76, 100, 23);
            this.duplex.Name = "duplex";
            this.duplex.Text = global::Scan2EZTwain.Properties.Settings.Default.Duplex_Int;
            this.skippages.Bounds = new System.Drawing.Rectangle(432, 76, 100, 23);
            this.skippages.Name = "skippages";
            this.skippages.Text = global::Scan2EZTwain.Properties.Settings.Default.Skippages_Int;
            this.colour.Bounds = new System.Drawing.Rectangle(8, 104, 100, 23);
            this.colour.Name = "colour";
            this.colour.Text = global::Scan2EZTwain.Properties.Settings.Default.Colour_Int;
            this.resolution.Bounds = new System.Drawing.Rectangle(114, 104, 100, 23);
            this.resolution.Name = "resolution";
            this.resolution.Text = global::Scan2EZTwain.Properties.Settings.Default.Resolution;
            this.imagename.Bounds = new System.Drawing.Rectangle(220, 104, 100, 23);
            this.imagename.Name = "imagename";
            this.imagename.Text = global::Scan2EZTwain.Properties.Settings.Default.Imagename;
            this.feeder.Bounds = new System.Drawing.Rectangle(326, 104, 100, 23);
            this.feeder.Name = "feeder";
            this.feeder.Text = global::Scan2EZTwain.Properties.Settings.Default.Feeder_Int;
            // 
            // timer1 and the background workers
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            this.backgroundWorker3.WorkerReportsProgress = true;
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker3_ProgressChanged);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            this.backgroundWorker_PWD.WorkerReportsProgress = true;
            this.backgroundWorker_PWD.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_PWD_DoWork);
            this.backgroundWorker_PWD.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_PWD_ProgressChanged);
            this.backgroundWorker_PWD.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_PWD_RunWorkerCompleted);
            this.openFileDialog1.Title = "Select a Image File";
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.ClientSize = new System.Drawing.Size(1100, 720);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.axShockwaveFlash2, this.axShockwaveFlash1, this.axShockwaveFlash3, this.grpSettings, this.PicBox, this.panel2, this.vScrollBar1, this.hScrollBar1,
            this.checkedListBox1, this.btn_Generate_Index, this.winWordControl1, this.webBrowser1, this.progressBar1, this.progressBar2,
            this.label_bar2, this.lbl_Result, this.lb2_Result, this.lb3_Result, this.grpEZTwain});
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan2Office";
            base.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).EndInit();
            this.grpEZTwain.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash2;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash3;
        private System.Windows.Forms.PictureBox PicBox;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Button btn_Generate_Index;
        private WinWordControl.WinWordControl winWordControl1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label label_bar2;
        private System.Windows.Forms.Label lbl_Result;
        private System.Windows.Forms.Label lb2_Result;
        private System.Windows.Forms.Label lb3_Result;
        private System.Windows.Forms.GroupBox grpEZTwain;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button Acquire;
        private new System.Windows.Forms.Button Load;
        private System.Windows.Forms.Button Save;
        private System.Windows.Forms.Button Left90;
        private System.Windows.Forms.Button Right90;
        private System.Windows.Forms.Button EnumDevs;
        private System.Windows.Forms.Button ScanMultiDocs;
        private System.Windows.Forms.Button button_SI;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.TextBox txtPathTess;
        private System.Windows.Forms.TextBox txtLang;
        private System.Windows.Forms.TextBox deskew;
        private System.Windows.Forms.TextBox quality;
        private System.Windows.Forms.TextBox duplex;
        private System.Windows.Forms.TextBox skippages;
        private System.Windows.Forms.TextBox colour;
        private System.Windows.Forms.TextBox resolution;
        private System.Windows.Forms.TextBox imagename;
        private System.Windows.Forms.TextBox feeder;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.ComponentModel.BackgroundWorker backgroundWorker_PWD;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog3;
    }
}
