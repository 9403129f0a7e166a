/*
 * Shows a borderless 300 by 90 banner centred on screen and closes it on the first timer tick
 * after the flag is set. The timer does not run until the Load event starts it, and because it
 * belongs to components, Dispose releases it along with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Scan2EZTwain
{
    /// <summary>
    /// "Please Wait" shown while the OCR engine works. Another thread asks it to close through
    /// ShouldCloseNow, which a timer polls on the UI thread.
    /// </summary>
    public class PleaseWaitDlg : Form
    {
        /// <summary>
        /// Volatile, so each tick reads the value the other thread last wrote instead of a cached
        /// one.
        /// </summary>
        public volatile bool ShouldCloseNow = false;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// No Interval is set, so it ticks at the Windows Forms default of 100 ms, which bounds how
        /// long the banner stays up after the flag is set.
        /// </summary>
        private Timer tmrCheckIfNeedToCloseDialog;
        private Label label1;

        public PleaseWaitDlg()
        {
            InitializeComponent();
        }

        private void PleaseWaitDlg_Load(object sender, EventArgs e)
        {
            tmrCheckIfNeedToCloseDialog.Start();
        }

        private void tmrCheckIfNeedToCloseDialog_Tick(object sender, EventArgs e)
        {
            if (ShouldCloseNow)
            {
                Close();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrCheckIfNeedToCloseDialog = new Timer(this.components);
            this.label1 = new Label();
            this.SuspendLayout();
            this.tmrCheckIfNeedToCloseDialog.Tick += new EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Verdana", 15.75F, FontStyle.Bold);
            this.label1.ForeColor = Color.Yellow;
            this.label1.Text = "Please Wait...";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = Color.FromArgb(0, 102, 153);
            this.ClientSize = new Size(300, 90);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PleaseWaitDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please Wait";
            this.Load += new EventHandler(this.PleaseWaitDlg_Load);
            this.ResumeLayout(false);
        }
    }
}
