// Stand-in for the embedded Word document control: a plain control (Word is not rebuilt).
namespace WinWordControl
{
    public class WinWordControl : System.Windows.Forms.UserControl { }
}
