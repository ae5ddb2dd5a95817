// Stand-in for the Task Scheduler 2.0 COM class (taskschd.dll), which is Windows only: a plain class the
// service creates. The Task Scheduler service is not running here, so Connect fails the way the real call
// fails with the service stopped (COMException 0x80041315), which BackupService.SetupWatchDog catches and
// logs; no task is ever registered.
[assembly: System.Runtime.InteropServices.ImportedFromTypeLib("TaskScheduler")]
[assembly: System.Runtime.InteropServices.Guid("E34CB9F1-C7F7-424C-BE29-027DCC09363A")]
namespace TaskScheduler
{
    using System;
    using System.Runtime.InteropServices;

    public class TaskScheduler : ITaskService
    {
        public void Connect(object serverName, object user, object domain, object password)
        {
            throw NotRunning();
        }

        public ITaskFolder GetFolder(string Path)
        {
            throw NotRunning();
        }

        public ITaskDefinition NewTask(uint flags)
        {
            throw NotRunning();
        }

        private static COMException NotRunning()
        {
            return new COMException("The Task Scheduler service is not running.", unchecked((int)0x80041315));
        }
    }
}
