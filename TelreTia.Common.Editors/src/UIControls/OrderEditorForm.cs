using System.Windows.Forms;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// The document window an order (or order line) editor is docked in. Language, units,
    /// prices and security are passed on to the editor controls it holds.
    /// </summary>
    public class OrderEditorForm : Content, IUICustomize
    {
        public event MessageEventHandler ShowMessage;

        public OrderEditorForm()
        {
            ShowHint = DockState.Document;
            AllowedStates = ContentStates.Document;
        }

        public void UpdateLanguage()
        {
            foreach (Control c in Controls)
                if (c is IUICustomize)
                    ((IUICustomize)c).UpdateLanguage();
        }

        public void UpdateMU()
        {
            foreach (Control c in Controls)
                if (c is IUICustomize)
                    ((IUICustomize)c).UpdateMU();
        }

        public void UpdatePrices()
        {
            foreach (Control c in Controls)
                if (c is IUICustomize)
                    ((IUICustomize)c).UpdatePrices();
        }

        public void UpdateSecurity()
        {
            foreach (Control c in Controls)
                if (c is IUICustomize)
                    ((IUICustomize)c).UpdateSecurity();
        }
    }
}
