/*
 * Describes under which account and with what privileges a scheduled task runs, as a COM interface
 * whose properties are read and written through the Task Scheduler object.
 */
namespace TaskScheduler
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeIdentifier]
    [Guid("D98D51E5-C9B4-496a-A9C1-18980261CF0F")]
    public interface IPrincipal
    {
        /// <summary>
        /// UserId is a BSTR string naming the account the task runs as.
        /// </summary>
        [DispId(3)]
        string UserId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// LogonType and RunLevel are plain enums with no MarshalAs, so their values cross to COM
        /// as integers.
        /// </summary>
        [DispId(4)]
        _TASK_LOGON_TYPE LogonType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(6)]
        _TASK_RUNLEVEL RunLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
    }
}
