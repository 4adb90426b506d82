using System.Windows.Forms;

namespace SmsService.FormUtils
{
    public partial class frmAddContact : Form
    {
        public frmAddContact()
        {
            InitializeComponent();
        }

        public void ConfigAsEdit(string name, string number)
        {
            this.Text = "Editar Contato";
            txtName.Text = name;
            txtNumber.Text = number;
        }

        public string GetContactName()
        {
            return txtName.Text;
        }

        public string GetContactNumber()
        {
            return txtNumber.Text;
        }
    }
}
