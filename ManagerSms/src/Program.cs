using System;
using System.Windows.Forms;
using SmsService.FormUtils;

namespace SmsService.ManagerSms
{
    static class Program
    {
        /// <summary>
        /// Runs the manager's window, or a user's window (with login) when the first argument is
        /// "Client".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmManagerSms(args.Length > 0 && args[0] == "Client" ? FormType.Client : FormType.Manager));
        }
    }
}
