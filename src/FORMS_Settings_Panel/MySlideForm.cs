/*
 * Builds a slide-out panel whose buttons each forward a click to a method on the owning
 * Scan2EZTwain.Form1, which does the scanning, OCR, file and view work. The constructor passes the
 * owner and step to the SlideDialog base, builds the controls, then keeps the owner for the
 * handlers. A drop-down picks whether learning a form reads from the scanner or from a file, and
 * its choice is restored from and saved to application settings. The zoom, fit, rotate and acquire
 * buttons are built but hidden.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace FORMS_Settings_Panel
{
    public class MySlideForm : SlideDialog_1.SlideDialog
    {
        /// <summary>
        /// Owning form that receives every forwarded action from this panel.
        /// </summary>
        private Scan2EZTwain.Form1 m_parent;

        private Button btnZoomOut;

        private Button btnZoomIn;

        private Button btnFit;

        private Button ScanMultiDocs;

        private Button EnumDevs;

        private Button Right90;

        private Button Left90;

        private Button OpenFile;

        private Button Save;

        private Button button1;

        private Button Acquire;

        private Button slider_close;

        private ToolTip toolTip1;

        private ComboBox learn_from;

        private System.ComponentModel.IContainer components;

        public MySlideForm(Scan2EZTwain.Form1 poOwner, float pfStep) : base(poOwner, pfStep)
        {
            InitializeComponent();
            // Set after InitializeComponent, which only wires handlers; they read this field only
            // when the user clicks, after construction has finished.
            m_parent = poOwner;
        }

        /// <summary>
        /// The components container owns toolTip1, so disposing it releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// learn_from.Text is assigned from the saved setting before its SelectedIndexChanged
        /// handler is attached, so restoring the value does not write it straight back.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MySlideForm));
            btnZoomOut = new System.Windows.Forms.Button();
            btnZoomIn = new System.Windows.Forms.Button();
            btnFit = new System.Windows.Forms.Button();
            ScanMultiDocs = new System.Windows.Forms.Button();
            EnumDevs = new System.Windows.Forms.Button();
            Right90 = new System.Windows.Forms.Button();
            Left90 = new System.Windows.Forms.Button();
            OpenFile = new System.Windows.Forms.Button();
            Save = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            Acquire = new System.Windows.Forms.Button();
            slider_close = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            learn_from = new System.Windows.Forms.ComboBox();
            SuspendLayout();
            // 
            // btnZoomOut
            // 
            btnZoomOut.AccessibleDescription = "Button with text \"Zoom Out\"";
            btnZoomOut.AccessibleName = "Zoom Out Button";
            btnZoomOut.BackColor = System.Drawing.Color.White;
            btnZoomOut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnZoomOut.Location = new System.Drawing.Point(118, 67);
            btnZoomOut.Name = "btnZoomOut";
            btnZoomOut.Size = new System.Drawing.Size(72, 24);
            btnZoomOut.TabIndex = 27;
            btnZoomOut.Text = "Zoom &Out";
            btnZoomOut.UseVisualStyleBackColor = false;
            btnZoomOut.Visible = false;
            btnZoomOut.Click += new System.EventHandler(btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            btnZoomIn.AccessibleDescription = "Button with text \"Zoom In\"";
            btnZoomIn.AccessibleName = "Zoom In Button";
            btnZoomIn.BackColor = System.Drawing.Color.White;
            btnZoomIn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnZoomIn.Location = new System.Drawing.Point(16, 67);
            btnZoomIn.Name = "btnZoomIn";
            btnZoomIn.Size = new System.Drawing.Size(72, 24);
            btnZoomIn.TabIndex = 26;
            btnZoomIn.Text = "Zoom &In";
            btnZoomIn.UseVisualStyleBackColor = false;
            btnZoomIn.Visible = false;
            btnZoomIn.Click += new System.EventHandler(btnZoomIn_Click);
            // 
            // btnFit
            // 
            btnFit.AccessibleDescription = "Button with text \"Fit\"";
            btnFit.AccessibleName = "Fit Button";
            btnFit.BackColor = System.Drawing.Color.White;
            btnFit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnFit.Location = new System.Drawing.Point(69, 37);
            btnFit.Name = "btnFit";
            btnFit.Size = new System.Drawing.Size(72, 24);
            btnFit.TabIndex = 28;
            btnFit.Text = "&Fit";
            btnFit.UseVisualStyleBackColor = false;
            btnFit.Visible = false;
            btnFit.Click += new System.EventHandler(btnFit_Click);
            // 
            // ScanMultiDocs
            // 
            ScanMultiDocs.BackColor = System.Drawing.Color.Black;
            ScanMultiDocs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            ScanMultiDocs.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ScanMultiDocs.Image = ((System.Drawing.Image)(resources.GetObject("ScanMultiDocs.Image")));
            ScanMultiDocs.Location = new System.Drawing.Point(46, 102);
            ScanMultiDocs.Name = "ScanMultiDocs";
            ScanMultiDocs.Size = new System.Drawing.Size(120, 120);
            ScanMultiDocs.TabIndex = 23;
            ScanMultiDocs.Text = "OCR Forms";
            toolTip1.SetToolTip(ScanMultiDocs, "Scan & OCR Forms");
            ScanMultiDocs.UseVisualStyleBackColor = false;
            ScanMultiDocs.Click += new System.EventHandler(ScanMultiDocs_Click);
            // 
            // EnumDevs
            // 
            EnumDevs.BackColor = System.Drawing.Color.Black;
            EnumDevs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            EnumDevs.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            EnumDevs.Image = ((System.Drawing.Image)(resources.GetObject("EnumDevs.Image")));
            EnumDevs.Location = new System.Drawing.Point(118, 260);
            EnumDevs.Name = "EnumDevs";
            EnumDevs.Size = new System.Drawing.Size(82, 82);
            EnumDevs.TabIndex = 22;
            EnumDevs.Text = "OCR Settings";
            toolTip1.SetToolTip(EnumDevs, "OCR Settings");
            EnumDevs.UseVisualStyleBackColor = false;
            EnumDevs.Click += new System.EventHandler(EnumDevs_Click);
            // 
            // Right90
            // 
            Right90.BackColor = System.Drawing.Color.White;
            Right90.Location = new System.Drawing.Point(118, 3);
            Right90.Name = "Right90";
            Right90.Size = new System.Drawing.Size(72, 28);
            Right90.TabIndex = 21;
            Right90.Text = "Right 90°";
            Right90.UseVisualStyleBackColor = false;
            Right90.Visible = false;
            Right90.Click += new System.EventHandler(Right90_Click);
            // 
            // Left90
            // 
            Left90.BackColor = System.Drawing.Color.White;
            Left90.Location = new System.Drawing.Point(16, 3);
            Left90.Name = "Left90";
            Left90.Size = new System.Drawing.Size(72, 28);
            Left90.TabIndex = 20;
            Left90.Text = "Left 90°";
            Left90.UseVisualStyleBackColor = false;
            Left90.Visible = false;
            Left90.Click += new System.EventHandler(Left90_Click);
            // 
            // OpenFile
            // 
            OpenFile.BackColor = System.Drawing.Color.Black;
            OpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            OpenFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            OpenFile.Image = ((System.Drawing.Image)(resources.GetObject("OpenFile.Image")));
            OpenFile.Location = new System.Drawing.Point(12, 366);
            OpenFile.Name = "OpenFile";
            OpenFile.Size = new System.Drawing.Size(82, 82);
            OpenFile.TabIndex = 25;
            OpenFile.Text = "Open File";
            toolTip1.SetToolTip(OpenFile, "Open Image File");
            OpenFile.UseVisualStyleBackColor = false;
            OpenFile.Click += new System.EventHandler(OpenFile_Click);
            // 
            // Save
            // 
            Save.BackColor = System.Drawing.Color.Black;
            Save.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            Save.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Save.Image = ((System.Drawing.Image)(resources.GetObject("Save.Image")));
            Save.Location = new System.Drawing.Point(118, 366);
            Save.Name = "Save";
            Save.Size = new System.Drawing.Size(82, 82);
            Save.TabIndex = 24;
            Save.Text = "Save As";
            Save.UseVisualStyleBackColor = false;
            Save.Click += new System.EventHandler(Save_Click);
            // 
            // button1
            // 
            button1.BackColor = System.Drawing.Color.Black;
            button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            button1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            button1.Location = new System.Drawing.Point(2, 250);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(102, 102);
            button1.TabIndex = 19;
            button1.Text = "Learn Form";
            toolTip1.SetToolTip(button1, "Learn and New Form");
            button1.UseVisualStyleBackColor = false;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // Acquire
            // 
            Acquire.BackColor = System.Drawing.Color.White;
            Acquire.Location = new System.Drawing.Point(52, 150);
            Acquire.Name = "Acquire";
            Acquire.Size = new System.Drawing.Size(114, 28);
            Acquire.TabIndex = 18;
            Acquire.Text = "Acquire...";
            Acquire.UseVisualStyleBackColor = false;
            Acquire.Visible = false;
            Acquire.Click += new System.EventHandler(Acquire_Click);
            // 
            // slider_close
            // 
            slider_close.BackColor = System.Drawing.Color.Black;
            slider_close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            slider_close.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            slider_close.ForeColor = System.Drawing.Color.Silver;
            slider_close.Image = ((System.Drawing.Image)(resources.GetObject("slider_close.Image")));
            slider_close.Location = new System.Drawing.Point(62, 3);
            slider_close.Name = "slider_close";
            slider_close.Size = new System.Drawing.Size(86, 87);
            slider_close.TabIndex = 30;
            slider_close.Text = "Close Slider";
            toolTip1.SetToolTip(slider_close, "Close Slider Panel");
            slider_close.UseVisualStyleBackColor = false;
            slider_close.Click += new System.EventHandler(slider_close_Click);
            // 
            // toolTip1
            // 
            toolTip1.ToolTipTitle = "Close Slider Panel";
            // 
            // learn_from
            // 
            learn_from.BackColor = System.Drawing.Color.Black;
            learn_from.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            learn_from.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            learn_from.ForeColor = System.Drawing.Color.White;
            learn_from.FormattingEnabled = true;
            learn_from.Items.AddRange(new object[] {
            "Learn From Scanner",
            "Learn From File"});
            learn_from.Location = new System.Drawing.Point(26, 225);
            learn_from.Name = "learn_from";
            learn_from.Size = new System.Drawing.Size(166, 24);
            learn_from.TabIndex = 31;
            learn_from.Text = global::Scan2EZTwain.Properties.Settings.Default.Learn_From;
            toolTip1.SetToolTip(learn_from, "Select to Acquire Form from Scanner or File");
            learn_from.SelectedIndexChanged += new System.EventHandler(learn_from_SelectedIndexChanged);
            // 
            // MySlideForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(213, 445);
            Controls.Add(learn_from);
            Controls.Add(slider_close);
            Controls.Add(btnZoomOut);
            Controls.Add(btnZoomIn);
            Controls.Add(btnFit);
            Controls.Add(ScanMultiDocs);
            Controls.Add(EnumDevs);
            Controls.Add(Right90);
            Controls.Add(Left90);
            Controls.Add(OpenFile);
            Controls.Add(Save);
            Controls.Add(button1);
            Controls.Add(Acquire);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximumSize = new System.Drawing.Size(221, 541);
            MinimumSize = new System.Drawing.Size(221, 353);
            Name = "MySlideForm";
            Load += new System.EventHandler(MySlideForm_Load);
            ResumeLayout(false);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void MySlideForm_Load(object sender, EventArgs e)
        {

        }

        private void OpenFile_Click(object sender, EventArgs e)
        {
            m_parent.MyOpenOCRScan();
        }
        private void slider_close_Click(object sender, EventArgs e)
        {
            m_parent.MyCloseSliderFR();
        }
        private void btnFit_Click(object sender, EventArgs e)
        {
            m_parent.MyImageFit();
        }

        private void button1_Click(object sender, EventArgs e)
        {
			// The check compares object references. It matches because the item was added from the
			// same string literal, and the runtime interns identical literals.
			object learnFromFile = "Learn From File";
			if (learn_from.SelectedItem == learnFromFile) 
			{
                // Any other selection, including no selection, takes the scanner path below.
                m_parent.Call_Thread_MyDoOCR();
			} else 
			{
				m_parent.MyScanSingleDocOCR();
			}
            return;
        }
        private void EnumDevs_Click(object sender, EventArgs e)
        {
            m_parent.My_OCR_UI_Settings();
        }

        private void Save_Click(object sender, EventArgs e)
        {
            m_parent.MySaveScan();
        }

        private void ScanMultiDocs_Click(object sender, EventArgs e)
        {
            m_parent.MyScanMultiDocsOCR();
        }

        private void Left90_Click(object sender, EventArgs e)
        {
            m_parent.MyLeft90();
        }

        private void Right90_Click(object sender, EventArgs e)
        {
            m_parent.MyRight90();
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            m_parent.MyZoomIn();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            m_parent.MyZoomOut();
        }

private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {

            m_parent.MySizeModeRadioButtonsR4();
        }

private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

            m_parent.MySizeModeRadioButtonsR3();
        }

private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

            m_parent.MySizeModeRadioButtonsR2();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

            m_parent.MySizeModeRadioButtonsR1();
        }


        private void Acquire_Click(object sender, EventArgs e)
        {
            m_parent.MyAcquireScan();
        }

        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void learn_from_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves at once, so the next panel built restores this choice.
            Scan2EZTwain.Properties.Settings.Default.Learn_From = learn_from.Text;
			Scan2EZTwain.Properties.Settings.Default.Save();
        }
    }
}
