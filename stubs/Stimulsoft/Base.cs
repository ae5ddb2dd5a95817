// Stand-in for Stimulsoft Reports.Net (Stimulsoft.Base, Stimulsoft.Base.Design, Stimulsoft.Controls.Win.DotNetBar):
// only the members the callers use.
using System;
using System.Drawing;

namespace Stimulsoft.Base
{
    public static class StiLicense
    {
        public static string Key { get; set; }
    }
}

namespace Stimulsoft.Base.Design
{
    // The namespace is imported by the callers; nothing from it is used.
    internal static class StiDesignPlaceholder { }
}

namespace Stimulsoft.Report.Dialogs
{
    // The namespace is imported by the callers; nothing from it is used.
    internal static class StiDialogsPlaceholder { }
}

namespace Stimulsoft.Controls.Win.DotNetBar
{
    public enum eButtonColor { Default, OrangeWithBackground, Orange, Blue, BlueWithBackground }

    public enum eItemAlignment { Near, Center, Far }

    /// <summary>A tool bar button of the report viewer.</summary>
    public class ButtonItem
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public Size FixedSize { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public eButtonColor ColorTable { get; set; }
        public event EventHandler Click;
    }
}
