/*
 * An interface with four update methods and a ShowMessage event typed by the MessageEventHandler
 * delegate declared beside it. ObjectSelectionTypes chooses between a single object (0) and
 * multiple objects (1).
 */
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public interface IUICustomize
    {
        void UpdateLanguage();
        void UpdateMU();
        void UpdatePrices();
        void UpdateSecurity();
        event MessageEventHandler ShowMessage;
    }
    public delegate void MessageEventHandler(object sender, MessageEventArgs e);
    public enum ObjectSelectionTypes : short
    {
        SingleObject = 0,
        MultipleObjects
    }
}
