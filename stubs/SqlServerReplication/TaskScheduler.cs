// Stand-in for the Syncronization.TaskScheduler library (a wrapper of the Windows Task Scheduler).
// There is no Windows Task Scheduler here: no task exists, and a task cannot be saved.
using System;
using System.Collections.Generic;

namespace Syncronization.TaskScheduler
{
    public enum TaskStatus { Ready, Running, Disabled, NotScheduled, NeverRun, Terminated }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 0x1, Monday = 0x2, Tuesday = 0x4, Wednesday = 0x8, Thursday = 0x10, Friday = 0x20, Saturday = 0x40
    }

    public abstract class Trigger
    {
        public int IntervalMinutes { get; set; }
    }

    public abstract class StartableTrigger : Trigger
    {
        public short StartHour { get; set; }
        public short StartMinute { get; set; }
    }

    public class WeeklyTrigger : StartableTrigger
    {
        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek)
        {
            StartHour = hour;
            StartMinute = minutes;
            WeekDays = daysOfTheWeek;
        }

        public DaysOfTheWeek WeekDays { get; set; }
    }

    public class Task
    {
        private readonly List<Trigger> m_Triggers = new List<Trigger>();

        public List<Trigger> Triggers { get { return m_Triggers; } }
        public DateTime NextRunTime { get; set; }
        public TaskStatus Status { get; set; }
        public string ApplicationName { get; set; }
        public string Parameters { get; set; }

        public void Save()
        {
            // Save always throws in this stub, so no trigger or setting added to a Task is ever
            // kept, whereas the library writes the task to the Windows Task Scheduler.
            throw new InvalidOperationException("The Windows Task Scheduler is not available on this machine.");
        }

        public void Close() { }
    }

    public class ScheduledTasks
    {
        /// <summary>Returns null: no scheduled task exists here.</summary>
        public Task OpenTask(string name)
        {
            return null;
        }

        public Task CreateTask(string name)
        {
            throw new InvalidOperationException("The Windows Task Scheduler is not available on this machine.");
        }
    }
}
