using System.Windows.Forms;

namespace SmsService.FormUtils
{
    public partial class frmUsers : Form
    {
        public frmUsers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When editing, the name is only shown and just the password can be changed.
        /// </summary>
        public frmUsers(bool edit, string user, string password) : this()
        {
            txtUserName.Text = user;
            txtUserName.ReadOnly = edit;
            txtPassword.Text = password;
            if (edit)
            {
                this.Text = "Alterar Senha";
            }
        }

        public string GetUserName()
        {
            return txtUserName.Text;
        }

        public string GetUserPassword()
        {
            return txtPassword.Text;
        }
    }
}
