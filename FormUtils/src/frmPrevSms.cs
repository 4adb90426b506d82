using System.Collections.Generic;
using System.Windows.Forms;
using SmsService.Entities;

namespace SmsService.FormUtils
{
    public partial class frmPrevSms : Form
    {
        /// <summary>
        /// A null list (an imported file) leaves the number list empty; only the text is shown.
        /// </summary>
        public frmPrevSms(List<SmsContact> numbers, string text)
        {
            InitializeComponent();
            if (numbers != null)
            {
                foreach (var contact in numbers)
                {
                    lstNumbers.Items.Add(string.IsNullOrEmpty(contact.Name) ? contact.Number : contact.Name + " - " + contact.Number);
                }
            }
            txtMessage.Text = text;
        }
    }
}
