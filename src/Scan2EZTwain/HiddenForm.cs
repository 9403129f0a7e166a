/*
 * Saves the account, password, file pattern, folder scope and event choice to the settings on
 * Start, signs a DocumentsService in with the typed credentials, and swaps the shared watcher for
 * a new one on ScanPath_Int. The watcher raises only one kind of event, Changed or Created, into
 * Upload, which sends the file and adds one to the GC_Int count. The watcher is static, but its
 * handler is bound to the form that last pressed Start, so uploads use that form's service. Close
 * ends the watching; Start leaves it running.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Google.GData.Documents;

namespace Scan2EZTwain
{
    /// <summary>
    /// The Google Docs uploader. Start watches the home folder and uploads each file of the chosen
    /// extension that is created or changed there, counting GC_Int; the form then hides and the
    /// watching goes on until UnRegister.
    /// </summary>
    public class HiddenForm : Form
    {
        /// <summary>
        /// Used as the watcher's SynchronizingObject, so file events are raised on this form's
        /// thread.
        /// </summary>
        Form1 mdiParent = null;
        // One watcher for every uploader form: Start and UnRegister act on the one that runs
        private static FileSystemWatcher m_watcher;
        /// <summary>
        /// Rebuilt on each Start; Upload reads it, so Start must run before any file event arrives.
        /// </summary>
        private DocumentsService m_service;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox user_text_box;
        private TextBox pass_text_box;
        private CheckBox rem_pass_check_box;
        private TextBox ext_text_box;
        private ComboBox dir_combo_box;
        private ComboBox act_combo_box;
        private Button btn_Start;
        private Button btn_Close;

        public HiddenForm(Form1 m1_)
        {
            InitializeComponent();
            mdiParent = m1_;
        }

        private void HiddenForm_Load(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;
            user_text_box.Text = s.G_user;
            pass_text_box.Text = s.G_pass;
            rem_pass_check_box.Checked = s.rem_pass;
            ext_text_box.Text = s.upload_ext;
            dir_combo_box.Text = s.upload_dir;
            act_combo_box.Text = s.watch_act;
        }

        private void btn_Start_Click(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;
            s.G_user = user_text_box.Text;
            s.rem_pass = rem_pass_check_box.Checked;
            // An unchecked box saves an empty password, so the next Load shows the password box
            // blank.
            s.G_pass = s.rem_pass ? pass_text_box.Text : "";
            s.upload_ext = ext_text_box.Text;
            s.upload_dir = dir_combo_box.Text;
            s.watch_act = act_combo_box.Text;
            s.Save();

            m_service = new DocumentsService(s.Prod_Name);
            // Signs in with the typed password, not the saved one, so this works when the password
            // is not remembered.
            m_service.setUserCredentials(user_text_box.Text, pass_text_box.Text);

            // Drops any earlier watcher first, so two watchers never upload the same file.
            UnRegister();
            // The extension text is used as the watcher's file filter as it stands; the
            // constructor throws if the home folder does not exist.
            m_watcher = new FileSystemWatcher(s.ScanPath_Int, s.upload_ext);
            // Any text but that exact item, an empty one included, watches subfolders too.
            m_watcher.IncludeSubdirectories = s.upload_dir != "Top Folder Only";
            // Events run on the parent form's UI thread, so an upload holds that thread until it
            // returns.
            m_watcher.SynchronizingObject = mdiParent;
            // Any text but "Changed Files", an empty one included, uploads on Created.
            if (s.watch_act == "Changed Files")
                m_watcher.Changed += new FileSystemEventHandler(Upload);
            else
                m_watcher.Created += new FileSystemEventHandler(Upload);
            m_watcher.EnableRaisingEvents = true;
            // Ends the dialog hidden, not disposed: the watching goes on
            DialogResult = DialogResult.OK;
        }

        private void Upload(object sender, FileSystemEventArgs e)
        {
            // e.Name is the path under the watched folder, so with subfolders a file sub\a.pdf is
            // titled sub\a.pdf.
            m_service.UploadDocument(e.FullPath, e.Name);
            // GC_Int is kept as text: "41" becomes "42"; the Int16 parse throws past 32767 or on
            // text that is not a number.
            Properties.Settings.Default.GC_Int = Convert.ToString(Convert.ToInt16(Properties.Settings.Default.GC_Int) + 1);
            Properties.Settings.Default.Save();
        }

        // Stops watching the home folder
        public void UnRegister()
        {
            // With no watcher running this does nothing, so it can be called before the first
            // Start.
            if (m_watcher != null)
            {
                m_watcher.EnableRaisingEvents = false;
                m_watcher.Dispose();
                // Cleared so a later Start or UnRegister sees no watcher.
                m_watcher = null;
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            UnRegister();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private int m_row = 60;

        /// <summary>
        /// Places box one row below the last and moves down 30 pixels: the six rows sit at 60 to
        /// 210, leaving m_row at 240, so the buttons go at 250 and the form is 295 high.
        /// </summary>
        private T AddRow<T>(string label, T box) where T : Control
        {
            DialogRow.Add(this, label, box, m_row);
            m_row += 30;
            return box;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.btn_Start = new Button();
            this.btn_Close = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Verdana", 15.75F, FontStyle.Bold);
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(90, 20);
            this.label1.Text = "Google Docs Uploader";
            this.user_text_box = AddRow("Google Account:", new TextBox());
            this.pass_text_box = AddRow("Password:", new TextBox());
            this.pass_text_box.UseSystemPasswordChar = true;
            this.rem_pass_check_box = AddRow("Remember Password:", new CheckBox());
            this.ext_text_box = AddRow("Upload Files:", new TextBox());
            this.dir_combo_box = AddRow("Folders:", new ComboBox());
            this.dir_combo_box.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dir_combo_box.Items.AddRange(new object[] { "Top Folder Only", "Include Subfolders" });
            this.act_combo_box = AddRow("Upload:", new ComboBox());
            this.act_combo_box.DropDownStyle = ComboBoxStyle.DropDownList;
            this.act_combo_box.Items.AddRange(new object[] { "Created Files", "Changed Files" });
            this.btn_Start.Bounds = new Rectangle(256, m_row + 10, 86, 30);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Text = "Start";
            this.btn_Start.Click += new EventHandler(this.btn_Start_Click);
            this.btn_Close.Bounds = new Rectangle(352, m_row + 10, 86, 30);
            this.btn_Close.Text = "Close";
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            this.BackColor = Color.FromArgb(0, 102, 153);
            this.ClientSize = new Size(457, m_row + 55);
            this.Controls.AddRange(new Control[] { this.label1, this.btn_Start, this.btn_Close });
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "HiddenForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Google Docs Uploader";
            this.Load += new EventHandler(this.HiddenForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
