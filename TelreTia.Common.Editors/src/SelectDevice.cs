/*
 * Lets a user choose a payment device and then raises DeviceSelected or PaymentCanceled for the
 * host to act on. Picking a device type fills the device list, from the remote merchant terminal
 * API for index 0 or from locally attached readers for index 1. The selected item then decides
 * which action button is shown. Swipe opens a modal capture and reports the card data; Start
 * Transaction reports the terminal id. The HTTP client, API client and reader device are static,
 * so every instance of the control shares them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.IDTech;
using TelreTia.Common.TelreTiaPay;
using System.Threading.Tasks;
using TelreTia.Common.Editors.Properties;
using System.Linq;

namespace TelreTia.Common.Editors
{
    public partial class SelectDevice : UserControl
    {
        private static EncryptedTerminalPayment encryptedTerminalPayment;
        /// <summary>
        /// Set when the reader list is loaded and passed to the swipe capture, so a swipe works
        /// only after device type index 1 has been chosen.
        /// </summary>
        private static IDTDevice Device;
        /// <summary>
        /// Created on first use in LoadDevices and then reused; its base address is fixed by
        /// whether a debugger was attached at that first call.
        /// </summary>
        private static FullsteamClient FullsteamAPIClient;
        private static HttpClient httpClient;
        public static double Amount, ProcessingFee;
        private static string Key;

        #region EVENTS

        internal EventHandler<DeviceSelectedArgs> DeviceSelected;
        internal EventHandler<PaymentCanceledArgs> PaymentCanceled;
        string deviceSelected = string.Empty;

        #endregion

        /// <summary>
        /// Maps terminal id to description; bound through a BindingSource, so list items are
        /// KeyValuePair&lt;int, string&gt; values.
        /// </summary>
        private Dictionary<int, string> cloudTerminals;

        private Task<GetTerminalsForMerchantResponse> transactionResponse;
        private Task<TokenResponse> tokenResponse;

        string swipeData = string.Empty;
        public SelectDevice()
        {
            InitializeComponent();

            // The designer already attaches btnStartCloudTerminal_Click, so removing first leaves
            // exactly one handler after SubscribeEvents; for the other two handlers the removal
            // does nothing.
            UnsubscribeEvents();
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            pbCancel.Click += pbCancel_Click;
            btnSwipe.MouseClick += btnSwipe_MouseClick;
            
            btnStartCloudTerminal.Click += btnStartCloudTerminal_Click;
            
        }

        private void UnsubscribeEvents()
        {
            pbCancel.Click -= pbCancel_Click;
            btnSwipe.MouseClick -= btnSwipe_MouseClick;
            
            btnStartCloudTerminal.Click -= btnStartCloudTerminal_Click;
            
        }

        /// <summary>
        /// Blocks the UI thread until the terminal request finishes or the 20-second timeout ends.
        /// It returns null when the call fails or reports no success, and callers must handle that
        /// null.
        /// </summary>
        IEnumerable<TerminalForSingleMerchant> LoadDevices()
        {

            // Detached while loading so a cancel click cannot raise PaymentCanceled mid-request;
            // the finally block attaches it again on every path.
            pbCancel.Click -= pbCancel_Click;
            Cursor = Cursors.WaitCursor;

            if (httpClient == null)
            {
                httpClient = new HttpClient();
                httpClient.Timeout = new TimeSpan(0, 0, 20);
            }
            if(System.Diagnostics.Debugger.IsAttached)
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
            }
            else
            if (FullsteamAPIClient == null)
                FullsteamAPIClient = new FullsteamClient("https://api.fullsteampay.net/", httpClient);

            System.Threading.Thread.Sleep(500);
            try
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    transactionResponse = FullsteamAPIClient.Get_Terminals_for_a_merchantAsync(null, null, true, "TelreTia-Test-API", "YOUR_TEST_API_KEY", "TelreTia.Merchant.1");
                    else
                    transactionResponse = FullsteamAPIClient.Get_Terminals_for_a_merchantAsync(null, null, true, "Telretia-API", "YOUR_API_KEY", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID);
                // Wait wraps failures in an AggregateException, which is why the catch prefers the
                // inner exception's message.
                transactionResponse.Wait();

                if (transactionResponse.Result.IsSuccessful)
                    return transactionResponse.Result.Terminals;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.InnerException == null ? exc.Message : exc.InnerException.Message);
                Event ev = new Event();
                ev.ApplicationName = "Weighing System";
                ev.Department = BOLibrary.CurrentDepartment;
                ev.Description = "Card Process Error";
                ev.EventDate = DateTime.Now;
                ev.EventType = System.Diagnostics.EventLogEntryType.Error;
                ev.ExtraInfo = exc.Message + "\n" + exc.StackTrace;

                IPAddress[] Host_Addies = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                string HostAddress = string.Empty;
                // Keeps the last IPv4 address found, so a host with two IPv4 addresses is logged
                // with the second.
                foreach (IPAddress address in Host_Addies)
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        HostAddress = address.ToString();
                }
                ev.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + HostAddress + ")  ";
                ev.UserName = BOLibrary.CurrentUser.Name;
                ev.Module = "Telretia Pay";
                ev.Write();
            }
            finally
            {
                pbCancel.Click += pbCancel_Click;
                Cursor = Cursors.Default;
                
            }
            return null;
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing and the handlers stay attached.
            if (PaymentCanceled != null)
            {
                // Detaching first stops later clicks from raising further events once the payment
                // is canceled.
                UnsubscribeEvents();
                PaymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.TerminalShutDown });
            }
        }
        internal void Resize()
        {
            // Requires a parent; a control without one throws here.
            this.Size = this.Parent.Size;
        }

        private void cmbDeviceList_SelectedValueChanged(object sender, EventArgs e)
        {
            // The "Select Device" text and an empty or missing item all hide every action button.
            if (((sender as ComboBox).SelectedItem != null && (sender as ComboBox).SelectedItem.ToString() != string.Empty) && (sender as ComboBox).SelectedItem.ToString() != "Select Device" )
            {
                // Reader names containing these substrings (case-insensitive) show only the swipe
                // button.
                if ((sender as ComboBox).SelectedItem.ToString().ToLower().Contains("secu") || (sender as ComboBox).SelectedItem.ToString().ToLower().Contains("sredkey2"))
                {
                    btnSwipe.Visible = btnSwipe.Enabled = true;
                    btnChip.Visible = btnChip.Enabled = false;
                    btnStartCloudTerminal.Visible = btnStartCloudTerminal.Enabled = false;
                }

                // Cloud terminal items are key/value pairs; this check runs after the substring
                // check, so a terminal whose description contains "secu" still ends with only the
                // start button visible.
                if ((sender as ComboBox).SelectedItem.GetType().IsGenericType && (sender as ComboBox).SelectedItem.GetType().GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
                {
                    btnSwipe.Visible = btnSwipe.Enabled = false;
                    btnChip.Visible = btnChip.Enabled = false;
                    btnStartCloudTerminal.Visible = btnStartCloudTerminal.Enabled = true;
                }


            }
            else
            {
                btnSwipe.Visible = btnSwipe.Enabled = false;
                btnChip.Visible = btnChip.Enabled = false;
                btnStartCloudTerminal.Visible = btnStartCloudTerminal.Enabled = false;
            }
        }

        private void btnSwipe_MouseClick(object sender, MouseEventArgs e)
        {
            // Disabled during the modal capture and enabled again afterwards, even for non-left
            // clicks.
            btnSwipe.Enabled = false;
            if (e.Button == MouseButtons.Left)
            {
                SwipeCapture sw = new SwipeCapture(Device);
                sw.Completed += swipeCaptureCompleted;
                // ShowDialog is modal, so by the next line swipeData holds whatever the capture
                // reported. If it reported nothing, no device is selected and the handlers stay
                // attached.
                swipeData = string.Empty;
                sw.ShowDialog();
                sw.Completed -= swipeCaptureCompleted;
                if (!string.IsNullOrEmpty(swipeData))
                {
                    // A successful swipe detaches all handlers, so the control stops reacting once
                    // it has reported a device.
                    UnsubscribeEvents();
                    if (DeviceSelected != null)
                        DeviceSelected.Invoke(this, new DeviceSelectedArgs(cardData: swipeData));
                }

            }
            btnSwipe.Enabled = true;
        }

        private void swipeCaptureCompleted(object sender, SwipeCaptureEventArgs e)
        {
            // Empty info leaves swipeData untouched, so the click handler treats the capture as
            // having produced nothing.
            if (e.Info != string.Empty)
            {
                swipeData = e.Info;
            }

            
        }

        private void cmbTypeOfDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbDeviceList.DataSource = null;
            cmbDeviceList.Items.Clear();
            lblLoadingDevices.Visible = lblLoadingDevices.Enabled =
                pbLoading.Visible = pbLoading.Enabled = true;

            // Detached while the list is rebound so changes to DataSource and SelectedIndex do not
            // each fire it; it is called once by hand below with the final state and then attached
            // again.
            cmbDeviceList.SelectedValueChanged -= cmbDeviceList_SelectedValueChanged;
            

            switch ((sender as ComboBox).SelectedIndex)
            {
                case 0:
                    try
                    {
                        cloudTerminals = new Dictionary<int, string>();
                        // A null result from LoadDevices makes this loop throw, and a duplicate
                        // terminal id makes Add throw; either way the empty catch leaves the list
                        // hidden.
                        foreach (TerminalForSingleMerchant terminal in this.LoadDevices())
                            cloudTerminals.Add(terminal.TerminalId, terminal.TerminalMerchantData.TerminalDescription);
                        cmbDeviceList.DataSource = new BindingSource(cloudTerminals, null);
                        cmbDeviceList.DisplayMember = "Value";
                        cmbDeviceList.ValueMember = "Key";
                        lblDevice.Visible = lblDevice.Enabled =
                            cmbDeviceList.Visible = cmbDeviceList.Enabled = true;
                    }
                    catch(Exception)
                    {

                    }
                    break;
                case 1:
                    try
                    {
                        // A new reader object replaces the shared one each time this type is
                        // chosen.
                        Device = new IDTDevice();
                        List<string> IDTDevices = Device.ListDevices();
                        cmbDeviceList.DataSource = IDTDevices;
                        lblDevice.Visible = lblDevice.Enabled =
                            cmbDeviceList.Visible = cmbDeviceList.Enabled = true;
                        if (IDTDevices.Count > 0)
                        {
                            // Preselects the first reader so, for example, a single attached
                            // reader is chosen without user action.
                            cmbDeviceList.SelectedIndex = 0;
                        }

                    }
                    catch(Exception)
                    {

                    }
                    
                    break;
            }
            cmbDeviceList.Refresh();
            // Sets button visibility for whatever item the rebinding left selected, since the
            // event was detached during the rebind.
            cmbDeviceList_SelectedValueChanged(cmbDeviceList, new EventArgs());
            
            cmbDeviceList.SelectedValueChanged += cmbDeviceList_SelectedValueChanged;
            lblLoadingDevices.Visible = lblLoadingDevices.Enabled =
            pbLoading.Visible = pbLoading.Enabled = false;
        }

        private void btnStartCloudTerminal_Click(object sender, EventArgs e)
        {
            // The unboxing cast requires a key/value item; the button is only made visible when
            // such an item is selected.
            var selectedTerminal = (KeyValuePair<int, string>)cmbDeviceList.SelectedItem;
            if (DeviceSelected != null)
                DeviceSelected.Invoke(this, new DeviceSelectedArgs(terminalID: selectedTerminal.Key));
        }
    }

    /// <summary>
    /// The swipe path sets only cardData and the cloud path sets only terminalID, so a receiver can
    /// tell the two apart by which one is not null.
    /// </summary>
    class DeviceSelectedArgs
    {
        internal int? terminalID;
        internal string cardData;

        internal DeviceSelectedArgs(int? terminalID = null, string cardData = null)
        {
            this.terminalID = terminalID;
            this.cardData = cardData;
        }
    }
}
