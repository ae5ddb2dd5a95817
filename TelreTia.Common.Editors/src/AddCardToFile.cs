/*
 * Lets the user attach a payment card to either a client contact or a project. A combo box picks
 * the target, a client selector narrows the contact or project selector, and picking a target
 * shows two capture buttons. The hosted path swaps in a HostedCardAdd control and receives a
 * response holding a token. The swipe/chip path opens a SwipeCapture dialog, then asks for name
 * and zip and requests a token. Confirm saves a ClientContactCreditCard, and which path it takes
 * depends only on whether the name/zip panel is enabled. Success turns Confirm into a Go Back
 * button that raises AddComplete, and the reader device, hosted control and HTTP and API clients
 * are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;
using System.Windows.Forms;
using TelreTia.Common.TelreTiaPay;
using TelreTia.Common.TelreTiaPay.Helpers;
using TelreTia.Common.TelreTiaPay.Responses;

namespace TelreTia.Common.Editors
{
    public partial class AddCardToFile : System.Windows.Forms.UserControl
    {
        #region Constructors

        /// <summary>
        /// Creates the control with no target chosen; the target must be picked in the combo box
        /// first.
        /// </summary>
        public AddCardToFile()
        {
            InitializeComponent();
            // The order of this list sets the indexes the selection handler switches on: 0 is
            // Client Contact and 1 is Project.
            cmbAddCardToSelection.DataSource = new List<string> { "Client Contact", "Project" };
            // When this changes the index, the handler's -1 case hides the client, contact and
            // project panels until a target is picked.
            cmbAddCardToSelection.SelectedIndex = -1;
        }

        /// <summary>
        /// Creates the control for a known client; the client's contact or project can then be
        /// picked without choosing the client.
        /// </summary>
        public AddCardToFile(TelreTia.Common.BusinessObjects.Client client)
            : this()
        {
            // Only a saved client (ID above zero) is preselected and locked; otherwise the
            // selector stays open for the user.
            if (client.ID > 0)
            {
                clientSelector.SelectedObject = client;
                clientSelector.Enabled = false;
            }
        }

        #endregion

        #region Select

        /// <summary>
        /// Rebuilds the visible panels for the chosen target and resets any earlier contact or
        /// project choice.
        /// </summary>
        private void cmbAddCardToSelection_SelectedIndexChanged(object sender, EventArgs e)
        {

            switch ((sender as ComboBox).SelectedIndex)
            {
                case -1:
                    panelClient.Visible = panelClient.Enabled = false;
                    panelClientContact.Visible = panelClientContact.Enabled = false;
                    panelProject.Visible = panelProject.Enabled = false;
                    break;
                case 0:
                    panelClient.Visible = panelClient.Enabled = true;
                    // Handlers are detached before any reattach so that switching targets back and
                    // forth never stacks duplicate subscriptions; in contact mode the contact
                    // handler is attached again only once a client is chosen.
                    projectSelector.SelectedObjectChanged -= projectSelectorControl_SelectedObjectChanged;
                    clientContactSelector.SelectedObjectChanged -= clientContactSelector_SelectedObjectChanged;
                    panelProject.Visible = panelProject.Enabled = false;
                    panelButtons.Visible = panelButtons.Enabled = false;
                    break;
                case 1:
                    panelClient.Visible = panelClient.Enabled = true;
                    panelClientContact.Visible = panelClientContact.Enabled = false;
                    panelProject.Visible = panelProject.Enabled = true;
                    panelButtons.Visible = panelButtons.Enabled = false;
                    projectSelector.SelectedObjectChanged -= projectSelectorControl_SelectedObjectChanged;
                    clientContactSelector.SelectedObjectChanged -= clientContactSelector_SelectedObjectChanged;
                    projectSelector.SelectedObjectChanged += projectSelectorControl_SelectedObjectChanged;
                    break;
            }
            // Replays the client change so that a client preselected by the constructor, or chosen
            // before switching modes, scopes the new contact or project selector.
            if (clientSelector.SelectedObject != null)
                clientSelectorControl_SelectedObjectChanged(clientSelector, new EventArgs());
            // Clears both selections and the cached fields so a card cannot be saved against a
            // target chosen in the other mode.
            clientContactSelector.SelectedObject = null;
            projectSelector.SelectedObject = null;
            this.clientContact = null;
            this.project = null;
        }

        private void pbCancel_Click(object sender, System.EventArgs e)
        {
            if (AddCanceled != null)
                AddCanceled(this, new EventArgs());
        }

        /// <summary>
        /// Scopes the dependent selector to the chosen client. The mode is read from the combo box,
        /// so before a target is picked this does nothing.
        /// </summary>
        private void clientSelectorControl_SelectedObjectChanged(object sender, System.EventArgs e)
        {
            if (cmbAddCardToSelection.SelectedIndex == 0)
            {
                if (clientSelector.SelectedObject != null)
                {
                    clientContactSelector.ParentObject = (sender as QuickSelectorControl).SelectedObject as BusinessObjects.Client;
                    // With a client whose ID is 42, the criteria becomes " RecordDeleted = 0 AND
                    // ClientID = 42", so only that client's contacts that are not deleted are
                    // offered.
                    clientContactSelector.Criteria = " RecordDeleted = 0 AND ClientID = " + ((sender as QuickSelectorControl).SelectedObject as BusinessObjects.Client).ID.ToString();
                    panelClientContact.Visible = panelClientContact.Enabled = true;
                    // Remove-then-add keeps exactly one subscription no matter how often the
                    // client changes.
                    clientContactSelector.SelectedObjectChanged -= clientContactSelector_SelectedObjectChanged;
                    clientContactSelector.SelectedObjectChanged += clientContactSelector_SelectedObjectChanged;
                }
                else
                {
                    // Without a client there is no contact to choose, so the contact filter, the
                    // selection and the capture buttons are all reset.
                    clientContactSelector.Criteria = string.Empty;
                    clientContactSelector.SelectedObject = null;
                    panelButtons.Enabled = panelButtons.Visible = false;
                    clientContactSelector.SelectedObjectChanged -= clientContactSelector_SelectedObjectChanged;
                    panelClientContact.Visible = panelClientContact.Enabled = false;
                }

            }
            if (cmbAddCardToSelection.SelectedIndex == 1)
                if (clientSelector.SelectedObject != null)
                {
                    // For client ID 7 this gives "RecordDeleted = 0 AND (ClientID IS NULL OR
                    // ClientID = 7)", which also offers projects with no client.
                    projectSelector.Criteria = "  RecordDeleted = 0 AND (ClientID IS NULL OR ClientID = " + ((sender as QuickSelectorControl).SelectedObject as BusinessObjects.Client).ID.ToString() + ")";
                    projectSelector.QuickFilterColumns = "RefNo:int,Name:string";
                }
                else
                {
                    projectSelector.Criteria = string.Empty;
                    projectSelector.QuickFilterColumns = "RefNo:int,Name:string";
                }
        }

        /// <summary>
        /// Caches the contact for the save step, shows the capture buttons only while a contact is
        /// selected, and then checks for card readers.
        /// </summary>
        private void clientContactSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            this.clientContact = (sender as QuickSelectorControl).SelectedObject as BusinessObjects.ClientContact;
            if (clientContactSelector.SelectedObject != null)
            {
                panelButtons.Enabled = panelButtons.Visible = true;
            }
            else
            {
                panelButtons.Enabled = panelButtons.Visible = false;
            }
            FindDevices();
        }
        /// <summary>
        /// Does the same as the contact handler, but for project mode.
        /// </summary>
        private void projectSelectorControl_SelectedObjectChanged(object sender, EventArgs e)
        {
            this.project = (sender as QuickSelectorControl).SelectedObject as BusinessObjects.Project;
            if (projectSelector.SelectedObject != null)
            {
                panelButtons.Enabled = panelButtons.Visible = true;
            }
            else
            {
                panelButtons.Enabled = panelButtons.Visible = false;
            }
            FindDevices();
        }

        #endregion

        #region Read Card
        private void btnHostedPayment_Click(object sender, EventArgs e)
        {
            // Disabling the name/zip panel makes Confirm take the hosted branch later.
            panelNameAndZip.Enabled = panelNameAndZip.Visible = false;
            // The form panel is swapped out for the hosted entry control. The host can grow the
            // control through HostedCardAddResize, and the control and main panel then take the
            // parent's size.
            panelMainPanel.Controls.Remove(panelAddCardToFile);
            if (HostedCardAddResize != null)
            {
                HostedCardAddResize(this, new EventArgs());
                this.Size = this.Parent.Size;
                panelMainPanel.Size = this.Parent.Size;
            }
            cardAdd = HostedCardAdd.GetHostedCardAdd();           
            cardAdd.Size = panelMainPanel.Size;
            cardAdd.CardAddComplete += CardAddComplete;
            cardAdd.CardAddCanceled += CardAddCanceled;
            panelMainPanel.Controls.Add(cardAdd);
        }

        /// <summary>
        /// Returns to the form with no token, so Confirm stays hidden until a card is captured
        /// again.
        /// </summary>
        private void CardAddCanceled(object sender, EventArgs e)
        {
            token = null;
            btnConfirm.Enabled = btnConfirm.Visible = false;
            panelMainPanel.Controls.Remove(cardAdd);
            panelMainPanel.Controls.Add(panelAddCardToFile);
            if (HostedCardAddResize != null)
            {
                HostedCardAddResize(this, null);
                this.Size = this.Parent.Size;
                panelMainPanel.Size = this.Parent.Size;
            }
        }

        /// <summary>
        /// Brings back the form and keeps the hosted response in res, where AddHostedCard reads the
        /// card details.
        /// </summary>
        public void CardAddComplete(object sender, TransactionCompletedArgs e)
        {
            panelMainPanel.Controls.Remove(cardAdd);
            panelMainPanel.Controls.Add(panelAddCardToFile);
            res = e.Response as HostedPaymentsResponse;
            // Confirm is offered only when the gateway returned a token that is neither null nor
            // empty.
            if (res.gatewayResponse.token != null && res.gatewayResponse.token != string.Empty)
            {
                token = res.gatewayResponse.token;
                btnConfirm.Visible =btnConfirm.Enabled = true;
            }                
            else
            {
                MessageBox.Show("Could not retrieve token! Please try to enter the card again!");
                btnConfirm.Visible = btnConfirm.Enabled = false;
            }
            if (HostedCardAddResize != null)
            {
                HostedCardAddResize(this, null);
                this.Size = this.Parent.Size;
                panelMainPanel.Size = this.Parent.Size;
            }
        }

        private void btnIDTech_Click(object sender, MouseEventArgs e)
        {
            // Only a left click starts a capture.
            if (e.Button == MouseButtons.Left)
            {
                // The dialog uses the device from the last FindDevices call. It is shown modally,
                // so the Completed handler can be detached as soon as it closes.
                SwipeCapture capture = new SwipeCapture(Device);
                capture.Completed += swipeCaptureCompleted;
                capture.ShowDialog();
                capture.Completed -= swipeCaptureCompleted;
            }
        }

        private void swipeCaptureCompleted(object sender, SwipeCaptureEventArgs e)
        {
            // Only non-empty captured data is kept. Showing the name/zip panel also enables it,
            // which sends Confirm down the swipe/chip branch.
            if(e.Info != string.Empty)
            {
                swipeData = e.Info;
                panelNameAndZip.Enabled = panelNameAndZip.Visible = true;
            }          
        }
        #endregion

        #region Add Card
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The enabled name/zip panel is the marker for swipe/chip capture; otherwise the
            // hosted response is used.
            if (panelNameAndZip.Enabled) AddEMVCard(); else AddHostedCard();
        }

        /// <summary>
        /// Saves a card from the hosted response. It does nothing if no response has arrived, and
        /// any exception is shown in a message box.
        /// </summary>
        private void AddHostedCard()
        {
            try
            {
                if (res != null)
                {
                    var card = new BusinessObjects.ClientContactCreditCard
                    {
                        LastFourDigits = res.gatewayResponse.accountDetails.paymentAccountLast4,
                        ExpirationMonth = res.gatewayResponse.accountDetails.expirationMonth.ToString(),
                        ExpirationYear = res.gatewayResponse.accountDetails.expirationYear.ToString(),
                        FullsteamToken = res.gatewayResponse.token,
                        TypeOfCard = res.gatewayResponse.accountDetails.paymentMethod,
                        RecordEdited = DateTime.Now
                    };
                    // Contact and project are each attached only if selected; only one is set in a
                    // given mode because the selection handler clears both.
                    if (clientContact != null)
                        card.ClientContact = clientContact;
                    if (project != null)
                        card.ProjectID = project.ID;
                    card.Write();
                    lblStatus.Text = "Card add successful!";
                    FinalizeUI();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
               

        }

        /// <summary>
        /// Sends the encrypted swipe data with the name and zip for a token, reads the card details
        /// behind that token, and saves the card.
        /// </summary>
        private void AddEMVCard()
        {
            EncryptedTerminalCardData cardData = new EncryptedTerminalCardData
            {
                EncryptedSingleStringAllData = swipeData,
                DeviceType = EncryptedTerminalDeviceType.IDTech,
                BillingInformation = new AccountHolderInformation
                {
                    NameOnAccount = txtName.Text,
                    Zip = txtZip.Text
                }
            };

           var request = new EncryptedTerminalCardTokenRequest
            {
                EncryptedTerminalCardData = cardData,
                CardEntryContext = CardEntryContext.CardPresentWithPin,
                TerminalSerialNumber = Device.TerminalSerialNumber

            };

            // The HTTP client and the API client are created once, on first use, and then reused.
            if (httpClient == null)
                httpClient = new HttpClient();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    // With a debugger attached, the test endpoint and test credentials are used;
                    // otherwise the production endpoint and the current department's merchant ID.
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        if(FullsteamAPIClient == null)
                            FullsteamAPIClient = new FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
                    }
                    else
                    {
                        if (FullsteamAPIClient == null)
                            FullsteamAPIClient = new FullsteamClient("https://api.fullsteampay.net/", httpClient);
                    }
                    System.Threading.Thread.Sleep(500);
                    if (System.Diagnostics.Debugger.IsAttached)
                        tokenResponse = FullsteamAPIClient.Get_Token_for_Encrypted_Terminal_CardAsync("<TEST_API_USER>", "<TEST_API_KEY>", "<TEST_MERCHANT_ID>", request);
                    else
                        tokenResponse = FullsteamAPIClient.Get_Token_for_Encrypted_Terminal_CardAsync("<API_USER>", "<API_KEY>", BusinessObjects.BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, request);

                    // Waits up to 15 seconds. A timeout, or a reply without response details, only
                    // sets the failure status; a faulted request throws into the inner catch.
                    if (tokenResponse.Wait(15000) && tokenResponse.Result.ResponseDetails != null)
                    {
                        if (tokenResponse.Result.IsSuccessful)
                        {
                            // The token is looked up again to get its last four digits, expiry and
                            // payment method; the stored token is its GUID in string form.
                            GetTokenInfoResponse getTokenInfoResponse = FullsteamTokenHelper.GetTokenInfo(tokenResponse.Result.Token);
                            var card = new BusinessObjects.ClientContactCreditCard
                            {
                                LastFourDigits = getTokenInfoResponse.TokenData.AccountLast4,
                                ExpirationMonth = getTokenInfoResponse.TokenData.ExpirationMonth.ToString(),
                                ExpirationYear = getTokenInfoResponse.TokenData.ExpirationYear.ToString(),
                                FullsteamToken = getTokenInfoResponse.TokenData.TokenGuid.ToString(),
                                TypeOfCard = getTokenInfoResponse.TokenData.PaymentMethod,
                                RecordEdited = DateTime.Now
                            };
                            if (clientContact != null)
                                card.ClientContact = clientContact;
                            if (project != null)
                                card.ProjectID = project.ID;
                            card.Write();
                            lblStatus.Text = "Card added successfully!";
                            FinalizeUI();
                        }
                        else
                        {
                            // Shows the first response detail's message; with no details the
                            // message is null.
                            MessageBox.Show(tokenResponse.Result.ResponseDetails.FirstOrDefault()?.Message);
                        }
                    }
                    else
                    {
                        lblStatus.Text = "Card add failed!";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            finally
            {
                // The wait cursor is reset even when the request throws.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region GUI
        /// <summary>
        /// After a save, Confirm becomes Go Back. Its Click handler is swapped to Exit and every
        /// input is disabled, so a second card cannot be added from this control.
        /// </summary>
        private void FinalizeUI()
        {
            btnConfirm.Text = "Go Back";
            btnConfirm.Click -= btnConfirm_Click;
            btnConfirm.Click += Exit;
            projectSelector.Enabled = clientContactSelector.Enabled = clientSelector.Enabled = txtName.Enabled = txtZip.Enabled = cmbAddCardToSelection.Enabled = btnIDTech.Enabled = btnHostedPayment.Enabled = false;          
        }

        private void Exit(object sender, EventArgs e)
        {
            if (AddComplete != null)
                AddComplete(this, new EventArgs());
        }
        #endregion

        /// <summary>
        /// Creates a new reader object each time and keeps it in the static Device for the swipe
        /// dialog. The swipe button is enabled only if at least one device is listed; errors are
        /// ignored and leave the button as it was.
        /// </summary>
        private void FindDevices()
        {
            try
            {
                Device = new IDTech.IDTDevice();
                var devices = Device.ListDevices();
                if (devices.Count < 1) btnIDTech.Enabled = false; else btnIDTech.Enabled = true;
            }
            catch (Exception)
            {
                
            }
        }

        private void nameAndZip_TextChanged(object sender, EventArgs e)
        {
            // On the swipe/chip path, Confirm is shown only while both name and zip are non-empty.
            if(txtName.Text != string.Empty && txtZip.Text != string.Empty)
            {
                btnConfirm.Visible = btnConfirm.Enabled = true;
            }
            else
            {
                btnConfirm.Visible = btnConfirm.Enabled = false;
            }
        }

        #region Fields

        /// <summary>
        /// The host subscribes to these delegate fields. AddCanceled comes from the cancel icon,
        /// AddComplete from Go Back, and HostedCardAddResize fires when the hosted view is swapped
        /// in or out, with null EventArgs on the way back.
        /// </summary>
        public EventHandler AddCanceled;
        public EventHandler AddComplete;
        public EventHandler HostedCardAddResize;
        private BusinessObjects.ClientContact clientContact;
        private BusinessObjects.Client client;
        private BusinessObjects.Project project;

        //Card Reader
        static HostedCardAdd cardAdd;
        /// <summary>
        /// Static, so every instance shares the reader found by the most recent FindDevices call.
        /// </summary>
        static IDTech.IDTDevice Device;
        private string swipeData;

        //EMV 
        private static HttpClient httpClient;
        static FullsteamClient FullsteamAPIClient;
        private Task<TokenResponse> tokenResponse;

        //Hosted
        private HostedPaymentsResponse res;
        /// <summary>
        /// Set when the hosted entry returns a token and cleared when it is canceled.
        /// </summary>
        private string token;
        #endregion
    }
}
