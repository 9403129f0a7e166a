/*
 * A borderless dialog where the user types a subject and a recipient address, picks files into a
 * list, and sends them through MAPI as a mail popup. Send stays disabled until both text boxes
 * hold text. Closing goes through the volatile ShouldCloseNow flag. The close button, or any code
 * holding the form, sets it, and a timer started on load polls it and closes the form on the UI
 * thread.
 */
namespace Scan2EZTwain
{
    using SendFileTo;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Timer = System.Windows.Forms.Timer;

    public class Email : Form
    {
        private IContainer components;
        private Timer tmrCheckIfNeedToCloseDialog;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button btn_Close;
        /// <summary>
        /// Public and volatile so that code on another thread can request closing. The form reads
        /// it only in the timer tick, which runs on the UI thread.
        /// </summary>
        public volatile bool ShouldCloseNow;
        private ToolTip toolTip1;
        private ListBox att_name_ListBox2;
        private TextBox emailaddr_txt;
        private Button btnSend;
        private Button btnBrowse;
        private TextBox edtSubject;
        Form1 mdiParent;
        string messageFromParent_Lang;
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        /// <summary>
        /// Disposing components also disposes the timer and the tooltip, because both were created
        /// with this container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The form has no border, so btn_Close is its only visible close control. The timer's
        /// interval is never set, so once started it ticks at the Windows Forms default of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(Email));
            this.tmrCheckIfNeedToCloseDialog = new Timer(this.components);
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btn_Close = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.att_name_ListBox2 = new ListBox();
            this.emailaddr_txt = new TextBox();
            this.btnSend = new Button();
            this.edtSubject = new TextBox();
            this.btnBrowse = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // tmrCheckIfNeedToCloseDialog
            this.tmrCheckIfNeedToCloseDialog.Tick += new EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(128, 24);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(233, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Email Attachments";
            this.label1.Click += new EventHandler(this.label1_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = SystemColors.ActiveCaptionText;
            this.label2.Location = new Point(60, 67);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Subject";
            this.label2.Click += new EventHandler(this.label2_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = SystemColors.ActiveCaptionText;
            this.label3.Location = new Point(12, 134);
            this.label3.Name = "label3";
            this.label3.Size = new Size(116, 16);
            this.label3.TabIndex = 22;
            this.label3.Text = "Attachment(s)";
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = SystemColors.ActiveCaptionText;
            this.label4.Location = new Point(17, 100);
            this.label4.Name = "label4";
            this.label4.Size = new Size(111, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "Email Address";
            // btn_Close
            this.btn_Close.Image = ((Image)(resources.GetObject("btn_Close.Image")));
            this.btn_Close.Location = new Point(345, 343);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(86, 38);
            this.btn_Close.TabIndex = 41;
            this.toolTip1.SetToolTip(this.btn_Close, "Exit");
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // att_name_ListBox2
            this.att_name_ListBox2.FormattingEnabled = true;
            this.att_name_ListBox2.HorizontalScrollbar = true;
            this.att_name_ListBox2.ItemHeight = 16;
            this.att_name_ListBox2.Location = new Point(135, 131);
            this.att_name_ListBox2.Name = "att_name_ListBox2";
            this.att_name_ListBox2.Size = new Size(296, 196);
            this.att_name_ListBox2.TabIndex = 46;
            this.toolTip1.SetToolTip(this.att_name_ListBox2, "Here is your list of Email Attachments");
            // emailaddr_txt
            this.emailaddr_txt.Location = new Point(135, 97);
            this.emailaddr_txt.Name = "emailaddr_txt";
            this.emailaddr_txt.Size = new Size(296, 23);
            this.emailaddr_txt.TabIndex = 43;
            this.toolTip1.SetToolTip(this.emailaddr_txt, "Enter Email Address here. Add more than one by seperating by ;");
            this.emailaddr_txt.TextChanged += new EventHandler(this.OnTextChanged);
            // btnSend
            this.btnSend.ForeColor = SystemColors.ActiveCaptionText;
            this.btnSend.Image = ((Image)(resources.GetObject("btnSend.Image")));
            this.btnSend.Location = new Point(43, 244);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(80, 80);
            this.btnSend.TabIndex = 45;
            this.toolTip1.SetToolTip(this.btnSend, "Click Here to Send your Email Message to your default Mail Client");
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // edtSubject
            this.edtSubject.Location = new Point(135, 64);
            this.edtSubject.Name = "edtSubject";
            this.edtSubject.Size = new Size(296, 23);
            this.edtSubject.TabIndex = 42;
            this.toolTip1.SetToolTip(this.edtSubject, "Enter Email Subject");
            this.edtSubject.TextChanged += new EventHandler(this.OnTextChanged);
            // btnBrowse
            this.btnBrowse.Font = new Font("Verdana", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Image = ((Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new Point(43, 158);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(80, 80);
            this.btnBrowse.TabIndex = 44;
            this.btnBrowse.Text = "Add Attachments";
            this.toolTip1.SetToolTip(this.btnBrowse, "Browse add attachments");
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // openFileDialog1
            this.openFileDialog1.Filter = resources.GetString("openFileDialog1.Filter");
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Select Email Attachments";
            // pictureBox1
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(1, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(62, 47);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // Email
            this.AutoScaleDimensions = new SizeF(9F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ClientSize = new Size(457, 393);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.att_name_ListBox2);
            this.Controls.Add(this.emailaddr_txt);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.edtSubject);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MinimizeBox = false;
            this.Name = "Email";
            this.Opacity = 0.82D;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please Wait";
            this.Load += new EventHandler(this.Email_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public Email()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Stores the owning main form; the parameterless constructor leaves it null.
        /// </summary>
        public Email(Form1 m1_)
        {
            this.InitializeComponent();
            this.mdiParent = m1_;
        }
        public string MessageFromParent_Lang
        {
            get
            {
                return this.messageFromParent_Lang;
            }
            set
            {
                this.messageFromParent_Lang = value;
            }
        }
        private void EnableButtons()
        {
            // Send is enabled only when both subject and address are non-empty, and whitespace
            // counts as text: subject "Scan" with an empty address leaves it disabled.
            this.btnSend.Enabled = (this.edtSubject.Text.Length > 0 &&this.emailaddr_txt.Text.Length>0);
        }
        private void OnTextChanged(object sender, EventArgs e)
        {
            this.EnableButtons();
        }
        private void Email_Load(object sender, EventArgs e)
        {
            this.EnableButtons();
            // The flag is cleared before the timer starts, so a leftover true value from an
            // earlier use cannot close the dialog on its first tick.
            this.ShouldCloseNow = false;
            this.tmrCheckIfNeedToCloseDialog.Start();
        }
        public void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void tmrCheckIfNeedToCloseDialog_Tick(object sender, EventArgs e)
        {
            if (this.ShouldCloseNow)
            {
                base.Close();
            }
        }
        private void label1_Click(object sender, EventArgs e)
        {
        }
        private void txtLang_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void label2_Click(object sender, EventArgs e)
        {
        }
        private void btnSend_Click(object sender, EventArgs e)
        {
            MAPI mapi = new MAPI();
            // The whole address box goes in as one recipient string, including any semicolons the
            // user typed.
            mapi.AddRecipientTo(this.emailaddr_txt.Text);
            // A file that fails to attach is reported and skipped, and the remaining files are
            // still attached.
            foreach (string fileName in att_name_ListBox2.Items)
            {
                try
                {
                    mapi.AddAttachment(fileName);
                }
                catch (Exception exception)
                {
                    // The name shown runs from the last backslash on, so "Scans\page1.tif" appears
                    // as "\page1.tif".
                    MessageBox.Show("Cannot attach the selected file: " + fileName.Substring(fileName.LastIndexOf('\\')) + ". You may not have permission to read the file, or it may be corrupt.\n\nReported error: " + exception.Message);
                }
            }
            // The subject comes from the text box, and the body is always empty.
            mapi.SendMailPopup(this.edtSubject.Text, "");
        }
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Only raises the flag; the timer tick does the actual close.
            this.ShouldCloseNow = true;
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The list is cleared before the dialog opens, so each browse replaces the
            // attachments, and cancelling leaves the list empty.
            this.att_name_ListBox2.Items.Clear();
            // Browsing starts in the saved scan folder.
            this.openFileDialog1.InitialDirectory = Properties.Settings.Default.ScanPath;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in openFileDialog1.FileNames)
                {
                    try
                    {
                        this.att_name_ListBox2.Items.Add(fileName);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show("Cannot attach the selected file: " + fileName.Substring(fileName.LastIndexOf('\\')) + ". You may not have permission to read the file, or it may be corrupt.\n\nReported error: " + exception.Message);
                    }
                }
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
