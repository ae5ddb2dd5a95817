/*
 * Configures installation of the service as LocalSystem with delayed automatic start. The
 * constructor adds a description and failure actions, subscribes the commit handler that runs sc
 * failureflag, and asks for the service to start after installation.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace BrivoMex
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();

            serviceInstaller1.Description = "BrivoMex and Sync Application";
            serviceInstaller1.FailResetTime = 86400;
            serviceInstaller1.Failures.Add(new FailureAction(RecoverAction.Restart, 60000));
            serviceInstaller1.Failures.Add(new FailureAction(RecoverAction.Restart, 60000));
            serviceInstaller1.Failures.Add(new FailureAction(RecoverAction.None, 2000));
            serviceInstaller1.Committed += ServiceInstaller1_Committed;
            serviceInstaller1.StartOnInstall = true;
        }
    }
}
