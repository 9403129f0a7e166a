/*
 * Load shows each setting's saved display name and the tessdata path read from Form1's txtPathTess
 * control. Save writes every display name and the value looked up for it in the choice tables,
 * pushes the values into Form1's controls found by name, then closes. The same tables fill the
 * drop-downs and map names back to values, so a row added to a table appears in its list and saves
 * its value with no other change. Closing, by Save or Close, goes through a flag that the timer
 * checks on its next tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Scan2EZTwain
{
    /// <summary>
    /// The scan and OCR settings. Each choice shows its display name (the plain setting: Lang,
    /// Deskew, Quality...) and stores its value (the _Int setting and Form1's setting control).
    /// </summary>
    public class OCR_UI_Config : Form
    {
        public volatile bool ShouldCloseNow = false;
        Form1 mdiParent = null;

        private System.ComponentModel.IContainer components;
        private Timer tmrCheckIfNeedToCloseDialog;
        private Label label1;
        private TextBox home_text_box;
        private TextBox tessdata_text_box;
        private ComboBox txtLang;
        private ComboBox deskew;
        private ComboBox quality;
        private ComboBox duplex;
        private ComboBox skippages;
        private ComboBox colour;
        private ComboBox resolution;
        private TextBox imagename;
        private ComboBox feeder;
        private Button btn_Save;
        private Button btn_Close;

        // Display names and the values stored for them
        private static readonly string[,] Languages = { { "UK English", "eng" }, { "German", "deu" }, { "French", "fra" }, { "Spanish", "spa" }, { "Italian", "ita" } };
        private static readonly string[,] Deskews = { { "Auto-ON", "1" }, { "OFF", "0" } };
        private static readonly string[,] Qualities = { { "Best quality", "100" }, { "Good quality [DEFAULT]", "75" }, { "Draft quality", "50" } };
        private static readonly string[,] Duplexes = { { "Double Sided", "true" }, { "Single Sided", "false" } };
        private static readonly string[,] Skips = { { "ON", "1" }, { "OFF", "0" } };
        private static readonly string[,] Colours = { { "Black & White", "0" }, { "Gray Scale", "1" }, { "Colour", "2" } };
        /// <summary>
        /// Shown and stored text are the same here, and Save keeps only the value in Resolution,
        /// with no _Int setting.
        /// </summary>
        private static readonly string[,] Resolutions = { { "150", "150" }, { "200", "200" }, { "300", "300" }, { "600", "600" } };
        private static readonly string[,] Feeders = { { "Auto Document Scanner", "true" }, { "Flatbed", "false" } };

        public OCR_UI_Config(Form1 m1_)
        {
            InitializeComponent();
            mdiParent = m1_;
        }

        private void OCR_UI_Config_Load(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;
            home_text_box.Text = s.ScanPath_Int;
            // Find searches Form1's controls at every depth; [0] needs a control of that name to
            // exist, or Load throws.
            tessdata_text_box.Text = mdiParent.Controls.Find("txtPathTess", true)[0].Text;
            imagename.Text = s.Imagename;
            // The plain setting holds the display name, so each list reselects the item saved last
            // time.
            txtLang.Text = s.Lang;
            deskew.Text = s.Deskew;
            quality.Text = s.Quality;
            duplex.Text = s.Duplex;
            skippages.Text = s.Skippages;
            colour.Text = s.Colour;
            resolution.Text = s.Resolution;
            feeder.Text = s.Feeder;
            ShouldCloseNow = false;
            tmrCheckIfNeedToCloseDialog.Start();
        }

        // The value stored for the display name chosen in box
        private static string ValueOf(ComboBox box, string[,] choices)
        {
            // Exact, case-sensitive match on the shown text, first row wins: "Good quality
            // [DEFAULT]" gives "75".
            for (int i = 0; i < choices.GetLength(0); i++)
                if (choices[i, 0] == box.Text)
                    return choices[i, 1];
            // With no match, such as an empty box, the shown text itself is stored.
            return box.Text;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            Properties.Settings s = Properties.Settings.Default;
            // Both the ScanPath and ScanPath_Int settings take the home folder.
            s.ScanPath = s.ScanPath_Int = home_text_box.Text;
            s.TessdataPath = tessdata_text_box.Text;
            s.Lang = txtLang.Text;
            s.Lang_Int = ValueOf(txtLang, Languages);
            s.Deskew = deskew.Text;
            s.Deskew_Int = ValueOf(deskew, Deskews);
            s.Quality = quality.Text;
            s.Quality_Int = ValueOf(quality, Qualities);
            s.Duplex = duplex.Text;
            s.Duplex_Int = ValueOf(duplex, Duplexes);
            s.Skippages = skippages.Text;
            s.Skippages_Int = ValueOf(skippages, Skips);
            s.Colour = colour.Text;
            s.Colour_Int = ValueOf(colour, Colours);
            s.Resolution = ValueOf(resolution, Resolutions);
            s.Imagename = imagename.Text;
            s.Feeder = feeder.Text;
            s.Feeder_Int = ValueOf(feeder, Feeders);
            s.Save();

            // Name and value pairs; each name must match a control somewhere in Form1, e.g.
            // quality gets "75" for Good quality.
            string[,] controls = { { "txtPath", s.ScanPath_Int }, { "txtPathTess", s.TessdataPath }, { "txtLang", s.Lang_Int }, { "deskew", s.Deskew_Int },
                { "quality", s.Quality_Int }, { "duplex", s.Duplex_Int }, { "skippages", s.Skippages_Int }, { "colour", s.Colour_Int },
                { "resolution", s.Resolution }, { "imagename", s.Imagename }, { "feeder", s.Feeder_Int } };
            for (int i = 0; i < controls.GetLength(0); i++)
                mdiParent.Controls.Find(controls[i, 0], true)[0].Text = controls[i, 1];
            // Closes only after both the settings and Form1's controls are updated.
            ShouldCloseNow = true;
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

        private int m_row = 60;

        /// <summary>
        /// Names the control, places its row at m_row and moves 30 pixels down: the eleven rows run
        /// from 60 to 360, leaving m_row at 390, so the buttons go at 400 and the form is 445 high.
        /// </summary>
        private T AddRow<T>(string label, T box, string name) where T : Control
        {
            box.Name = name;
            DialogRow.Add(this, label, box, m_row);
            m_row += 30;
            return box;
        }

        /// <summary>
        /// Items are the display names in table order; the values stay in the table for ValueOf.
        /// </summary>
        private ComboBox AddChoices(string label, string name, string[,] choices)
        {
            ComboBox box = AddRow(label, new ComboBox(), name);
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int i = 0; i < choices.GetLength(0); i++)
                box.Items.Add(choices[i, 0]);
            return box;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrCheckIfNeedToCloseDialog = new Timer(this.components);
            this.label1 = new Label();
            this.btn_Save = new Button();
            this.btn_Close = new Button();
            this.SuspendLayout();
            this.tmrCheckIfNeedToCloseDialog.Tick += new EventHandler(this.tmrCheckIfNeedToCloseDialog_Tick);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Verdana", 15.75F, FontStyle.Bold);
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(120, 20);
            this.label1.Text = "Scan && OCR Settings";
            this.home_text_box = AddRow("Home Folder:", new TextBox(), "home_text_box");
            this.tessdata_text_box = AddRow("Tessdata Folder:", new TextBox(), "tessdata_text_box");
            this.txtLang = AddChoices("OCR Language:", "txtLang", Languages);
            this.deskew = AddChoices("Deskew:", "deskew", Deskews);
            this.quality = AddChoices("Quality:", "quality", Qualities);
            this.duplex = AddChoices("Duplex:", "duplex", Duplexes);
            this.skippages = AddChoices("Skip Blank Pages:", "skippages", Skips);
            this.colour = AddChoices("Colour:", "colour", Colours);
            this.resolution = AddChoices("Resolution:", "resolution", Resolutions);
            this.imagename = AddRow("Image Name:", new TextBox(), "imagename");
            this.feeder = AddChoices("Feeder:", "feeder", Feeders);
            this.btn_Save.Bounds = new Rectangle(256, m_row + 10, 86, 30);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Text = "Save";
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            this.btn_Close.Bounds = new Rectangle(352, m_row + 10, 86, 30);
            this.btn_Close.Text = "Close";
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            this.BackColor = Color.FromArgb(0, 102, 153);
            this.ClientSize = new Size(457, m_row + 55);
            this.Controls.AddRange(new Control[] { this.label1, this.btn_Save, this.btn_Close });
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "OCR_UI_Config";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Scan & OCR Settings";
            this.Load += new EventHandler(this.OCR_UI_Config_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
