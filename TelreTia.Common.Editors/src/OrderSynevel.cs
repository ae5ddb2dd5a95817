using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The order lines panel of the Synevel layout: the order's lines, weighed in the lines list
    /// it holds.
    /// </summary>
    public class OrderSynevel : UserControl
    {
        private readonly OrderLinesList m_LinesList;

        public OrderSynevel()
        {
            m_LinesList = new OrderLinesList();
            m_LinesList.Dock = DockStyle.Fill;
            Controls.Add(m_LinesList);
        }

        public Order Order
        {
            get { return m_LinesList.Order; }
            set { m_LinesList.Order = value; }
        }

        internal void DisableInputControls(bool disabled)
        {
            m_LinesList.Enabled = !disabled;
        }
    }
}
