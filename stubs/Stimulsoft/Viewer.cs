// Stand-in for the Stimulsoft Reports.Net report viewer control (Stimulsoft.Report.Viewer): a plain panel that
// lists the rendered report (its name, variables and data rows), with the tool bar the callers add buttons to.
using System.Collections.Generic;
using System.Drawing;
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
        private readonly TextBox m_Page = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, BackColor = Color.White, Font = new Font(FontFamily.GenericMonospace, 9) };
        private StiReport m_Report;

        public StiViewerControl()
        {
            Controls.Add(m_Page);
        }

        /// <summary>The report shown; one not yet rendered is rendered first.</summary>
        public StiReport Report
        {
            get { return m_Report; }
            set
            {
                m_Report = value;
                if (m_Report != null && !m_Report.IsRendered)
                    m_Report.Render(false);
                m_Page.Lines = m_Report == null ? new string[0] : m_Report.RenderedLines.ToArray();
            }
        }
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
