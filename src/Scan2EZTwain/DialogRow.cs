using System.Drawing;
using System.Windows.Forms;

namespace Scan2EZTwain
{
    /// <summary>
    /// One row of the account and settings dialogs: a caption and its box.
    /// </summary>
    internal static class DialogRow
    {
        public static T Add<T>(Form form, string label, T box, int top) where T : Control
        {
            Label caption = new Label();
            caption.ForeColor = Color.White;
            caption.Bounds = new Rectangle(10, top + 3, 170, 20);
            caption.Text = label;
            caption.TextAlign = ContentAlignment.MiddleRight;
            box.Bounds = new Rectangle(188, top, 250, 23);
            form.Controls.Add(caption);
            form.Controls.Add(box);
            return box;
        }
    }
}
