using System;
using System.Collections.Generic;
using System.IO;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Orders files oldest first by their last write time, so interface files are taken in the order they
    /// were written.
    /// </summary>
    public class DateCompareFileInfo : IComparer<FileInfo>
    {
        public int Compare(FileInfo x, FileInfo y)
        {
            return DateTime.Compare(x.LastWriteTime, y.LastWriteTime);
        }
    }
}
