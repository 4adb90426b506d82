/*
 * Installs the executable as an automatically started Windows service running under the
 * NetworkService account; install tools find this class through its RunInstaller attribute.
 */
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace SmsService.InterfaceService
{
    [RunInstaller(true)]
    public class ServiceInstaller : Installer
    {
        private IContainer components = null;
        private ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller installerService;

        public ServiceInstaller()
        {
            InitializeComponent();
        }

        private void serviceProcessInstaller_AfterInstall
            (object sender, InstallEventArgs e)
        {

        }

        private void installerService_AfterInstall
            (object sender, InstallEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Username and Password stay null because a built-in account needs no credentials. Both
        /// installers are added to Installers, so one install run sets up the process and the
        /// service entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.installerService = new System.ServiceProcess
                .ServiceInstaller();

            // ServiceProcessInstaller
            this.serviceProcessInstaller.Account =
                ServiceAccount.NetworkService;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            this.serviceProcessInstaller.AfterInstall +=
                new InstallEventHandler(
                serviceProcessInstaller_AfterInstall);
            // ServiceInstaller
            this.installerService.Description = "SmsService Service WCF";
            this.installerService.DisplayName = "SmsService Service";
            this.installerService.ServiceName = "InterfaceService";
            this.installerService.StartType = ServiceStartMode.Automatic;
            this.installerService.AfterInstall +=
                new InstallEventHandler(installerService_AfterInstall);
            this.Installers.AddRange(
                new Installer[] {
                    this.serviceProcessInstaller,
                    this.installerService});
        }
    }
}
