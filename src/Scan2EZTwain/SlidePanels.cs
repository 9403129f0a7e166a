/*
 * Builds each slide-out panel as a single column of controls stacked from top to bottom. Place
 * puts every control 16 pixels in, at 180 by 28, at the running m_next offset, then moves that
 * offset down 34. The PanelSlideForm constructor adds a Close Slider button that calls Slide to
 * send the panel back in. Each subclass then adds its own controls below in order, and each click
 * calls a method on the Form1 that was passed in. The order of the AddButton and Place calls
 * therefore fixes the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Scan2EZTwain
{
    /// <summary>
    /// The Scanner, Image and OCR slide-out panels. Like the Forms panel, their handlers only
    /// forward to the owning Form1.
    /// </summary>
    public class PanelSlideForm : SlideDialog_1.SlideDialog
    {
        protected Form1 m_parent;
        /// <summary>
        /// Top edge of the next control placed; only Place advances it.
        /// </summary>
        private int m_next = 61;

        public PanelSlideForm(Form1 poOwner, float pfStep) : base(poOwner, pfStep)
        {
            m_parent = poOwner;
            BackColor = Color.Black;
            ClientSize = new Size(213, 445);
            // This button is first placed at 61 and then moved to y 3, which leaves m_next at 95.
            // A subclass's first control therefore lands at 95: in ScannerSlideForm, home_folder
            // is at 95, Acquire at 129 and Scanners at 163.
            AddButton("Close Slider", delegate { Slide(); }).Location = new Point(16, 3);
        }

        protected Button AddButton(string text, EventHandler click)
        {
            // White, so the button stands out on the panel's black background.
            Button button = Place(new Button(), text);
            button.BackColor = Color.White;
            button.Click += click;
            return button;
        }

        protected T Place<T>(T control, string text) where T : Control
        {
            // Example: the ninth subclass control in ImageSlideForm, the Fit button, lands at 95 +
            // 8 * 34 = 367 and ends at 395, inside the 445-pixel client height.
            control.Bounds = new Rectangle(16, m_next, 180, 28);
            control.Text = text;
            Controls.Add(control);
            m_next += 34;
            return control;
        }
    }

    public class ScannerSlideForm : PanelSlideForm
    {
        private TextBox home_folder;

        public ScannerSlideForm(Form1 poOwner, float pfStep) : base(poOwner, pfStep)
        {
            Name = "ScannerSlideForm";
            // Takes the next slot in the column with empty text and is read-only, so it only
            // changes through ValueFromParent.
            home_folder = Place(new TextBox(), "");
            home_folder.ReadOnly = true;
            AddButton("Acquire", delegate { m_parent.MyAcquireScan(); });
            AddButton("Scanners", delegate { m_parent.MyEnumDevs(); });
        }

        // The home folder, handed on from Form1's txtPath.
        public string ValueFromParent
        {
            get { return home_folder.Text; }
            set { home_folder.Text = value; }
        }
    }

    public class ImageSlideForm : PanelSlideForm
    {
        public ImageSlideForm(Form1 poOwner, float pfStep) : base(poOwner, pfStep)
        {
            Name = "ImageSlideForm";
            AddSizeMode("Center Image", delegate { m_parent.MySizeModeRadioButtonsR1(); });
            AddSizeMode("Auto Size", delegate { m_parent.MySizeModeRadioButtonsR2(); });
            AddSizeMode("Stretch Image", delegate { m_parent.MySizeModeRadioButtonsR3(); });
            AddSizeMode("Normal", delegate { m_parent.MySizeModeRadioButtonsR4(); });
            AddButton("Left 90°", delegate { m_parent.MyLeft90(); });
            AddButton("Right 90°", delegate { m_parent.MyRight90(); });
            AddButton("Zoom In", delegate { m_parent.MyZoomIn(); });
            AddButton("Zoom Out", delegate { m_parent.MyZoomOut(); });
            AddButton("Fit", delegate { m_parent.MyImageFit(); });
        }

        private void AddSizeMode(string text, Action sizeMode)
        {
            // The four size-mode radio buttons share the panel as their container, so checking one
            // unchecks the one checked before. That raises CheckedChanged on both buttons, which
            // is why the handler tests Checked.
            RadioButton radio = Place(new RadioButton(), text);
            // White text, because the radio button itself is drawn on the black panel.
            radio.ForeColor = Color.White;
            // Only the button that becomes checked changes the size mode.
            radio.CheckedChanged += delegate { if (radio.Checked) sizeMode(); };
        }
    }

    public class OcrSlideForm : PanelSlideForm
    {
        public OcrSlideForm(Form1 poOwner, float pfStep) : base(poOwner, pfStep)
        {
            Name = "OcrSlideForm";
            AddButton("Open File", delegate { m_parent.MyOpenOCRScan(); });
            AddButton("OCR Forms", delegate { m_parent.MyScanMultiDocsOCR(); });
            AddButton("OCR Settings", delegate { m_parent.My_OCR_UI_Settings(); });
        }
    }
}
