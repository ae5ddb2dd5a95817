/*
 * Declares the Task Scheduler action that runs a program, extending the base action interface with
 * the program path.
 */
namespace TaskScheduler
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeIdentifier]
    [Guid("4C3D624D-FD6B-49a3-B9B7-09CB3CD3F047")]
    public interface IExecAction : IAction
    {
        /// <summary>
        /// Path is passed to and from COM as a BSTR on both get and set.
        /// </summary>
        [DispId(10)]
        string Path
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
