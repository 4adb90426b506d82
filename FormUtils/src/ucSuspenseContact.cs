using System;
using System.Windows.Forms;

namespace SmsService.FormUtils
{
    public partial class ucSuspenseContact : UserControl
    {
        public delegate void RemoveControlDelegate(Control control);
        public event RemoveControlDelegate RemoveControl;
        public delegate void LoseFocusDelegate(ucSuspenseContact contact);
        public event LoseFocusDelegate LoseFocus;

        string _number;

        public string ContactName { get; private set; }

        /// <summary>
        /// The typed text when the chip is an empty box, otherwise the number it was given.
        /// </summary>
        public string ContactNumber
        {
            get { return txtNumber.ReadOnly ? _number : txtNumber.Text; }
        }

        public ucSuspenseContact(string number) : this("", number)
        {
        }

        /// <summary>
        /// A chosen contact shows its name, or its number when it has no name. With neither the
        /// chip is an empty box to type a number in.
        /// </summary>
        public ucSuspenseContact(string name, string number)
        {
            InitializeComponent();
            ContactName = name;
            _number = number;
            if (name != "" || number != "")
            {
                txtNumber.Text = name != "" ? name : number;
                txtNumber.ReadOnly = true;
            }
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            if (RemoveControl != null)
            {
                RemoveControl(this);
            }
        }

        /// <summary>
        /// A chip already removed from its panel (its remove button) does not report the loss.
        /// </summary>
        private void ucSuspenseContact_Leave(object sender, EventArgs e)
        {
            if (LoseFocus != null && Parent != null)
            {
                LoseFocus(this);
            }
        }
    }
}
