using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public partial class OrderLocationTo : UserControl, IUICustomize
    {
        private Order m_Order = null;

        public OrderLocationTo()
        {
            InitializeComponent();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                 
                // Detached while the selector is reconfigured and loaded from the order, so these
                // programmatic changes are not written back or reported as user edits. Removing
                // before adding also keeps one subscription when Order is set repeatedly.
                toLocationQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);
                toLocationQuickSelector.Criteria = "ClientGroupFlag = 1";
                // The assigned order and its Department must not be null.
                toLocationQuickSelector.ParentObject = m_Order.Department.Company;

                ObjectToControl();
                toLocationQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);
            }
        }

        private void ObjectToControl()
        {
            toLocationQuickSelector.SelectedObject = m_Order.CustomerLocation;
            txtProjectName.Text = m_Order.CustomerLocation != null ? m_Order.CustomerLocation.Name : string.Empty;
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
            // Detached so that setting the selector in ObjectToControl cannot re-enter this
            // handler.
            toLocationQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);
            
            // A null selection clears the location. Any other non-Client object fails the cast.
            m_Order.CustomerLocation = (Client)toLocationQuickSelector.SelectedObject;
            
            ObjectToControl();
            if (ObjectChanged != null) ObjectChanged(this, null);
           
            toLocationQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);
            
        }
        #region - IUICustomize members -
        public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;
        public event EventHandler ObjectChanged;

        public void UpdateLanguage()
        {

            // A Text set on the control overrides the default heading.
            lblProject.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.ToPlace : Text;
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
            toLocationQuickSelector.Enabled = !disabled;
        }

    }
}
