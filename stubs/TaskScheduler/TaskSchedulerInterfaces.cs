// Stand-in for the Task Scheduler 2.0 COM interop assembly (taskschd.dll) that BackupService uses: its
// interfaces and enums, with only the members the service calls. BrivoMex embeds copies of four of them
// (src/TaskScheduler, [TypeIdentifier]); this assembly carries the types whole, so those copies are left out
// of BrivoMex's build. The Windows task scheduler is not on this machine; see TaskScheduler.cs.
namespace TaskScheduler
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("2FABA4C7-4DA9-4013-9697-20CC3FD40F85")]
    public interface ITaskService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        ITaskFolder GetFolder([In] [MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        ITaskDefinition NewTask([In] uint flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Connect([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object serverName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object user, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object domain, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object password);
    }

    [ComImport]
    [Guid("8CFAC062-A080-4C15-9A88-AA7C2AF80DFC")]
    public interface ITaskFolder
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        IRegisteredTaskCollection GetTasks([In] int flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        IRegisteredTask RegisterTaskDefinition([In] [MarshalAs(UnmanagedType.BStr)] string Path, [In] [MarshalAs(UnmanagedType.Interface)] ITaskDefinition pDefinition, [In] int flags, [In] [MarshalAs(UnmanagedType.Struct)] object UserId, [In] [MarshalAs(UnmanagedType.Struct)] object password, [In] _TASK_LOGON_TYPE LogonType, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object sddl);
    }

    /// <summary>
    /// Only enumeration is declared here, while the Task Scheduler collection also exposes Count
    /// and an Item indexer.
    /// </summary>
    [ComImport]
    [Guid("86627EB4-42A7-41E4-A4D9-AC33A72F2D52")]
    public interface IRegisteredTaskCollection : IEnumerable
    {
    }

    [ComImport]
    [Guid("9C86F320-DEE3-4DD1-B972-A303F26B061E")]
    public interface IRegisteredTask
    {
        [DispId(1610743808)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [ComImport]
    [Guid("F5BC8FC5-536D-4F77-B852-FBC1356FDEB6")]
    public interface ITaskDefinition
    {
        [DispId(1)]
        IRegistrationInfo RegistrationInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        ITriggerCollection Triggers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        ITaskSettings Settings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12)]
        IPrincipal Principal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(13)]
        IActionCollection Actions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("416D8B73-CB41-4EA1-805C-9BE9A5AC4A74")]
    public interface IRegistrationInfo
    {
        [DispId(2)]
        string Author
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport]
    [Guid("8FD4711D-2D02-4C8C-87E3-EFF699DE127E")]
    public interface ITaskSettings
    {
        [DispId(10)]
        string ExecutionTimeLimit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(17)]
        _TASK_COMPATIBILITY Compatibility
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    [ComImport]
    [Guid("85DF5081-1B24-4F32-878A-D9D14DF4CB77")]
    public interface ITriggerCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        ITrigger Create([In] _TASK_TRIGGER_TYPE2 Type);
    }

    [ComImport]
    [Guid("09941815-EA89-4B5B-89E0-2A773801FAC3")]
    public interface ITrigger
    {
    }

    [ComImport]
    [Guid("7FB9ACF1-26BE-400E-85B5-294B9C75DFD6")]
    public interface IRepetitionPattern
    {
        [DispId(1)]
        string Interval
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string Duration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport]
    [Guid("BAE54997-48B1-4CBE-9965-D6BE263EBEA4")]
    public interface IAction
    {
    }

    [ComImport]
    [Guid("02820E19-7B98-4ed2-B2E8-FDCCCEFF619B")]
    public interface IActionCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        IAction Create([In] _TASK_ACTION_TYPE Type);
    }

    [ComImport]
    [Guid("4C3D624D-FD6B-49a3-B9B7-09CB3CD3F047")]
    public interface IExecAction : IAction
    {
        [DispId(10)]
        string Path
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport]
    [Guid("126C5CD8-B288-41d5-8DBF-E491446ADC5C")]
    public interface IDailyTrigger : ITrigger
    {
        [DispId(3)]
        IRepetitionPattern Repetition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(5)]
        string StartBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string EndBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(7)]
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(25)]
        short DaysInterval
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    [ComImport]
    [Guid("D98D51E5-C9B4-496a-A9C1-18980261CF0F")]
    public interface IPrincipal
    {
        [DispId(3)]
        string UserId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(4)]
        _TASK_LOGON_TYPE LogonType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(6)]
        _TASK_RUNLEVEL RunLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    public enum _TASK_ACTION_TYPE
    {
        TASK_ACTION_EXEC = 0,
        TASK_ACTION_COM_HANDLER = 5,
        TASK_ACTION_SEND_EMAIL = 6,
        TASK_ACTION_SHOW_MESSAGE = 7
    }

    public enum _TASK_COMPATIBILITY
    {
        TASK_COMPATIBILITY_AT = 0,
        TASK_COMPATIBILITY_V1 = 1,
        TASK_COMPATIBILITY_V2 = 2,
        TASK_COMPATIBILITY_V2_1 = 3
    }

    public enum _TASK_CREATION
    {
        TASK_VALIDATE_ONLY = 1,
        TASK_CREATE = 2,
        TASK_UPDATE = 4,
        TASK_CREATE_OR_UPDATE = 6,
        TASK_DISABLE = 8,
        TASK_DONT_ADD_PRINCIPAL_ACE = 16,
        TASK_IGNORE_REGISTRATION_TRIGGERS = 32
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_NONE = 0,
        TASK_LOGON_PASSWORD = 1,
        TASK_LOGON_S4U = 2,
        TASK_LOGON_INTERACTIVE_TOKEN = 3,
        TASK_LOGON_GROUP = 4,
        TASK_LOGON_SERVICE_ACCOUNT = 5,
        TASK_LOGON_INTERACTIVE_TOKEN_OR_PASSWORD = 6
    }

    public enum _TASK_RUNLEVEL
    {
        TASK_RUNLEVEL_LUA = 0,
        TASK_RUNLEVEL_HIGHEST = 1
    }

    /// <summary>
    /// TASK_TRIGGER_CUSTOM_TRIGGER_01 (12), which the Task Scheduler defines, is not declared in
    /// this stub.
    /// </summary>
    public enum _TASK_TRIGGER_TYPE2
    {
        TASK_TRIGGER_EVENT = 0,
        TASK_TRIGGER_TIME = 1,
        TASK_TRIGGER_DAILY = 2,
        TASK_TRIGGER_WEEKLY = 3,
        TASK_TRIGGER_MONTHLY = 4,
        TASK_TRIGGER_MONTHLYDOW = 5,
        TASK_TRIGGER_IDLE = 6,
        TASK_TRIGGER_REGISTRATION = 7,
        TASK_TRIGGER_BOOT = 8,
        TASK_TRIGGER_LOGON = 9,
        TASK_TRIGGER_SESSION_STATE_CHANGE = 11
    }
}
