/*
 * User control that collects an OPC endpoint and an IP address for a device connection and exposes
 * them as plain strings with a combined validity check. It implements IUICustomize so the host can
 * refresh its texts, while the price, unit and security hooks do nothing here.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.Editors;


namespace TelreTia.Devices.Common
{
    public partial class OPCCommunicationControl : UserControl, IUICustomize
    {
        #region Constructor

        public OPCCommunicationControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        public bool HasValidInput
        {
            // Input counts as valid when the IP box reports valid and the endpoint text is
            // non-empty; the endpoint is not checked against the list items.
            get { return txtReadIPAddress.HasValidInput & !string.IsNullOrEmpty(cmbEndpoints.Text); }
        }

        public string IPAddress
        {
            get { return txtReadIPAddress.Text; }
            set { txtReadIPAddress.Text = value; }
        }

        public string Endpoint
        {
            get { return cmbEndpoints.Text; }
            set { cmbEndpoints.Text = value; }
        }


        #endregion

        #region IUICustomize Implementation

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            grp.Text = Properties.Resources.CommunicationDetails;
            lblIPAddress.Text = Properties.Resources.IPaddress;
            // The endpoint label keeps fixed text, while the group title and IP label come from
            // resources.
            lblEndpoint.Text = "Endpoint";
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

        private void cmbEndpoints_DropDown(object sender, EventArgs e)
        {
            
        }
    }
}
