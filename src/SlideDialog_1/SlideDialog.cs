/*
 * Animates a borderless panel out from one side of its owner and back. Slide flips the target
 * state and starts a 10 ms timer. Each tick moves the shown extent toward the full width (or the
 * full height for BOTTOM), repositions the panel through Place, and stops at either end. Once
 * fully in, the panel is hidden and its saved size restored. The full size is captured only when
 * the panel starts out while hidden, so Size must be set before that Slide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SlideDialog_1
{
    /// <summary>
    /// A borderless form owned by another that slides out from one side of its owner in steps,
    /// and back in on the next call to Slide.
    /// </summary>
    public class SlideDialog : Form
    {
        public enum SLIDE_DIRECTION { LEFT, RIGHT, BOTTOM, LEFT_BOTTOM, RIGHT_BOTTOM }

        private Form m_owner;
        private float m_step;
        private float m_shown;
        private bool m_out;
        private Size m_full;
        private Timer m_timer = new Timer();

        public SLIDE_DIRECTION SlideDirection { get; set; }

        public SlideDialog(Form poOwner, float pfStep)
        {
            m_owner = poOwner;
            m_step = pfStep;
            Owner = poOwner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            m_timer.Interval = 10;
            m_timer.Tick += new EventHandler(OnTick);
        }

        public void Slide()
        {
            m_out = !m_out;
            if (m_out && !Visible)
            {
                m_full = Size;
                m_shown = 0;
                // Cleared so that Bounds can shrink the panel down to zero width or height.
                MinimumSize = Size.Empty;
                Place();
                Show();
            }
            // Calling Slide mid-animation only flips m_out; the panel is still visible, so it
            // reverses from its current extent without recapturing m_full.
            m_timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            float full = Horizontal ? m_full.Width : m_full.Height;
            // Each tick moves m_step twentieths of the full extent, clamped to the range 0 to
            // full. Example: with a step of 1 and a width of 213, each tick adds 10.65, so the
            // panel is fully out after 20 ticks.
            m_shown = Math.Max(0, Math.Min(full, m_shown + (m_out ? m_step : -m_step) * full / 20));
            Place();
            if (m_out && m_shown >= full || !m_out && m_shown <= 0)
            {
                m_timer.Stop();
                if (!m_out)
                {
                    Hide();
                    // Place shrank Size while sliding, so the full size is restored here for the
                    // next slide out.
                    Size = m_full;
                }
            }
        }

        private bool Horizontal { get { return SlideDirection != SLIDE_DIRECTION.BOTTOM; } }

        // Lays the visible part of the panel against the chosen side of the owner.
        private void Place()
        {
            int shown = (int)m_shown;
            Rectangle o = m_owner.Bounds;
            // The bottom variants align the panel's bottom edge with the owner's; the others align
            // their tops.
            int top = SlideDirection == SLIDE_DIRECTION.LEFT_BOTTOM || SlideDirection == SLIDE_DIRECTION.RIGHT_BOTTOM ? o.Bottom - m_full.Height : o.Top;
            switch (SlideDirection)
            {
                case SLIDE_DIRECTION.LEFT:
                case SLIDE_DIRECTION.LEFT_BOTTOM:
                    Bounds = new Rectangle(o.Left - shown, top, shown, m_full.Height);
                    break;
                case SLIDE_DIRECTION.RIGHT:
                case SLIDE_DIRECTION.RIGHT_BOTTOM:
                    Bounds = new Rectangle(o.Right, top, shown, m_full.Height);
                    break;
                default:
                    // BOTTOM centres the panel under the owner and grows it downward; the owner's
                    // bounds are reread on every tick.
                    Bounds = new Rectangle(o.Left + (o.Width - m_full.Width) / 2, o.Bottom, m_full.Width, shown);
                    break;
            }
        }
    }
}
