// Stand-in for the Stimulsoft Reports.Net report viewer control (Stimulsoft.Report.Viewer): a plain panel with
// the tool bar the callers add buttons to. With no renderer there are no pages to show.
using System.Collections.Generic;
using System.Windows.Forms;
using Stimulsoft.Controls.Win.DotNetBar;

namespace Stimulsoft.Report.Viewer
{
    public enum StiPageViewMode { Single, Continuous, MultiplePages }

    public class StiToolBar
    {
        public List<ButtonItem> Items { get; } = new List<ButtonItem>();
    }

    public class StiViewerControl : UserControl
    {
        public StiReport Report { get; set; }
        public StiPageViewMode PageViewMode { get; set; }
        public StiToolBar ToolBar { get; } = new StiToolBar();
        public bool ShowPageDesign { get; set; }
        public bool ShowPageNew { get; set; }
        public bool ShowPageDelete { get; set; }
        public bool ShowSendEMail { get; set; }
        public bool ShowSendEMailDocumentFile { get; set; }
        public bool ShowBookmarksPanel { get; set; }
        public bool ShowDotMatrixModeButton { get; set; }
        public bool ShowOpen { get; set; }
        public bool ShowZoom { get; set; }
        public double Zoom { get; private set; } = 1.0;

        public void InvokeZoomPageWidth() { Zoom = 1.0; }
        public void InvokeZoomOnePage() { Zoom = 1.0; }
    }
}
