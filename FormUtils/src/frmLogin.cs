using System;
using System.Windows.Forms;
using SmsService.ContractsWCF;

namespace SmsService.FormUtils
{
    public partial class frmLogin : Form
    {
        IServiceSMS _sms;

        public frmLogin(IServiceSMS sms)
        {
            InitializeComponent();
            _sms = sms;
        }

        public string GetUserName()
        {
            return txtUser.Text;
        }

        public string GetPassword()
        {
            return txtPassword.Text;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // A refused login keeps the dialog open for another try.
            if (_sms.ValidadeUser(txtUser.Text.Trim(), txtPassword.Text.Trim()))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Usuário ou senha inválidos.");
            }
        }
    }
}
