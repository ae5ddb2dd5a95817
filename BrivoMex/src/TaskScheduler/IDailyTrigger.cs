/*
 * Maps the Task Scheduler's daily trigger COM interface so .NET code can set when a task starts,
 * stops and repeats. Each property is reached through the COM object, and its DispId ties it to
 * the matching dispatch member.
 */
namespace TaskScheduler
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier together with the Guid lets this local declaration count as the same type as
    /// other declarations of the interface carrying that Guid.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("126C5CD8-B288-41d5-8DBF-E491446ADC5C")]
    public interface IDailyTrigger : ITrigger
    {
        [DispId(3)]
        IRepetitionPattern Repetition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// StartBoundary and EndBoundary are strings marshaled as BSTR, which Task Scheduler reads
        /// as date-time text.
        /// </summary>
        [DispId(5)]
        string StartBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string EndBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(7)]
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// DaysInterval is a 16-bit short, so values above 32767 can't be represented; a value of
        /// one means every day.
        /// </summary>
        [DispId(25)]
        short DaysInterval
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In]
            set;
        }
    }
}
