/*
 * Shows a borderless About dialog. On load it fills read-only text boxes from the user settings
 * (product name, the three counters, the engine info strings) and builds a version string from the
 * product version. Closing never calls Close directly. The Close button, or any other thread, sets
 * the volatile ShouldCloseNow flag, and a Windows Forms timer that Load starts closes the form
 * from the UI thread on its next tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Scan2EZTwain
{
	public class ABOUT_VERSION : Form
	{
		/// <summary>
		/// Written from the Close button or from other threads and read only by the timer tick, so
		/// volatile keeps each write visible. Setting it has no effect until Load has started the
		/// timer.
		/// </summary>
		public volatile bool ShouldCloseNow = false;
		/// <summary>
		/// Set only by the Form1 constructor; the parameterless constructor leaves it null.
		/// </summary>
		Form1 mdiParent = null;//Main Class Object to Access Main Class
		string messageFromParent_Lang;//Get the Lang_Int from parent class

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmrCheckIfNeedToCloseDialog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button btn_Close;
		private ToolTip toolTip1;
		private TextBox current_app_text_box;
		private Label current_app_label;
		private TextBox app_version_text_box;
		private Label label2;
		private TextBox twain_ver_text_box;
		private Label label3;
		private Label label4;
		private TextBox ocr_ver_text_box;
		private TextBox scan_count_text_box;
		private Label label5;
		private TextBox ocr_count_text_box;
		private Label label6;
		private TextBox pdf_count_text_box;
		private Label label7;

		public ABOUT_VERSION()
		{
			InitializeComponent();
		}

		//Constructor
		public ABOUT_VERSION(Form1 m1_)
		{
			InitializeComponent();
			mdiParent = m1_;
		}

		//Get Message from Parent Form
		public string MessageFromParent_Lang
		{
			get
			{
				return messageFromParent_Lang;
			}
			set
			{				
				messageFromParent_Lang = value;
			}
		}

		/// <summary>
		/// Pairs a display name with an int. ToString returns the name, so a list control shows the
		/// name and keeps the number.
		/// </summary>
		private class userData
		{
			int _value;
			string _name;

			public int Value
			{
			  get { return _value; }
			  set { _value = value; }
			}

			public string Name
			{
			  get { return _name; }
			  set { _name = value; }
			}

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
			bool _value;
			string _name;

			public bool Value
			{
				get { return _value; }
				set { _value = value; }
			}

			public string Name
			{
				get { return _name; }
				set { _name = value; }
			}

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

		private void ABOUT_VERSION_Load(object sender, EventArgs e)
		{
			try
			{
				current_app_text_box.Text = Scan2EZTwain.Properties.Settings.Default.Prod_Name;

				ocr_count_text_box.Text = Scan2EZTwain.Properties.Settings.Default.OC_Int;
				scan_count_text_box.Text = Scan2EZTwain.Properties.Settings.Default.SC_Int;
				pdf_count_text_box.Text = Scan2EZTwain.Properties.Settings.Default.PC_Int;

				twain_ver_text_box.Text = Scan2EZTwain.Properties.Settings.Default.Twain_Info;
				ocr_ver_text_box.Text = Scan2EZTwain.Properties.Settings.Default.OCR_Info;

				Version thisVersion = new Version(Application.ProductVersion);

				app_version_text_box.Text = thisVersion.Major + "." + thisVersion.Minor + " R:" + thisVersion.Revision + " - B:" + thisVersion.Build;

				// Cleared before the timer starts, so a true value left from earlier does not
				// close the dialog on the first tick.
				ShouldCloseNow = false;
				tmrCheckIfNeedToCloseDialog.Start();
			}
			catch (System.Exception ex)
			{
				// A failure while loading ends the whole application, not only this dialog.
				MessageBox.Show("Click OK to Close the Application\r\n\r\n\r\n" + ex.ToString());
				Application.Exit();
			}
	   }

		public void Main_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		
		private void tmrCheckIfNeedToCloseDialog_Tick(object sender, System.EventArgs e)
		{
			//Check if need to close this dialog 
			//This is a trick because I cannot call dialog.close() from another thread, that why I need to call ShouldCloseNow to do this.
			if (this.ShouldCloseNow)
			{
				this.Close();
			}
		}

		private void label1_Click(object sender, EventArgs e)
		{
		}

		private void btn_Close_Click(object sender, EventArgs e)
		{
			// Only raises the flag; the form closes on the next timer tick.
			ShouldCloseNow = true;
		}

		private void title_text_box_TextChanged(object sender, EventArgs e)
		{

		}

		private void label3_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// components owns the timer and the tooltip, so disposing it also stops the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The timer Interval is never set, so it keeps the Windows Forms default of 100 ms, which
		/// bounds how long a close request waits.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ABOUT_VERSION));
            this.tmrCheckIfNeedToCloseDialog = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_Close = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.current_app_label = new System.Windows.Forms.Label();
            this.app_version_text_box = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.twain_ver_text_box = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ocr_ver_text_box = new System.Windows.Forms.TextBox();
            this.scan_count_text_box = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ocr_count_text_box = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pdf_count_text_box = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.current_app_text_box = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrCheckIfNeedToCloseDialog
            // 
            this.tmrCheckIfNeedToCloseDialog.Tick += new System.EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Yellow;
            this.label1.Location = new System.Drawing.Point(109, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "About My Application";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 47);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btn_Close
            // 
            this.btn_Close.Image = ((System.Drawing.Image)(resources.GetObject("btn_Close.Image")));
            this.btn_Close.Location = new System.Drawing.Point(365, 320);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(86, 38);
            this.btn_Close.TabIndex = 41;
            this.toolTip1.SetToolTip(this.btn_Close, "Save & Exit");
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // current_app_label
            // 
            this.current_app_label.AutoSize = true;
            this.current_app_label.ForeColor = System.Drawing.Color.White;
            this.current_app_label.Location = new System.Drawing.Point(92, 68);
            this.current_app_label.Name = "current_app_label";
            this.current_app_label.Size = new System.Drawing.Size(115, 16);
            this.current_app_label.TabIndex = 43;
            this.current_app_label.Text = "Product Name:";
            // 
            // app_version_text_box
            // 
            this.app_version_text_box.BackColor = System.Drawing.Color.White;
            this.app_version_text_box.Location = new System.Drawing.Point(208, 102);
            this.app_version_text_box.Name = "app_version_text_box";
            this.app_version_text_box.ReadOnly = true;
            this.app_version_text_box.Size = new System.Drawing.Size(171, 23);
            this.app_version_text_box.TabIndex = 44;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(52, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 16);
            this.label2.TabIndex = 45;
            this.label2.Text = "Application Version:";
            // 
            // twain_ver_text_box
            // 
            this.twain_ver_text_box.BackColor = System.Drawing.Color.White;
            this.twain_ver_text_box.Location = new System.Drawing.Point(207, 138);
            this.twain_ver_text_box.Name = "twain_ver_text_box";
            this.twain_ver_text_box.ReadOnly = true;
            this.twain_ver_text_box.Size = new System.Drawing.Size(172, 23);
            this.twain_ver_text_box.TabIndex = 46;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(31, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(173, 16);
            this.label3.TabIndex = 47;
            this.label3.Text = "TWAIN Engine Version:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(48, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 16);
            this.label4.TabIndex = 48;
            this.label4.Text = "OCR Engine Version:";
            // 
            // ocr_ver_text_box
            // 
            this.ocr_ver_text_box.BackColor = System.Drawing.Color.White;
            this.ocr_ver_text_box.Location = new System.Drawing.Point(207, 174);
            this.ocr_ver_text_box.Name = "ocr_ver_text_box";
            this.ocr_ver_text_box.ReadOnly = true;
            this.ocr_ver_text_box.Size = new System.Drawing.Size(172, 23);
            this.ocr_ver_text_box.TabIndex = 49;
            // 
            // scan_count_text_box
            // 
            this.scan_count_text_box.BackColor = System.Drawing.Color.White;
            this.scan_count_text_box.Location = new System.Drawing.Point(206, 212);
            this.scan_count_text_box.Name = "scan_count_text_box";
            this.scan_count_text_box.ReadOnly = true;
            this.scan_count_text_box.Size = new System.Drawing.Size(85, 23);
            this.scan_count_text_box.TabIndex = 50;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(31, 215);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(174, 16);
            this.label5.TabIndex = 51;
            this.label5.Text = "Total Scanned Images:";
            // 
            // ocr_count_text_box
            // 
            this.ocr_count_text_box.BackColor = System.Drawing.Color.White;
            this.ocr_count_text_box.Location = new System.Drawing.Point(206, 250);
            this.ocr_count_text_box.Name = "ocr_count_text_box";
            this.ocr_count_text_box.ReadOnly = true;
            this.ocr_count_text_box.Size = new System.Drawing.Size(85, 23);
            this.ocr_count_text_box.TabIndex = 52;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(73, 252);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 16);
            this.label6.TabIndex = 53;
            this.label6.Text = "Total OCR Pages:";
            // 
            // pdf_count_text_box
            // 
            this.pdf_count_text_box.BackColor = System.Drawing.Color.White;
            this.pdf_count_text_box.Location = new System.Drawing.Point(206, 289);
            this.pdf_count_text_box.Name = "pdf_count_text_box";
            this.pdf_count_text_box.ReadOnly = true;
            this.pdf_count_text_box.Size = new System.Drawing.Size(85, 23);
            this.pdf_count_text_box.TabIndex = 54;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(83, 292);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 16);
            this.label7.TabIndex = 55;
            this.label7.Text = "Total PDF Docs:";
            // 
            // current_app_text_box
            // 
            this.current_app_text_box.BackColor = System.Drawing.Color.Yellow;
            this.current_app_text_box.ForeColor = System.Drawing.Color.Red;
            this.current_app_text_box.Location = new System.Drawing.Point(208, 66);
            this.current_app_text_box.Name = "current_app_text_box";
            this.current_app_text_box.ReadOnly = true;
            this.current_app_text_box.Size = new System.Drawing.Size(171, 23);
            this.current_app_text_box.TabIndex = 42;
            this.current_app_text_box.Text = global::Scan2EZTwain.Properties.Settings.Default.Prod_Name;
            // 
            // ABOUT_VERSION
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.ClientSize = new System.Drawing.Size(457, 363);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.pdf_count_text_box);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ocr_count_text_box);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.scan_count_text_box);
            this.Controls.Add(this.ocr_ver_text_box);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.twain_ver_text_box);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.app_version_text_box);
            this.Controls.Add(this.current_app_label);
            this.Controls.Add(this.current_app_text_box);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "ABOUT_VERSION";
            this.Opacity = 0.9D;
            this.ShowInTaskbar = false;
            this.Text = "Please Wait";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ABOUT_VERSION_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

	}
}
