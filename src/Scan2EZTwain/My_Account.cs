/*
 * Fills four read-only boxes on Load from two XML files beside the program, reading each value
 * afresh every time the form opens; nothing is written back. ConfigValue is shared: the index
 * search reads the account email with it to name its log. Close sets a flag that the timer acts on
 * at its next tick.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Scan2EZTwain
{
    /// <summary>
    /// The signed-in account, read-only: the email of safs_config.xml, and the paid orders and
    /// Google uploads used and allowed of web_safs_config.xml.
    /// </summary>
    public class My_Account : Form
    {
        public volatile bool ShouldCloseNow = false;
        Form1 mdiParent = null;

        private System.ComponentModel.IContainer components;
        private Timer tmrCheckIfNeedToCloseDialog;
        private Label label1;
        private Button btn_Close;
        private TextBox email_text_box;
        private TextBox orders_text_box;
        private TextBox uploads_text_box;
        private TextBox trial_text_box;

        public My_Account(Form1 m1_)
        {
            InitializeComponent();
            mdiParent = m1_;
        }

        // The text of node under the first child of config in the file beside the program
        internal static string ConfigValue(string file, string node)
        {
            // FileShare.ReadWrite lets the read go ahead while another process has the file open
            // for writing.
            using (FileStream fs = new FileStream(Application.StartupPath + @"\" + file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fs);
                // Reads <config><x><email>a</email></x></config> as "a"; a missing config element
                // or node throws instead of returning empty.
                return xmlDoc.GetElementsByTagName("config")[0].FirstChild.SelectSingleNode(node).InnerText;
            }
        }

        private void My_Account_Load(object sender, EventArgs e)
        {
            // Any missing file or node throws here, out of the Load handler.
            email_text_box.Text = ConfigValue("safs_config.xml", "email");
            orders_text_box.Text = ConfigValue("web_safs_config.xml", "noOrders");
            uploads_text_box.Text = ConfigValue("web_safs_config.xml", "GC_Web");
            trial_text_box.Text = ConfigValue("web_safs_config.xml", "trial_gc");
            ShouldCloseNow = false;
            tmrCheckIfNeedToCloseDialog.Start();
        }

        private void tmrCheckIfNeedToCloseDialog_Tick(object sender, EventArgs e)
        {
            if (ShouldCloseNow)
            {
                Close();
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            ShouldCloseNow = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private TextBox AddRow(string label, int top)
        {
            // Rows go at the given top rather than stacking, and are read-only so the values can
            // only be viewed.
            TextBox box = DialogRow.Add(this, label, new TextBox(), top);
            box.ReadOnly = true;
            return box;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrCheckIfNeedToCloseDialog = new Timer(this.components);
            this.label1 = new Label();
            this.btn_Close = new Button();
            this.SuspendLayout();
            this.tmrCheckIfNeedToCloseDialog.Tick += new EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Verdana", 15.75F, FontStyle.Bold);
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(150, 24);
            this.label1.Text = "My Account";
            this.email_text_box = AddRow("Email:", 70);
            this.orders_text_box = AddRow("Paid Orders:", 105);
            this.uploads_text_box = AddRow("Google Uploads Used:", 140);
            this.trial_text_box = AddRow("Google Uploads Allowed:", 175);
            this.btn_Close.Bounds = new Rectangle(342, 220, 86, 30);
            this.btn_Close.Text = "Close";
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            this.BackColor = Color.FromArgb(0, 102, 153);
            this.ClientSize = new Size(457, 265);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Close);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "My_Account";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "My Account";
            this.Load += new EventHandler(this.My_Account_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
