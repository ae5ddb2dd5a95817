/*
 * Exposes the Task Scheduler's COM action collection to .NET as an enumerable interface.
 */
namespace TaskScheduler
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("02820E19-7B98-4ed2-B2E8-FDCCCEFF619B"),
     DefaultMember("Item")]
    [ComImport]
    [TypeIdentifier]
    public interface IActionCollection : IEnumerable
    {
        /// <summary>
        /// The returned IAction can be cast to the interface matching the requested type, such as
        /// IExecAction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        IAction Create([In] _TASK_ACTION_TYPE Type);
    }
}
