// Stand-in for the Task Scheduler 2.0 COM class (taskschd.dll), which is Windows only: a plain class the
// service creates. It connects, lists no registered tasks and builds task definitions in memory; registering a
// task fails the way the real call fails when the Task Scheduler service is not running (COMException
// 0x80041315), which BackupService.SetupWatchDog catches and logs.
namespace TaskScheduler
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public class TaskScheduler : ITaskService
    {
        private bool connected;

        public void Connect(object serverName, object user, object domain, object password)
        {
            connected = true;
        }

        public ITaskFolder GetFolder(string Path)
        {
            if (!connected) throw new COMException("The Task Scheduler service is not connected.", unchecked((int)0x80070005));
            return new TaskFolder();
        }

        public ITaskDefinition NewTask(uint flags)
        {
            return new TaskDefinition();
        }

        private class TaskFolder : ITaskFolder
        {
            public IRegisteredTaskCollection GetTasks(int flags)
            {
                return new RegisteredTaskCollection();
            }

            public IRegisteredTask RegisterTaskDefinition(string Path, ITaskDefinition pDefinition, int flags, object UserId, object password, _TASK_LOGON_TYPE LogonType, object sddl)
            {
                throw new COMException("The Task Scheduler service is not running.", unchecked((int)0x80041315));
            }
        }

        private class RegisteredTaskCollection : IRegisteredTaskCollection
        {
            public IEnumerator GetEnumerator()
            {
                return new List<IRegisteredTask>().GetEnumerator();
            }
        }

        private class TaskDefinition : ITaskDefinition, IRegistrationInfo, ITaskSettings, IPrincipal, ITriggerCollection, IActionCollection
        {
            private readonly List<object> triggers = new List<object>();
            private readonly List<object> actions = new List<object>();

            public IRegistrationInfo RegistrationInfo { get { return this; } }
            public ITriggerCollection Triggers { get { return this; } }
            public ITaskSettings Settings { get { return this; } }
            public IPrincipal Principal { get { return this; } }
            public IActionCollection Actions { get { return this; } }

            public string Author { get; set; }
            public string ExecutionTimeLimit { get; set; }
            public _TASK_COMPATIBILITY Compatibility { get; set; }
            public string UserId { get; set; }
            public _TASK_LOGON_TYPE LogonType { get; set; }
            public _TASK_RUNLEVEL RunLevel { get; set; }

            public ITrigger Create(_TASK_TRIGGER_TYPE2 Type)
            {
                if (Type != _TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY) throw new COMException("The trigger type is not available.", unchecked((int)0x80004001));
                DailyTrigger trigger = new DailyTrigger();
                triggers.Add(trigger);
                return trigger;
            }

            public IAction Create(_TASK_ACTION_TYPE Type)
            {
                if (Type != _TASK_ACTION_TYPE.TASK_ACTION_EXEC) throw new COMException("The action type is not available.", unchecked((int)0x80004001));
                ExecAction action = new ExecAction();
                actions.Add(action);
                return action;
            }

            public IEnumerator GetEnumerator()
            {
                return actions.GetEnumerator();
            }
        }

        private class DailyTrigger : IDailyTrigger
        {
            private IRepetitionPattern repetition = new RepetitionPattern();

            public IRepetitionPattern Repetition { get { return repetition; } set { repetition = value; } }
            public string StartBoundary { get; set; }
            public string EndBoundary { get; set; }
            public bool Enabled { get; set; }
            public short DaysInterval { get; set; }
        }

        private class RepetitionPattern : IRepetitionPattern
        {
            public string Interval { get; set; }
            public string Duration { get; set; }
        }

        private class ExecAction : IExecAction
        {
            public string Path { get; set; }
        }
    }
}
