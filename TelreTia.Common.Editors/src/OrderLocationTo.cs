using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The order panel for where the load goes: the "from place" panel on the order's customer location
    /// </summary>
    public class OrderLocationTo : OrderLocationFrom
    {
        public OrderLocationTo()
        {
            Name = "OrderLocationTo";
            Controls.Find("lblProject", true)[0].Text = "To place";
        }

        protected override Client Location
        {
            get { return Order.CustomerLocation; }
            set { Order.CustomerLocation = value; }
        }
    }
}
