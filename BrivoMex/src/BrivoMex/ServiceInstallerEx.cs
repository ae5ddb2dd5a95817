/*
 * Extends the service installer so that, after the install commits, the service's recovery actions
 * and failure-count reset period are written through the Win32 service control manager, and the
 * service can then be started. Entries in Failures are copied into an unmanaged SC_ACTION array,
 * referenced by SERVICE_FAILURE_ACTIONS and passed to ChangeServiceConfig2W. Every Win32 failure
 * surfaces as a Win32Exception carrying the last error code, and handles and memory are released
 * in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace BrivoMex
{
    /// <summary>
    /// Service installer that also sets the service's recovery options (the actions taken on the first,
    /// second and later failures and the time after which the failure count resets) once the install is
    /// committed.
    /// </summary>
    public class ServiceInstallerEx : ServiceInstaller
    {
        /// <summary>
        /// Win32 access rights and info level, passed to the native calls unchanged.
        /// </summary>
        private const int SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const int SERVICE_ALL_ACCESS = 0xF01FF;
        private const int SERVICE_CONFIG_FAILURE_ACTIONS = 2;

        /// <summary>
        /// The property returns this same list, so callers add actions to it directly; its order is
        /// the order the service manager applies them.
        /// </summary>
        private readonly List<FailureAction> failures = new List<FailureAction>();

        /// <summary>Seconds without a failure after which the failure count goes back to zero.</summary>
        public int FailResetTime { get; set; }

        /// <summary>Actions for the first, second and later failures, in that order.</summary>
        public List<FailureAction> Failures
        {
            get { return failures; }
        }

        /// <summary>Starts the service once the install is committed.</summary>
        public bool StartOnInstall { get; set; }

        /// <summary>
        /// The base commit runs first so the service is registered before its configuration is
        /// changed or it is started.
        /// </summary>
        protected override void OnCommitted(IDictionary savedState)
        {
            base.OnCommitted(savedState);
            // With an empty list the recovery settings are left untouched.
            if (failures.Count > 0) SetFailureActions();
            if (StartOnInstall)
            {
                using (ServiceController controller = new ServiceController(ServiceName))
                    controller.Start();
            }
        }

        /// <summary>
        /// Opens the service control manager, then the service, then builds the action array and
        /// applies it. Each open is checked and throws with the last Win32 error.
        /// </summary>
        private void SetFailureActions()
        {
            IntPtr scManager = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scManager == IntPtr.Zero) throw new Win32Exception(Marshal.GetLastWin32Error());
            IntPtr service = IntPtr.Zero;
            IntPtr actions = IntPtr.Zero;
            try
            {
                service = OpenService(scManager, ServiceName, SERVICE_ALL_ACCESS);
                if (service == IntPtr.Zero) throw new Win32Exception(Marshal.GetLastWin32Error());

                int actionSize = Marshal.SizeOf(typeof(SC_ACTION));
                // One contiguous block holds all actions. SC_ACTION is two ints, 8 bytes, so three
                // failures take 24 bytes.
                actions = Marshal.AllocHGlobal(actionSize * failures.Count);
                for (int i = 0; i < failures.Count; i++)
                {
                    SC_ACTION action = new SC_ACTION { Type = (int)failures[i].Type, Delay = failures[i].Delay };
                    // The i-th action is written at offset i * actionSize, for example 16 for i =
                    // 2. false is passed because the memory is freshly allocated and holds no
                    // earlier structure to release.
                    Marshal.StructureToPtr(action, (IntPtr)(actions.ToInt64() + i * actionSize), false);
                }

                // Null reboot message and command leave those parts empty, while the reset period
                // and action array are set.
                SERVICE_FAILURE_ACTIONS failureActions = new SERVICE_FAILURE_ACTIONS
                {
                    dwResetPeriod = FailResetTime,
                    lpRebootMsg = null,
                    lpCommand = null,
                    cActions = failures.Count,
                    lpsaActions = actions
                };
                if (!ChangeServiceConfig2(service, SERVICE_CONFIG_FAILURE_ACTIONS, ref failureActions))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            finally
            {
                // Memory and both handles are released even when a step above throws; the manager
                // handle is always open by this point.
                if (actions != IntPtr.Zero) Marshal.FreeHGlobal(actions);
                if (service != IntPtr.Zero) CloseServiceHandle(service);
                CloseServiceHandle(scManager);
            }
        }

        /// <summary>
        /// Sequential layout gives the native two-int SC_ACTION shape: action type, then delay.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SC_ACTION
        {
            public int Type;
            public int Delay;
        }

        /// <summary>
        /// Unicode string marshalling matches the wide-character ChangeServiceConfig2W entry point.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SERVICE_FAILURE_ACTIONS
        {
            public int dwResetPeriod;
            public string lpRebootMsg;
            public string lpCommand;
            public int cActions;
            public IntPtr lpsaActions;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, int access);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenService(IntPtr scManager, string serviceName, int access);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "ChangeServiceConfig2W")]
        private static extern bool ChangeServiceConfig2(IntPtr service, int infoLevel, ref SERVICE_FAILURE_ACTIONS info);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);
    }
}
