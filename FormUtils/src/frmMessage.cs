using System.Windows.Forms;

namespace SmsService.FormUtils
{
    public partial class frmMessage : Form
    {
        public frmMessage(string sender, string destiny, string text, string date)
        {
            InitializeComponent();
            txtSender.Text = sender;
            txtDestiny.Text = destiny;
            txtMessage.Text = text;
            txtDate.Text = date;
        }
    }
}
