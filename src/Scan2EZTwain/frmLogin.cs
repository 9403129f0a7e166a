using System.Windows.Forms;

namespace Scan2EZTwain
{
    /// <summary>
    /// The login form. Signing in happens before the program starts (the vendor's sign-in, see
    /// README); the program only constructs this form before it restarts.
    /// </summary>
    public class frmLogin : Form
    {
        public frmLogin()
        {
            Name = "frmLogin";
            Text = "Login";
        }
    }
}
