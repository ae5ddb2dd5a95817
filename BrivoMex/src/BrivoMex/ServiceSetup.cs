/*
 * Entry point for the backup service. Depending on how it was started, it runs BackupService under
 * the service control manager, installs or uninstalls itself through the installer classes in its
 * own assembly, prints help, or runs the service in the console until a key is pressed. The
 * console run calls the service's protected start and stop methods by reflection, because
 * ServiceBase offers no public way to invoke them.
 */
using TelreTia.Common.Cryptography;
using BrivoMex.Helpers;
using System;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;

namespace BrivoMex
{
    public static class ServiceSetup
    {
        static void Main(string[] args)
        {
            #region Run Interactive
            // From a console the process handles a command-line flag or runs the service in place.
            // Otherwise the service control manager starts it.
            // Mono reports every process as non-interactive and has no service control manager, so on
            // Unix a start from the command line is treated as interactive too.
            if (Environment.UserInteractive || Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Zero arguments start the console run and one argument is read as a flag. Two
                // arguments, or more than three, are rejected, while exactly three fall through to
                // the console run.
                if (args.Length > 3 || args.Length == 2) { Console.WriteLine(StringLibrary.ARGS_INVALID_LENGTH); }
                else if (args.Length == 1)
                {
                    // With exactly one argument, Concat just yields that argument.
                    string argType = string.Concat(args);
                    switch (argType)
                    {
                        case "-h":
                            Console.WriteLine(StringLibrary.CMDLineHelp);
                            break;
                        case "-install":
                            // Runs the installers in the executing assembly against its own file
                            // path; the "/u" variant below uninstalls.
                            ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                            break;
                        case "-uninstall":
                            ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                            break;
                        default:
                            Console.WriteLine(StringLibrary.ARGS_INVALID_FLAG);
                            break;

                    }
                }
                else
                {
                    ServiceBase[] ServicesToRun = new ServiceBase[] { new BackupService() };
                    RunInteractive(ServicesToRun);
                }
            }
            #endregion
            else { ServiceBase[] ServicesToRun = new ServiceBase[] { new BackupService() }; ServiceBase.Run(ServicesToRun); }
        }
        static void RunInteractive(ServiceBase[] servicesToRun)
        {

            Console.WriteLine("Services running in interactive mode.");
            Console.WriteLine();

            // OnStart and OnStop are protected virtual members, so they are looked up on
            // ServiceBase with NonPublic binding, and Invoke dispatches to BackupService's
            // overrides.
            MethodInfo onStartMethod = typeof(ServiceBase).GetMethod("OnStart",
                BindingFlags.Instance | BindingFlags.NonPublic);

            MethodInfo onStopMethod =
            typeof(ServiceBase).GetMethod("OnStop",
                BindingFlags.Instance | BindingFlags.NonPublic);



            foreach (ServiceBase service in servicesToRun)
            {
                Console.Write("Starting {0}...", service.ServiceName);
                // OnStart receives an empty argument array, as a service started without
                // parameters would.
                onStartMethod.Invoke(service, new object[] { new string[] { } });
                Console.Write("Started");
            }

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("Press any key to stop the services and end the process...");
            Console.ReadKey();
            Console.WriteLine();

            // Services are stopped in the same order in which they were started.
            foreach (ServiceBase service in servicesToRun)
            {
                Console.Write("Stopping {0}...", service.ServiceName);
                onStopMethod.Invoke(service, null);
                Console.WriteLine("Stopped");
            }

            Console.WriteLine("All services stopped.");

            // Keep the console alive for a second to allow the user to see the message.
            System.Threading.Thread.Sleep(1000);
        }

    }
}
