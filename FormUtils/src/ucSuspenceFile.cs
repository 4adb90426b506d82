/*
 * Displays one file as a removable chip: the label shows only the file name while FileName keeps
 * the full path, and the remove button raises RemoveControl with this control so its owner can
 * take it out.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SmsService.FormUtils
{
    public partial class ucSuspenceFile : UserControl
    {
        public delegate void RemoveControlDelegate(Control control);
        public event RemoveControlDelegate RemoveControl;

        public string FileName { get; private set; }

        public ucSuspenceFile(string fileName)
        {
            InitializeComponent();
            FileName = fileName;
            lblFileName.Text = Path.GetFileName(fileName);
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            if (RemoveControl != null)
            {
                RemoveControl(this);
            }
        }
    }
}
