/*
 * Modal password prompt; OK or Cancel closes it, and InputPassword returns the typed text.
 */
using System.Windows.Forms;

namespace GalteZa
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        // Contraseña escrita por el usuario
        public string InputPassword => txtPassword.Text;
    }
}
