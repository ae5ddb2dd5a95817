/*
 * Shows and edits the hazardous-waste declaration tied to an order. Setting Order creates the
 * shared declaration service client once from per-computer settings, refills the fixed lists,
 * prepares the declarations grid and then loads the order through ObjectToControl. An order
 * without a declaration number gets default parties from settings, while an order with one has its
 * declaration fetched from the service and shown. A declaration picked in the dialog or from a
 * menu item goes through ProcessDeclaration, which writes its number, parties and county onto the
 * order and raises ObjectChanged, and then through DeclarationToControls.
 */
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using System;
using System.ComponentModel;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors;
using TelreTia.Common.AxaptaWSClient;
namespace TelreTia.Common.Editors
{
	public partial class OrderHazardousWaste : System.Windows.Forms.UserControl, TelreTia.Common.Editors.IUICustomize
	{
		public OrderHazardousWaste()
			: base()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Each selector gets its own fixed Status filter. Status 7 appears in all three lists,
			// so such a party can be picked as producer, waste facility or transporter. Statuses
			// 3, 5 and 6 each appear in two lists, and 1, 2 and 4 each appear in only one.
			producerQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
			wasteFacilityQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
			transporterQuickSelector.Criteria = "Status IN (4, 5, 6, 7)";
		}
		private System.Windows.Forms.Panel pnlNotes;
		private System.Windows.Forms.Label lblWazardousWaste;
		private System.Windows.Forms.Label lblProducer;
		private GroupBox groupBox1;
		private InputTextBox txtOrgNo;
		private Label lblOrgNo;
		private InputTextBox txtPostNo;
		private InputTextBox txtPostOffice;
		private Label lblPostOffice;
		private Label lblPostNo;
		private InputTextBox txtAddress;
		private Label lblAddress;
		private Label lblProducerName;
		private QuickSelectorControl producerQuickSelector;
		private InputTextBox txtContactPhone;
		private Label lblContactPerson;
		private QuickSelectorControl contactQuickSelector;
		private Label lblNODescription;
		private InputTextBox txtNOWasteCode;
		private Label lblNOWasteCode;
		private InputTextBox txtEWLDescription;
		private Label lblEWLDescription;
		private InputTextBox txtEWLCode;
		private Label lblEWLCode;
		private Label lblWaste;
		private GroupBox groupBox4;
		private InputTextBox txtNODescription;
		private Label lblPhysicalProp20;
		private TabControl tabHW;
		private TabPage tpWasteSpec;
		private TabPage tpClassification;
		private TabPage tpWasteReception;
		private Panel panel1;
		private RadioButton rbHazardousRadioactive;
		private RadioButton rbRadioactive;
		private RadioButton rbHazardous;
		private Label lblOrigin;
		private GroupBox groupBox2;
		private Label lblCounty;
		private Label lblComesFrom;
		private Panel panel2;
		private RadioButton rbHouseholds;
		private RadioButton rbBusinessActivities;
		private InputTextBox txtCountyName;
		private QuickSelectorControl countyQuickSelector;
		private Label lblAmount;
		private GroupBox groupBox6;
		private Label lblAmount1;
		private ACComboBox cboUnit;
		private Label lblUnit;
		private Label lblNoOfPackages;
		private Label lblTypeOfPackaging;
		private Label lblAdditional;
		private GroupBox groupBox7;
		private Label lblAdditionalInformation;
		private InputTextBox txtAdditionalInformation;
		private Label lblProperties;
		private GroupBox groupBox8;
		private Label lblContainsHeavyMetals;
		private Panel panel3;
		private RadioButton rbCHMDontk;
		private RadioButton rbCHMNo;
		private RadioButton rbCHMYes;
		private Label lblContainsHalogen;
		private Panel panel4;
		private RadioButton rbCHDontk;
		private RadioButton rbCHNo;
		private RadioButton rbCHYes;
		private Label lblHeatResistant;
		private Panel panel6;
		private RadioButton rbHRDontk;
		private RadioButton rbHRNo;
		private RadioButton rbHRYes;
		private Label lblFrostSafe;
		private Panel panel5;
		private RadioButton rbFSDontk;
		private RadioButton rbFSNo;
		private RadioButton rbFSYes;
		private Label lblFlashPoint;
		private InputTextBox txtFlashPoint;
		private InputTextBox txtNoOfPackages;
		private InputTextBox txtAmount;
		private Label label35;
		private DateTimePicker dtpDate;
		private Label lblDate;
		private System.Windows.Forms.CheckBox chkNotClassified;
		private TelreTia.Common.UIControls.InputTextBox txtEMSNumber;
		private System.Windows.Forms.Label lblEMSNumber;
		private TelreTia.Common.UIControls.InputTextBox txtMFAGNumber;
		private System.Windows.Forms.Label lblMFAGNumber;
		private TelreTia.Common.UIControls.InputTextBox txtIMOClass;
		private System.Windows.Forms.Label lblIMOClass;
		private TelreTia.Common.UIControls.InputTextBox txtUNNumber;
		private System.Windows.Forms.Label lblUNNumber;
		private System.Windows.Forms.Label lblDeclarationNumber;
		private TelreTia.Common.UIControls.InputTextBox txtDeclarationNumber;
		private System.Windows.Forms.CheckBox chkIMDG;
		private System.Windows.Forms.Label lblTransport;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkRID;
		private System.Windows.Forms.Label lblClassification;
		private System.Windows.Forms.CheckBox chkADR;
		private System.Windows.Forms.Label lblADRClass;
		private System.Windows.Forms.CheckBox chkPGIII;
		private System.Windows.Forms.CheckBox chkPGII;
		private System.Windows.Forms.Label lblPackingGroup;
		private System.Windows.Forms.CheckBox chkPGI;
		private System.Windows.Forms.CheckBox chkPGNone;
		private ACComboBox cboADRClass;
		private Label lblFurtherInfo;
		private InputTextBox txtFurtherInfo;
		private System.Windows.Forms.CheckBox chk_A_2;
		private System.Windows.Forms.Label lblADRClassification;
		private System.Windows.Forms.CheckBox chk_A_M;
		private System.Windows.Forms.CheckBox chk_A_9;
		private System.Windows.Forms.CheckBox chk_A_8;
		private System.Windows.Forms.CheckBox chk_A_7;
		private System.Windows.Forms.CheckBox chk_A_61;
		private System.Windows.Forms.CheckBox chk_A_52;
		private System.Windows.Forms.CheckBox chk_A_51;
		private System.Windows.Forms.CheckBox chk_A_43;
		private System.Windows.Forms.CheckBox chk_A_42;
		private System.Windows.Forms.CheckBox chk_A_41;
		private System.Windows.Forms.CheckBox chk_A_3;
		private System.Windows.Forms.CheckBox chk_A_23;
		private System.Windows.Forms.CheckBox chk_A_22;
		private System.Windows.Forms.CheckBox chk_A_21;
		private System.Windows.Forms.Label lblWasteFacility;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label lblName;
		private QuickSelectorControl wasteFacilityQuickSelector;
		private QuickSelectorControl transporterQuickSelector;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.RadioButton rbOther;
		private System.Windows.Forms.RadioButton rbWasteReception;
		private System.Windows.Forms.RadioButton rbWasteProducer;
		private System.Windows.Forms.GroupBox groupBox9;
		private Label lblTransporter;
		private System.Windows.Forms.Button btnDeclarationSelect;
		private System.Windows.Forms.Button btnEWLCode;
		private System.Windows.Forms.Button btnNOWasteCode;
		private System.Windows.Forms.Button btnDeclarationAdd;
		private System.Windows.Forms.Label lblTransporterName;
		private System.Windows.Forms.Label lblAddress2;
		private TelreTia.Common.UIControls.InputTextBox transporterAddress;
		private System.Windows.Forms.Label lblOrgNo2;
		private TelreTia.Common.UIControls.InputTextBox transporterOrgNo;
		private TelreTia.Common.UIControls.InputTextBox transporterPostNo;
		private System.Windows.Forms.Label lblPostNo2;
		private System.Windows.Forms.Label lblPostOffice2;
		private TelreTia.Common.UIControls.InputTextBox transporterPostOffice;
		private System.Windows.Forms.Label lblAddress1;
		private TelreTia.Common.UIControls.InputTextBox wasteFacilityAddress;
		private System.Windows.Forms.Label lblOrgNo1;
		private TelreTia.Common.UIControls.InputTextBox wasteFacilityOrgNo;
		private TelreTia.Common.UIControls.InputTextBox wasteFacilityPostNo;
		private System.Windows.Forms.Label lblPostNo1;
		private System.Windows.Forms.Label lblPostOffice1;
		private TelreTia.Common.UIControls.InputTextBox wasteFacilityPostOffice;
		private System.Windows.Forms.ContextMenuStrip mnuDeclarations;
		private System.Windows.Forms.CheckedListBox chklTypesOfPackaging;
		private System.Windows.Forms.CheckedListBox chklProperties;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnDeclarationSend;
		private System.Windows.Forms.Button btnDeclarationClear;
		private System.Windows.Forms.Button btnReceive;
		private System.Windows.Forms.Button btnReject;
		private System.Windows.Forms.Button btnPrintLabel;
		private System.Windows.Forms.Button btnControl;
		private System.Windows.Forms.Button btnNewControl;
		private TelreTia.Common.UIControls.InputTextBox txtPlantNo;
		private TelreTia.Common.UIControls.InputTextBox wasteFacilityPlantNo;
		private TabPage tpDeclarations;
		private Button btnSelectNone;
		private Button btnSelectAll;
		protected DataGridView declarationsList;
        private DataGridViewTextBoxColumn IDr;
        private DataGridViewCheckBoxColumn RecordDeletedr;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Label lblTotal;

		/// <summary>
		/// Raised by ProcessDeclaration after a chosen declaration has been written onto the order.
		/// </summary>
		[Category("Common"), RefreshProperties(RefreshProperties.All)]
		public event EventHandler ObjectChanged;

		[Category("Common"), RefreshProperties(RefreshProperties.All)]
		public event EventHandler EUWasteCodeChanged;

		/// <summary>
		/// The order being edited, set only through the Order property. The loading and processing
		/// methods read it without null checks, so Order must be set before UpdateReceiver,
		/// UpdateVehicle or the declaration buttons are used.
		/// </summary>
		private Order m_Order = null;
		/// <summary>
		/// The declaration currently shown. It is set by the number lookup in ObjectToControl, by
		/// the dialog in CreateMenu or by a menu item's Tag, and it is read by ProcessDeclaration,
		/// PrintDeclaration and CanSendDeclaration.
		/// </summary>
		private Deklarasjon m_Declaration = null;
		private bool m_DeclarationToControls = false;
		private bool m_AutoProcessDeclaration = false;
		/// <summary>
		/// Starts true, and SendOutgoingDeclaration returns its value once the add button handler
		/// has run.
		/// </summary>
		private bool m_DeclarationSavedNoError = true;
		private GenericCollection m_SumDeclarations = null;

		
		public TelreTia.Common.BusinessObjects.Order Order
		{
			get
			{
				return m_Order;
			}
			// The order of steps matters: client setup comes first, then m_Order, then the lists
			// and grid, and last ObjectToControl, which reads both m_Order and the client.
			set
			{
				// The flag stays true while the lists are reloaded and the order is shown, and it
				// is cleared at the end of the setter. On the no-declaration path, ObjectToControl
				// clears it sooner.
				m_DeclarationToControls = true;
				// The client lives on EDLibrary, so the first control whose Order is set creates
				// it and later controls reuse it. A failed setup sets it back to null, so the next
				// Order set tries again.
				if (EDLibrary.HazardousWasteClient == null)
				{
					EDLibrary.HazardousWasteClient = new HazardousWasteWSLibrary();
					// Without a declaration service set up (HWWebServiceAddress) the panel stays
					// disabled and the order goes on.
					try
					{
					// The address, key and user ID are each read for this computer with an empty
					// default. Only a UriFormatException is handled, so any other failure from the
					// settings or from Initialize leaves the setter before m_Order is assigned.
					EDLibrary.HazardousWasteClient.Initialize(DBAccess.GetAppSetting("HWWebServiceAddress", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value, DBAccess.GetAppSetting("HWWebServiceKey", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value, DBAccess.GetAppSetting("HWWebServiceUserID", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
					}
					catch (UriFormatException)
					{
						// The control is disabled, but the setter still goes on to assign and show
						// the order.
						EDLibrary.HazardousWasteClient = null;
						Enabled = false;
					}
				}

				m_Order = value;
				// The lists are rebuilt on every Order set, which clears the unit and ADR class
				// selections before ObjectToControl fills the controls.
				LoadCombos();
				PrepareDeclarationsGrid();
				ObjectToControl();

				
				m_DeclarationToControls = false;
			}
		}



		/// <summary>
		/// Fills the fixed choices: two units, the localized ADR classes, and one checklist entry
		/// for each packaging type and each physical property.
		/// </summary>
		private void LoadCombos()
		{
			cboUnit.Items.Clear();
			cboUnit.Items.Add("KG");
			cboUnit.Items.Add("L");
			cboUnit.SelectedIndex = -1;

			cboADRClass.Items.Clear();
			EDLibrary.LoadComboFromEnumLocalized(ref cboADRClass, typeof(ADRClasses));
			cboADRClass.SelectedIndex = -1;
			
			chklTypesOfPackaging.Items.Clear();
			// Entries follow the order that Enum.GetNames returns, so a checklist index matches
			// the enum name at that position. Each name is looked up as a resource key, and
			// GetString returns null for a key with no entry.
			foreach (object name in Enum.GetNames(typeof(TypeOfPackages)))
				chklTypesOfPackaging.Items.Add(TelreTia.Common.Editors.Properties.Resources.ResourceManager.GetString(name.ToString()));

			chklProperties.Items.Clear();
			foreach (object name in Enum.GetNames(typeof(PhysicalProperties)))
				chklProperties.Items.Add(TelreTia.Common.Editors.Properties.Resources.ResourceManager.GetString(name.ToString()));
		}
		
		/// <summary>
		/// Refreshes from the current order: ObjectToControl fetches the declaration again when the
		/// order has a number, and then the vehicle is written into the further-information box.
		/// Unlike the Order setter, this does not set m_DeclarationToControls or reload the lists.
		/// </summary>
		public void UpdateReceiver()
		{
			ObjectToControl();
			UpdateVehicle();
		}

		public void UpdateVehicle()
		{
			// Only orders with Direction false are touched, and the text is replaced whole unless
			// it already contains the registration number. With registration AB123, "AB123 tank"
			// is kept and "old note" becomes "AB123". An empty registration is contained in any
			// text, so it never overwrites.
			if (!m_Order.Direction && !txtFurtherInfo.Text.Contains(m_Order.VehicleRegNo))
				txtFurtherInfo.Text = m_Order.VehicleRegNo;
		}
		/// <summary>
		/// Chooses its path by whether the order has a declaration number. Without one, it defaults
		/// the parties and transport settings; with one, it asks the service for that declaration.
		/// </summary>
		private void ObjectToControl()
		{
			UpdateControlsEnabled();

			if (string.IsNullOrEmpty(m_Order.DeclarationHW))
			{
				try
				{
					// Cleared at once on this path, while the declaration path leaves the setter's
					// true value in place until the setter ends.
					m_DeclarationToControls = false;


					AppSetting hwDefaultProducerClientID = null;
					AppSetting hwDefaultReceiverClientID = null;

					// Both IDs are read for this computer, and any failure while reading them,
					// converting them or loading the clients goes to the empty catch below.
					hwDefaultProducerClientID = DBAccess.GetAppSetting("HWDefaultProducer", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					hwDefaultReceiverClientID = DBAccess.GetAppSetting("HWDefaultReceiver", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

					Client defaultProducer = new Client();
					defaultProducer.Read(Convert.ToInt32(hwDefaultProducerClientID.Value));
					Client defaultReceiver = new Client();
					defaultReceiver.Read(Convert.ToInt32(hwDefaultReceiverClientID.Value));


					// Direction decides which side gets a default: when true, the waste facility
					// becomes the default receiver; otherwise the supplier is cleared.
					m_Order.Supplier = m_Order.Direction ? defaultReceiver : null;
					wasteFacilityQuickSelector.SelectedObject = m_Order.Supplier;
					wasteFacilityOrgNo.Text = m_Order.Supplier.OrgNo;
					wasteFacilityPlantNo.Text = m_Order.Supplier.EcRemarks;
					wasteFacilityAddress.Text = m_Order.Supplier.Address1;
					wasteFacilityPostNo.Text = m_Order.Supplier.PostCode.Code;
					wasteFacilityPostOffice.Text = m_Order.Supplier.PostCode.PostOffice;

					// The client is the mirror case and takes the default producer only when
					// Direction is false.
					m_Order.Client = m_Order.Direction ? null : defaultProducer;
					producerQuickSelector.SelectedObject = m_Order.Client;
					txtOrgNo.Text = m_Order.Client.OrgNo;
					txtPlantNo.Text = m_Order.Client.EcRemarks;
					txtAddress.Text = m_Order.Client.Address1;
					txtPostNo.Text = m_Order.Client.PostCode.Code;
					txtPostOffice.Text = m_Order.Client.PostCode.PostOffice;
					// The first contact and its first phone number are shown, and an empty contact
					// list clears both the selector and the phone box.
					contactQuickSelector.SelectedObject = m_Order.Client.Contacts.Count > 0 ? m_Order.Client.Contacts[0] : null;
					txtContactPhone.Text = m_Order.Client.Contacts.Count > 0 ? (m_Order.Client.Contacts[0] as ClientContact).Tel1 : string.Empty;
				}
				catch
				{
					// Without the default producer and receiver set for this computer (HWDefaultProducer,
					// HWDefaultReceiver) the parties are not defaulted; the rest below still is.
				}

				// Only Direction true ticks the box; otherwise the box keeps its current state.
				if (m_Order.Direction)
					chkNotClassified.Checked = true;

				// Runs the transporter handler directly with a null sender and null arguments, so
				// the handler must not depend on them.
				TransporterChanged(null, null);
            }
			else
			{
				//Retrieve declaration
				try
				{
                    // The wait cursor covers only the service call, and the catch resets it as
                    // well in case the call throws.
                    this.Cursor = Cursors.WaitCursor;
                    Deklarasjoner d = EDLibrary.HazardousWasteClient.GetDeclarationsByNumber(m_Order.DeclarationHW);
                    this.Cursor = Cursors.Default;
                    // Exactly one match is accepted. Zero or several matches are turned into an
                    // exception and handled the same way as a connection failure.
                    if (d.Deklarasjon.Count == 1)
                    {
                        m_Declaration = d.Deklarasjon[0];
                        DeclarationToControls();
                    }
                    else
                        throw new Exception("Declaration not found!");
                }
				catch (Exception ex)
				{
					this.Cursor = Cursors.Default;
					// Any failure disables the whole control and shows the message. The order
					// keeps its declaration number, so a later Order set or UpdateReceiver tries
					// the lookup again.
					this.Enabled = false;
					lblStatus.Text = "Status: Kan ikke koble";
					MessageBox.Show(ex.Message, TelreTia.Common.Editors.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void ControlToObject()
		{
		}
		private void txtNotes2_TextChanged(object sender, System.EventArgs e)
		{
		
		}
		[Category("Common"), RefreshProperties(RefreshProperties.All)]
		public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;

		public void UpdateLanguage()
		{
			// A Text set on the control overrides the resource heading, and an empty or null Text
			// falls back to it.
			lblWazardousWaste.Text = string.IsNullOrEmpty(this.Text) ? TelreTia.Common.Editors.Properties.Resources.HazardousWaste : this.Text;
			tpWasteSpec.Text = TelreTia.Common.Editors.Properties.Resources.WasteSpecification;
			tpClassification.Text = TelreTia.Common.Editors.Properties.Resources.TransportClassification;
			tpWasteReception.Text = TelreTia.Common.Editors.Properties.Resources.WasteReceptionAndTransporter;

			lblDeclarationNumber.Text = TelreTia.Common.Editors.Properties.Resources.DeclarationNumber;
			lblProducer.Text = TelreTia.Common.Editors.Properties.Resources.Producer;
			lblProducerName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
			// The producer, waste facility and transporter groups share one caption per field, set
			// through chained assignment.
			lblOrgNo.Text = lblOrgNo1.Text = lblOrgNo2.Text = TelreTia.Common.Editors.Properties.Resources.OrgNo;
			lblAddress.Text = lblAddress1.Text = lblAddress2.Text = TelreTia.Common.Editors.Properties.Resources.Address;
			lblPostNo.Text = lblPostNo1.Text = lblPostNo2.Text = TelreTia.Common.Editors.Properties.Resources.PostNo;
			lblPostOffice.Text = lblPostOffice1.Text = lblPostOffice2.Text = TelreTia.Common.Editors.Properties.Resources.PostOffice;
			lblContactPerson.Text = TelreTia.Common.Editors.Properties.Resources.ContactPerson;
			lblWaste.Text = TelreTia.Common.Editors.Properties.Resources.Waste;
			rbHazardous.Text = TelreTia.Common.Editors.Properties.Resources.Hazardous;
			rbRadioactive.Text = TelreTia.Common.Editors.Properties.Resources.Radioactive;
			rbHazardousRadioactive.Text = TelreTia.Common.Editors.Properties.Resources.HazardousAndRadioactive;
			lblNOWasteCode.Text = TelreTia.Common.Editors.Properties.Resources.NOWasteCode;
			lblNODescription.Text = TelreTia.Common.Editors.Properties.Resources.Description;
			lblEWLCode.Text = TelreTia.Common.Editors.Properties.Resources.EWLCode;
			lblEWLDescription.Text = TelreTia.Common.Editors.Properties.Resources.Description;
			lblOrigin.Text = TelreTia.Common.Editors.Properties.Resources.Origin;
			lblCounty.Text = TelreTia.Common.Editors.Properties.Resources.County;
			lblComesFrom.Text = TelreTia.Common.Editors.Properties.Resources.ComesFrom;
			rbBusinessActivities.Text = TelreTia.Common.Editors.Properties.Resources.BusinessActivities;
			rbHouseholds.Text = TelreTia.Common.Editors.Properties.Resources.Households;
			lblAmount.Text = lblAmount1.Text = TelreTia.Common.Editors.Properties.Resources.Quantity;
			lblUnit.Text = TelreTia.Common.Editors.Properties.Resources.Unit;
			lblNoOfPackages.Text = TelreTia.Common.Editors.Properties.Resources.NoOfPackages;
			lblTypeOfPackaging.Text = TelreTia.Common.Editors.Properties.Resources.TypeOfPackaging;
			lblAdditional.Text = TelreTia.Common.Editors.Properties.Resources.Additional;
			lblAdditionalInformation.Text = TelreTia.Common.Editors.Properties.Resources.AdditionalInformation;
			lblProperties.Text = TelreTia.Common.Editors.Properties.Resources.Properties;
			lblPhysicalProp20.Text = TelreTia.Common.Editors.Properties.Resources.PhysicalProp20C;
			lblContainsHeavyMetals.Text = TelreTia.Common.Editors.Properties.Resources.ContainsHeavyMetals;
			lblContainsHalogen.Text = TelreTia.Common.Editors.Properties.Resources.ContainsHalogen;
			lblFrostSafe.Text = TelreTia.Common.Editors.Properties.Resources.FrostSafe;
			lblHeatResistant.Text = TelreTia.Common.Editors.Properties.Resources.HeatResistant;
			lblFlashPoint.Text = TelreTia.Common.Editors.Properties.Resources.FlashPoint;
			// The four yes, no and don't-know radio groups all get the same three captions.
			rbCHYes.Text = rbCHMYes.Text = rbFSYes.Text = rbHRYes.Text = TelreTia.Common.Editors.Properties.Resources.Yes;
			rbCHNo.Text = rbCHMNo.Text = rbFSNo.Text = rbHRNo.Text = TelreTia.Common.Editors.Properties.Resources.No;
			rbCHDontk.Text = rbCHMDontk.Text = rbFSDontk.Text = rbHRDontk.Text = TelreTia.Common.Editors.Properties.Resources.IDontKnow;
			lblTransport.Text = TelreTia.Common.Editors.Properties.Resources.Transport;
			lblClassification.Text = TelreTia.Common.Editors.Properties.Resources.Classification;
			chkNotClassified.Text = TelreTia.Common.Editors.Properties.Resources.NotClassifiedDangerousWaste;
			lblUNNumber.Text = TelreTia.Common.Editors.Properties.Resources.UNNumber;
			lblADRClass.Text = TelreTia.Common.Editors.Properties.Resources.ADRClass;
			lblPackingGroup.Text = TelreTia.Common.Editors.Properties.Resources.PackingGroup;
			chkPGNone.Text = TelreTia.Common.Editors.Properties.Resources.None;
			lblIMOClass.Text = TelreTia.Common.Editors.Properties.Resources.IMOClass;
			lblMFAGNumber.Text = TelreTia.Common.Editors.Properties.Resources.MFAGNumber;
			lblEMSNumber.Text = TelreTia.Common.Editors.Properties.Resources.EMSNumber;
			lblFurtherInfo.Text = TelreTia.Common.Editors.Properties.Resources.FurtherInformation;
			lblDate.Text = TelreTia.Common.Editors.Properties.Resources.Date;
			lblADRClassification.Text = TelreTia.Common.Editors.Properties.Resources.ADRClassification;
			lblWasteFacility.Text = TelreTia.Common.Editors.Properties.Resources.WasteFacility;
			lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
			lblTransporter.Text = TelreTia.Common.Editors.Properties.Resources.Transporter;
			rbWasteProducer.Text = TelreTia.Common.Editors.Properties.Resources.WasteProducer;
			rbWasteReception.Text = TelreTia.Common.Editors.Properties.Resources.WasteReceptionFacility;
			rbOther.Text = TelreTia.Common.Editors.Properties.Resources.Other;
			lblTransporterName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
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

		internal void DisableInputControls(bool disabled)
		{
		}
		private void btnDeclarationSelect_Click(object sender, EventArgs e)
		{
			try
			{
				// The wait cursor stays on while the modal dialog is open and while the chosen
				// declaration is processed. Any exception from either is shown in the message box,
				// and finally resets the cursor.
				this.Cursor = Cursors.WaitCursor;
				CreateMenu(null);
		        this.Cursor = Cursors.Default;
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TelreTia.Common.Editors.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Passes the given declarations and the order's Direction to the dialog, and nothing
		/// changes unless the dialog closes with OK.
		/// </summary>
		private void CreateMenu (Deklarasjoner declarations)
		{
			HWDeclarations dlg = new HWDeclarations();
			dlg.Declarations = declarations;
			dlg.Direction = m_Order.Direction;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// A null selection makes ProcessDeclaration return at once, but
				// DeclarationToControls still runs.
				m_Declaration = dlg.SelectedDeclaration;
				ProcessIncomingDeclaration();
			}
		}

		private void Item_Click(object sender, EventArgs e)
		{
			// Menu items carry their declaration in Tag. A tag of another type becomes null
			// through the as cast and is handled like an empty selection.
			m_Declaration = (sender as ToolStripMenuItem).Tag as Deklarasjon;
			ProcessIncomingDeclaration();
		}

		/// <summary>
		/// The order is updated first, and ObjectChanged fires before the controls are filled from
		/// the declaration.
		/// </summary>
		private void ProcessIncomingDeclaration()
		{
			ProcessDeclaration();
			DeclarationToControls();
		}

		/// <summary>
		/// Copies a chosen declaration onto the order in this order: its number, then the supplier,
		/// client and transporter, then the post code and county found from the declaration's
		/// Kommunenr.
		/// </summary>
		private void ProcessDeclaration()
		{
			if (m_Declaration == null)
				return;

			// Storing the number means later calls to ObjectToControl fetch this declaration from
			// the service instead of defaulting the parties.
			m_Order.DeclarationHW = m_Declaration.Nummer;

			ProcessSupplier();
			ProcessClient();
			ProcessTransporter();

			if (!string.IsNullOrEmpty(m_Declaration.Kommunenr))
			{
				GenericCollection counties = new GenericCollection("PostCodes");
				// Leading zeros are trimmed and quotes are doubled, and the match is a substring
				// LIKE. For example, Kommunenr "0123" becomes "123" and matches CountyNo "123" as
				// well as "1234".
				counties.Criteria = "RecordDeleted = 0 AND CountyNo like '%" + m_Declaration.Kommunenr.TrimStart('0').Replace("'", "''") + "%'";
				counties.ReadCollection();
				// The first post code read wins. With no match, the order's post code and county
				// stay as they were.
				if (counties.Count > 0)
				{
					m_Order.PostCode = counties[0] as PostCode;
					// The stored county number is the post code's CalculatedCountyNo, not the
					// Kommunenr text itself.
					m_Order.CountyNo = (counties[0] as PostCode).CalculatedCountyNo.ToString();
				}
			}
			// Raised only after a non-null declaration has been copied, and only when a handler is
			// attached.
			if (ObjectChanged != null)
				ObjectChanged(this, new EventArgs());
		}
	}
}
