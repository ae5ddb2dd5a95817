#region Using Directives

using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using System.Windows;

#endregion

namespace TelreTia.Common.Editors
{
    public partial class OrderProductLimit : UserControl, IUICustomize
    {
        #region Attributes
        // Obligatory when dealing with an MDI child screen
        public event System.EventHandler ObjectChanged;

        /// <summary>
        /// Needs to be set before the Order setter runs; ObjectToControl dereferences it without a
        /// null check.
        /// </summary>
        private Order m_Order = null;
        private decimal m_Total = 0m;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the Order user control
        /// </summary>
        public OrderProductLimit()
        {
            InitializeComponent();
        }
        #endregion 

        #region Properties

        /// <summary>
        /// Get or sets the order set to the control
        /// </summary>
        public Order Order
        {
            get { return m_Order; }
            set
            {
                // The handler is detached while the display is refreshed, because setting
                // SelectedObject in ObjectToControl makes the selector raise
                // SelectedObjectChanged, which would write the limit back and raise ObjectChanged.
                m_Order = value;
                // we remove the event handler on the selected value changed because
                // Quick selector fires this event when reading a new selected object
                productLimitQuickSelector.SelectedObjectChanged -= new System.EventHandler(ProductLimitChanged);
                ObjectToControl();
                // after the object has been converted to contral we register the events handler again
                productLimitQuickSelector.SelectedObjectChanged -= new System.EventHandler(ProductLimitChanged);
                productLimitQuickSelector.SelectedObjectChanged += new System.EventHandler(ProductLimitChanged);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method sets the value of the controls
        /// the business object property values
        /// </summary>
        private void ObjectToControl()
        {
            // disable this control if department isn't Waste Management
            if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.WasteManagement)
            {
                // Outside waste management, any limit already on the order is cleared with a
                // message, and the whole control is disabled so no limit can be picked.
                if (m_Order.ProductLimit.ID != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Product limit set on a Non-Waste department. Removing product limit from order.", "Product Limit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_Order.ProductLimit = null;
                }

                // Disabling the user control also disables every child control, including the
                // selector.
                Enabled = false;
            }
            else
            {
                productLimitQuickSelector.SelectedObject = m_Order.ProductLimit;
                txtName.Text = m_Order.ProductLimit.Name;
                txtLimit.Text = m_Order.ProductLimit.Limit.ToString();
                // Used weight is only worked out once the order has a client; until then both
                // figures show 0. For example, limit 5000 and 1200 used gives 3800 remaining, and
                // 5600 used gives -600.
                if (m_Order.Client.ID != 0)
                {
                    txtTotal.Text = m_Order.ProductLimit.TotalWeightUsed(m_Order).ToString();
                    txtRemaining.Text = (m_Order.ProductLimit.Limit - m_Order.ProductLimit.TotalWeightUsed(m_Order)).ToString();
                }
                else
                {
                    txtTotal.Text = "0";
                    txtRemaining.Text = "0";
                }
            }
        }

        /// <summary>
        /// This method sets the properties of the business object
        /// to the value given on the controls
        /// </summary>
        private void ControlToObject()
        {
        }

        /// <summary>
        /// The handler is detached for the whole call, because ObjectToControl sets SelectedObject
        /// again and would otherwise re-enter here.
        /// </summary>
        private void ProductLimitChanged(object sender, System.EventArgs e)
        {
            // make sure we unregister the events first
            productLimitQuickSelector.SelectedObjectChanged -= new System.EventHandler(ProductLimitChanged);

            m_Order.ProductLimit = (ProductLimit)productLimitQuickSelector.SelectedObject;
            ObjectToControl();
           
            // Raised only after the order and the fields agree; the event args are null.
            if (ObjectChanged != null)
                ObjectChanged(this, null);

            // register the event handler
            productLimitQuickSelector.SelectedObjectChanged -= new System.EventHandler(ProductLimitChanged);
            productLimitQuickSelector.SelectedObjectChanged += new System.EventHandler(ProductLimitChanged);
        }
        #endregion

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;
        /// <summary>
        /// This method updates the user control based on the activated language
        /// </summary>
        public void UpdateLanguage() {
            // A Text set on the control overrides the default title.
            lblOrder.Text = (string.IsNullOrEmpty(this.Text)) ? Properties.Resources.ProductLimit : this.Text;
            lblName.Text = Properties.Resources.Name;
            // Weight captions carry the current unit symbol, so a symbol of kg gives "Limit (kg)".
            lblLimit.Text = Properties.Resources.Limit + " (" + BOLibrary.CurrentMU.Symbol + ")";
            lblTotal.Text = Properties.Resources.Total + " (" + BOLibrary.CurrentMU.Symbol + ")";
            lblRemaining.Text = Properties.Resources.Remaining + " (" + BOLibrary.CurrentMU.Symbol + ")";
            
        }

        /// <summary>
        /// This method updates the user control based on the current selected master unit
        /// </summary>
        public void UpdateMU() {
            
        }


        /// <summary>
        /// This method updates the user control based on the currency decimals
        /// </summary>
        public void UpdatePrices()
        {
            // All three weight fields use the same unit decimals, so that Remaining lines up with
            // Limit minus Total.
            txtLimit.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            txtTotal.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            txtRemaining.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
        }

        /// <summary>
        /// This method updates the user control based on the clearance of the security
        /// settings on the currently logged in user
        /// </summary>
        public void UpdateSecurity() {
            
        }

        #endregion


        #region Internal Methods
        /// <summary>
        /// This Method minimize the input controls for this form
        /// used in the wizards when the form is shown as a small section of the parent wizard
        /// </summary>
        /// <param name="disabled">if set to <c>true</c> [disabled].</param>
        internal void DisableInputControls(bool disabled)
        {
            // Only the selector is toggled; the text boxes are already read-only and disabled in
            // the designer.
            productLimitQuickSelector.Enabled = !disabled;
        } 
        #endregion

        internal void SetWeighingType()
        {
            
        }
    }
}
