/*
 * Shows and edits one client-valued location of an order: a quick selector limited to client-group
 * clients of the order's company, plus a read-only box showing the chosen client's name. Setting
 * Order wires the selector and fills both controls. Picking a client writes it into the order,
 * refreshes the display and raises ObjectChanged. Order must be set before any selection, since
 * Location reads through m_Order.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public partial class OrderLocationFrom : UserControl, IUICustomize
    {
        private Order m_Order = null;
        private OrderExtraInfo m_OrderExtraInfo = null;

        public OrderLocationFrom()
        {
            InitializeComponent();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                 
                // Unhooking first keeps the handler from being attached twice when Order is set
                // again, and keeps ObjectToControl's write to SelectedObject from firing
                // ProjectChanged.
                fromLocationQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);
                fromLocationQuickSelector.Criteria = "ClientGroupFlag = 1";
                // The value must be non-null, because its Department.Company is read here.
                fromLocationQuickSelector.ParentObject = m_Order.Department.Company;

                ObjectToControl();
                fromLocationQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);
            }
        }

        /// <summary>
        /// Gets/sets the order's location this panel edits: where the load comes from
        /// </summary>
        protected virtual Client Location
        {
            get { return m_Order.SupplierLocation; }
            set { m_Order.SupplierLocation = value; }
        }

        private void ObjectToControl()
        {
            fromLocationQuickSelector.SelectedObject = Location;
            // With no location the name box is cleared to an empty string.
            txtProjectName.Text = Location != null ? Location.Name : string.Empty;
        }

        private void ControlToObject()
        {
        }

        private void txtProjectOrderTxt_TextChanged(object sender, EventArgs e)
        {
            ControlToObject();
            if (ObjectChanged != null) ObjectChanged(this, null);
        }

        private void ProjectChanged(object sender, EventArgs e)
        {
            // Unhooked while writing back, so ObjectToControl's reassignment of SelectedObject
            // does not re-enter this handler.
            fromLocationQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);
            
            Location = (Client)fromLocationQuickSelector.SelectedObject;
            
            ObjectToControl();
            if (ObjectChanged != null) ObjectChanged(this, null);
           
            fromLocationQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);
            
        }
        #region - IUICustomize members -
        public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;
        public event EventHandler ObjectChanged;

        public void UpdateLanguage()
        {

            // A non-empty Text on the control replaces the resource caption.
            lblProject.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.FromPlace : Text;
            lblProjectName.Text = Properties.Resources.Name;
        }
        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }
        #endregion

        internal void DisableInputControls( bool disabled)
        {
            // Only the selector is toggled, because the name box is always read-only.
            fromLocationQuickSelector.Enabled = !disabled;
        }

    }
}
