using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// The order's media report window: the receipt viewer's media report (line pictures with
    /// their dates and scales) for the order, with the department's media ticket template path
    /// (AppSetting MediaTicketTemplate). The main window finds it by its Name to print it.
    /// </summary>
    public class OrderMediaViewer : OrderReceiptViewer
    {
        private string m_MediaTicketTemplatePath = string.Empty;

        public OrderMediaViewer()
        {
            Name = "OrderMediaViewer";
        }

        public string MediaTicketTemplatePath
        {
            get { return m_MediaTicketTemplatePath; }
            set { m_MediaTicketTemplatePath = value; }
        }
    }
}
