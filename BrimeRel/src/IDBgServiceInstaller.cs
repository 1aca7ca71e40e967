/*
 * Registers the program as a Windows service when an install tool runs it, and starts the service
 * once the install commits. The constructor loads this app's resource set, then reads the service
 * name and display name from it. It builds one process installer that runs under LocalSystem and
 * one service installer that starts automatically. These two replace whatever installers the
 * collection held. A Committed handler then starts the service under the same name that was
 * registered.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;


namespace BrimeRel
{
    [RunInstallerAttribute(true)]
    public class IDBgServiceInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private string SERVICE_NAME = string.Empty;
        private string SERVICE_DISPLAYNAME = string.Empty;
       
        public IDBgServiceInstaller()
        {
            // The resource set for this app must be loaded first, or the two GetResource calls
            // below have nothing to read from.
            IDComponent.AppResource.ResourceDictionary.Resources.LoadResources((int)IDComponent.AppResource.ResourceDictionary.AppName.BRIMEREL);
            SERVICE_NAME = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ServiceName");
            SERVICE_DISPLAYNAME = IDComponent.AppResource.ResourceDictionary.Resources.GetResource("ServiceDisplayName");

            InitializeComponent();

            ServiceProcessInstaller process = new ServiceProcessInstaller();
            ServiceInstaller serviceAdmin = new ServiceInstaller();

            //set the privileges           

            process.Account = ServiceAccount.LocalSystem;
            serviceAdmin.DisplayName = SERVICE_DISPLAYNAME;
            serviceAdmin.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            //must be the same as what was set in Program's constructor
            serviceAdmin.ServiceName = SERVICE_NAME;
            // Clearing first makes the process installer and the service installer the only two
            // entries in the collection.
            this.Installers.Clear();
            this.Installers.Add(process);
            this.Installers.Add(serviceAdmin);

            // Committed fires only after the whole install has been committed, so the service is
            // registered by the time the handler starts it.
            this.Committed += new InstallEventHandler(ServiceInstaller_Committed);
        }

        private void ServiceInstaller_Committed(object sender, InstallEventArgs e)
        {
            // The name here must match the ServiceName given to the service installer, or the
            // controller looks up a service that does not exist.
            ServiceController sc = new ServiceController(SERVICE_NAME);
            sc.Start();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent, so it is disposed only on an
            // explicit dispose and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
