using System.Windows.Forms;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// ListView that paints through a double buffer, so the session and detail lists do not flicker
    /// while they are refreshed during a synchronization.
    /// </summary>
    public class ListViewDoubleBuffered : ListView
    {
        public ListViewDoubleBuffered()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }
    }
}
