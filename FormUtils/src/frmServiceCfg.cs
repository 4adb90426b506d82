/*
 * Shows the service host and port read from the XML config and writes them back when saved. In
 * manager mode the host is fixed to localhost and its box is disabled, so only the port is edited.
 * A key handler rejects any key that is neither a digit nor a control key.
 */
using System;
using System.Windows.Forms;
using SmsService.Utils;

namespace SmsService.FormUtils
{
    public partial class frmServiceCfg : Form
    {
        /// <summary>
        /// The manager always talks to localhost, so only its port can be changed.
        /// </summary>
        public frmServiceCfg(bool manager)
        {
            InitializeComponent();
            var xmlcfg = new XMLConfig("");
            txtServiceHost.Text = manager ? "localhost" : xmlcfg.GetField("Host", "localhost");
            txtServiceHost.Enabled = !manager;
            // 5060 is used when no port is stored.
            txtServicePort.Text = xmlcfg.GetField("Port", "5060");
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // An empty field shows a message and leaves the form open; nothing is written.
            if (string.IsNullOrEmpty(txtServiceHost.Text) || string.IsNullOrEmpty(txtServicePort.Text))
            {
                MessageBox.Show("As configurações atuais são inválidas");
                return;
            }

            var xmlcfg = new XMLConfig("");
            xmlcfg.SetField("Host", txtServiceHost.Text);
            xmlcfg.SetField("Port", txtServicePort.Text);
            DialogResult = DialogResult.OK;
        }

        private void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
