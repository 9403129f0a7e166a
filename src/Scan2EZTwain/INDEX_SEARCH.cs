/*
 * Walks every .idx file under ScanPath_Int and its subfolders, compares each trimmed line with the
 * trimmed search word ignoring case, and lists the image path beside each index that matches. Each
 * search, with its count found, is then appended to a per-account log. Close does not close at
 * once: it sets a flag that the form's timer checks on its next tick.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Scan2EZTwain
{
    /// <summary>
    /// Searches the index files that Generate Index writes (an image's name plus ".idx", one word a
    /// line) under the home folder, lists the images whose index holds the word, and appends each
    /// search to Logs\Search_Log_[email].log.
    /// </summary>
    public class INDEX_SEARCH : Form
    {
        /// <summary>
        /// Set by Close and read by the timer tick, which does the actual closing.
        /// </summary>
        public volatile bool ShouldCloseNow = false;
        Form1 mdiParent = null;

        private System.ComponentModel.IContainer components;
        private Timer tmrCheckIfNeedToCloseDialog;
        private Label label1;
        private TextBox search_text_box;
        private Button btn_Search;
        private ListBox results_list_box;
        private Button btn_Close;

        public INDEX_SEARCH(Form1 m1_)
        {
            InitializeComponent();
            mdiParent = m1_;
        }

        private void INDEX_SEARCH_Load(object sender, EventArgs e)
        {
            ShouldCloseNow = false;
            tmrCheckIfNeedToCloseDialog.Start();
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            // An empty word matches any blank line in an index.
            string word = search_text_box.Text.Trim();
            string home = Properties.Settings.Default.ScanPath_Int;
            results_list_box.Items.Clear();
            // A missing home folder gives no results, but the search is still logged.
            if (Directory.Exists(home))
            {
                foreach (string index in Directory.GetFiles(home, "*.idx", SearchOption.AllDirectories))
                {
                    foreach (string line in File.ReadAllLines(index))
                    {
                        if (string.Equals(line.Trim(), word, StringComparison.OrdinalIgnoreCase))
                        {
                            // Strips ".idx": C:\Scans\a.tif.idx lists as C:\Scans\a.tif.
                            results_list_box.Items.Add(index.Substring(0, index.Length - ".idx".Length));
                            // One match is enough, so an index naming the word twice lists once.
                            break;
                        }
                    }
                }
            }

            // The account email from safs_config.xml names the log file.
            string mUserid = My_Account.ConfigValue("safs_config.xml", "email");
            // The Logs folder beside the program must exist; AppendAllText creates the file but
            // not the folder.
            File.AppendAllText(Application.StartupPath + @"\Logs\Search_Log_" + mUserid + ".log",
                DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " ==> Search: " + word + " in " + home + ", " + results_list_box.Items.Count + " found\r\n");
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrCheckIfNeedToCloseDialog = new Timer(this.components);
            this.label1 = new Label();
            this.search_text_box = new TextBox();
            this.btn_Search = new Button();
            this.results_list_box = new ListBox();
            this.btn_Close = new Button();
            this.SuspendLayout();
            this.tmrCheckIfNeedToCloseDialog.Tick += new EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Verdana", 15.75F, FontStyle.Bold);
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(150, 24);
            this.label1.Text = "Index Search";
            this.search_text_box.Bounds = new Rectangle(20, 70, 320, 23);
            this.search_text_box.Name = "search_text_box";
            this.btn_Search.Bounds = new Rectangle(350, 68, 86, 27);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Text = "Search";
            this.btn_Search.Click += new EventHandler(this.btn_Search_Click);
            this.results_list_box.Bounds = new Rectangle(20, 105, 416, 200);
            this.results_list_box.HorizontalScrollbar = true;
            this.results_list_box.Name = "results_list_box";
            this.btn_Close.Bounds = new Rectangle(350, 315, 86, 30);
            this.btn_Close.Text = "Close";
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            this.AcceptButton = this.btn_Search;
            this.BackColor = Color.FromArgb(0, 102, 153);
            this.ClientSize = new Size(457, 360);
            this.Controls.AddRange(new Control[] { this.label1, this.search_text_box, this.btn_Search, this.results_list_box, this.btn_Close });
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "INDEX_SEARCH";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Index Search";
            this.Load += new EventHandler(this.INDEX_SEARCH_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
