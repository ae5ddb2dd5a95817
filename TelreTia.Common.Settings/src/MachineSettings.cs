/*
 * Exposes per-machine application settings as typed properties for a localized property grid, each
 * property backed by an AppSetting record that is loaded lazily from the database. A getter
 * fetches its record on first read, caches it in a field and appends it to a shared collection,
 * and the setter then writes into that cached record's string Value, converting enums, numbers and
 * booleans to and from text. Save walks the shared collection and writes the changed records with
 * their change logs, and IsDirty reads the same collection. Reset drops the cached records so the
 * next reads go back to the database. Two settings hold client IDs and keep a cached Client object
 * alongside the stored text.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Design;
using System.Resources;

using TelreTia.Common.Payments;
using TelreTia.Common.Localization;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Settings
{
	#region MachineSettings

	/// <summary>
	/// This custom object represent the machine settings from the database
	/// </summary>
	public class MachineSettings : GlobalizedObject
	{
		#region Variables

		/// <summary>
		/// This collection holds every setting that has been loaded, in first-read order. Save and
		/// IsDirty work only over this collection.
		/// </summary>
		private GenericCollection m_MachineSettings = new GenericCollection("AppSetting");

		// General
		private AppSetting  m_PrinterName = null;
		/// <summary>
		/// Each AppSetting field below starts null and is filled by its property getter on first
		/// read. A null field is what tells the getter the record still has to be fetched, and
		/// Reset sets the fields back to null.
		/// </summary>
		private AppSetting m_TicketTemplate = null;
		private AppSetting m_WeightTemplate = null;

		/// <summary>
		/// m_PrintStatus is the one flag typed as BooleanExtended, whose load default is Inherited.
		/// The other flag fields hold BooleanExtendedNoInherited values, and all of them are stored
		/// as integer text.
		/// </summary>
		private AppSetting m_PrintStatus = null;
		private AppSetting m_ReciptCopies = null;

		// CardPayment
		private AppSetting m_CardPayment = null;
		/// <summary>
		/// The card terminal fields hold plain text, except m_TerminalType, whose text is the
		/// integer of a CardPaymentDevices value.
		/// </summary>
		private AppSetting m_CardAuthorization = null;
		private AppSetting m_TerminalType = null;
		private AppSetting m_TerminalIPAddress = null;
		private AppSetting m_TerminalBaxNumber = null;
		private AppSetting m_TerminalBankAddress = null;

		// Shipping notes
		private AppSetting m_ShippingNotesTemplate = null;
		/// <summary>
		/// Shipping-note numbering uses two separate records, current and maximum, each loaded and
		/// saved on its own. Save writes only whichever of the pair was read and changed.
		/// </summary>
		private AppSetting m_ShippingNotesCopies = null;
		private AppSetting m_ShippingNotesCurrentNumber = null;
		private AppSetting m_ShippingNotesMaxNumber = null;
		private AppSetting m_ShippingNotesPrinterName = null;
		private AppSetting m_ShippingNotesPrintStatus = null;

		// Invoice
		private AppSetting m_InvoiceTemplate = null;
		/// <summary>
		/// The invoice fields mirror the shipping-note fields one to one, each under its own
		/// database key, so changing one group never touches the other.
		/// </summary>
		private AppSetting m_InvoiceCopies = null;
		private AppSetting m_InvoiceCurrentNumber = null;
		private AppSetting m_InvoiceMaxNumber = null;
		private AppSetting m_InvoicePrinterName = null;
		private AppSetting m_InvoicePrintStatus = null;

        /// <summary>
        /// m_DMPrintStatus is loaded with key DMPrintStatus and default No, and it is
        /// machine-scoped through the computer name passed on load.
        /// </summary>
        private AppSetting m_DMPrintStatus           = null;

		/// <summary>
		/// The database keys for these two differ from the field names: m_ProcessInput uses
		/// ProcessInputOrders and m_ExportEnabled uses ExportEnabled.
		/// </summary>
		private AppSetting m_ProcessInput         = null;
		private AppSetting m_ExportEnabled           = null;
		// Camera
		private AppSetting m_CameraIPAddress = null;
		/// <summary>
		/// The camera fields are all text apart from m_UseIPFaceCamera, a flag stored as integer
		/// text. None of their properties is browsable.
		/// </summary>
		private AppSetting m_CameraType = null;
		private AppSetting m_CameraUsername = null;
		private AppSetting m_CameraPassword = null;
		private AppSetting m_UseIPFaceCamera = null;
		//camera Mail
		private AppSetting m_ExchangeServer = null;
		/// <summary>
		/// The mail fields are all text, including the port, which is never parsed to a number
		/// here.
		/// </summary>
		private AppSetting m_ExchangeUser = null;
		private AppSetting m_ExchangePassword = null;
		private AppSetting m_MailFrom = null;
		private AppSetting m_ExchangeServerPort = null;

		// Finger Print
		private AppSetting m_FingerprintReader = null;

		// Cash Drawer
		private AppSetting m_CashDrawer = null;

		//Scale Audio
		private AppSetting m_UseScaleAudio = null;
		/// <summary>
		/// m_ScaleAudioWeightThreshold backs the only decimal-typed property, and its text is read
		/// with decimal.Parse.
		/// </summary>
		private AppSetting m_ScaleAudioWeightThreshold = null;

		// Hazardous waste
		private AppSetting m_HWLabelTemplate = null;
		/// <summary>
		/// The hazardous-waste fields cover label and declaration output, a declaration counter
		/// pair, web-service access, and the two default clients stored as IDs.
		/// </summary>
		private AppSetting m_HWLabelPrinter = null;
		private AppSetting m_HWLabelCopies = null;
		private AppSetting m_HWDeclarationTemplate = null;
		private AppSetting m_HWDeclarationPrinter = null;
		private AppSetting m_HWDeclarationCopies = null;
        /// <summary>
        /// These two counters are independent integer records, like the shipping-note and invoice
        /// pairs.
        /// </summary>
        private AppSetting m_HWDeclarationsCurrentNumber = null;
        private AppSetting m_HWDeclarationsMaxNumber = null;
		/// <summary>
		/// The web-service address, key and user ID are stored and returned as the exact text
		/// entered.
		/// </summary>
		private AppSetting m_HWWebServiceAddress = null;
		private AppSetting m_HWWebServiceKey = null;
		private AppSetting m_HWWebServiceUserID = null;
		/// <summary>
		/// m_HWDefaultReceiver holds a client ID as text. An empty value means no receiver is set,
		/// and the getter then skips the client lookup.
		/// </summary>
		private AppSetting m_HWDefaultReceiver = null;
		/// <summary>
		/// This cached client is returned by DefaultReceiver. It is loaded once from the stored ID
		/// while still new, and is replaced whenever the property is set.
		/// </summary>
		private Client m_Client = new Client();
		/// <summary>
		/// m_HWDefaultProducer holds the producer's client ID as text, with empty meaning none. It
		/// pairs with m_Supplier the way the receiver record pairs with m_Client.
		/// </summary>
		private AppSetting m_HWDefaultProducer = null;
		/// <summary>
		/// This cached client is returned by DefaultProducer. It follows the same one-time load
		/// rule as m_Client.
		/// </summary>
		private Client m_Supplier = new Client();

		// DeviceManager
		private AppSetting m_DeviceManager         = null;
		/// <summary>
		/// m_MediaPath, like m_DeviceManager, is stored under a key that has the computer name
		/// built into it, instead of passing the computer name as an argument.
		/// </summary>
		private AppSetting m_MediaPath             = null;


		/// <summary>
		/// Reset leaves m_Machine unchanged, so after a reset DeviceManager still builds its key
		/// from the same machine name.
		/// </summary>
		private string m_Machine;

		#endregion

		#region Constructor

		/// <summary>
		/// The machine name is stored in m_Machine, but the getters look settings up by
		/// ManagerLibrary.ComputerNameInRealEnvironment instead; only DeviceManager uses
		/// m_Machine, in the management application.
		/// </summary>
		public MachineSettings( ResourceManager rm, CultureInfo culture, string machine)
		{
			// The culture and resource manager go straight to the base class. The constructor
			// loads no settings, so building the object costs no database access.
			base.Culture = culture;
			base.ResMan = rm;
			this.m_Machine = machine;
		}

		#endregion

		#region Properties

		#region AppSettings

		/// <summary>
		/// The PrinterProperty editor gives the grid a printer picker, and only the chosen printer
		/// name is kept, as plain text.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("DepartmentSettings_Printer_Name",Description="DepartmentSettings_Printer_Description", Category="DepartmentSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public string PrinterName
		{
			get 
			{
				if (m_PrinterName == null) 
				{
					// Every getter follows the same pattern. On first access it loads the setting
					// for this computer, passing ManagerLibrary.ComputerNameInRealEnvironment with
					// the given default, and adds it to m_MachineSettings so Save and IsDirty can
					// see it. A setter called before its getter would find the field still null,
					// so the property grid must read each value before it writes it.
					m_PrinterName = DBAccess.GetAppSetting("PrinterName", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_PrinterName);
				}

				// The text is returned as stored, untrimmed and unchecked, so an empty string
				// reaches the caller unchanged.
				return m_PrinterName.Value;
			}
			set
			{
				// The setters assume the getter has already loaded the field.
				m_PrinterName.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// DefaultValue(Inherited) matches the default passed on load. The grid therefore shows
		/// Inherited in normal type and Yes or No in bold as changed values.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtended.Inherited)]
		[GlobalizedProperty("ApplicationSettings_PrintStatus_Name",Description="ApplicationSettings_PrintStatus_Description", Category="ApplicationSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtended PrintStatus
		{
			get 
			{
				if (m_PrintStatus == null) 
				{
					// The enum is cast to int so the default goes in as the same integer text the
					// getter parses back.
					m_PrintStatus = DBAccess.GetAppSetting("PrintStatus",(int)BooleanExtended.Inherited, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_PrintStatus);
				}

				// The enum is stored as its integer text. Int32.Parse throws if the stored value
				// is not a valid integer.
				return (BooleanExtended)Int32.Parse(m_PrintStatus.Value);
			}
			set
			{
				// Writing the number rather than the name keeps the round trip exact: a value set
				// here comes back unchanged through Int32.Parse and the cast.
				m_PrintStatus.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// Browsable(false) hides this property in the grid. Code that reads it still loads the
		/// record and adds it to the collection that Save writes.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("MachineSettings_WeightTemplate_Name",Description="MachineSettings_WeightTemplate_Description", Category="MachineSettings_General_Category")]
		[Category("MachineSettings")]
		public BooleanExtendedNoInherited WeightTemplate
		{
			get 
			{
				if (m_WeightTemplate == null) 
				{
					// The default No is passed as its integer so the stored form matches the parse
					// in the return below.
					m_WeightTemplate = DBAccess.GetAppSetting("WeightTemplate",(int)BooleanExtendedNoInherited.No, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_WeightTemplate);
				}

				return (BooleanExtendedNoInherited)Int32.Parse(m_WeightTemplate.Value);
			}
			set
			{
				m_WeightTemplate.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// The FileProperty editor lets the user choose a file. Only the path text is stored, and
		/// nothing here checks that the file exists.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( FileProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("DepartmentSettings_TicketTemplate_Name",Description="DepartmentSettings_TicketTemplate_Description", Category="DepartmentSettings_Printer_Category")]
		[Category("DepartmentSettings")]
		public string TicketTemplate
		{
			get 
			{
				if (m_TicketTemplate == null) 
				{
					m_TicketTemplate = DBAccess.GetAppSetting("TicketTemplate", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_TicketTemplate);
				}

				return m_TicketTemplate.Value;
			}
			set
			{
				// value.ToString() throws for null, so clearing the template means assigning an
				// empty string.
				m_TicketTemplate.Value = value.ToString();
			} 
		}

		/// <summary>
		/// CardAuthorization has no editor or default attribute and is stored as the text entered.
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("MachineSettings_CardAuthorization_Name",Description="MachineSettings_CardAuthorization_Description", Category="MachineSettings_CardPayment_Category")]
		[Category("MachineSettings")]
		public string CardAuthorization
		{
			get 
			{
				if (m_CardAuthorization == null) 
				{
					m_CardAuthorization = DBAccess.GetAppSetting("CardAuthorization", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_CardAuthorization);
				}

				return m_CardAuthorization.Value;
			}
			set
			{
				m_CardAuthorization.Value = value.ToString();
			} 
		}

		/// <summary>
		/// DefaultValue(None) matches the load default, so a machine without its own record shows
		/// None.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(CardPaymentDevices.None)]
		[GlobalizedProperty("MachineSettings_TerminalType_Name",Description="MachineSettings_TerminalType_Description", Category="MachineSettings_CardPayment_Category")]
		[Category("MachineSettings")]
		public CardPaymentDevices TerminalType
		{
			get 
			{
				if (m_TerminalType == null) 
				{
					// None is cast to its integer here for the same reason as the other enum
					// defaults: the getter parses integers back.
					m_TerminalType = DBAccess.GetAppSetting("TerminalType", (int)CardPaymentDevices.None, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_TerminalType);
				}

				// Values that match no CardPaymentDevices member still cast without error and come
				// back as a number with no name.
				return (CardPaymentDevices)Int32.Parse(m_TerminalType.Value);
			}
			set
			{
				// Setting a value writes its integer, for example the number behind a chosen
				// CardPaymentDevices member, never its name.
				m_TerminalType.Value = Convert.ToString((int)value);
			}
		}
		/// <summary>
		/// The terminal address is free text, and no address format is checked on write or read.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("MachineSettings_TerminalIPAddress_Name",Description="MachineSettings_TerminalIPAddress_Description", Category="MachineSettings_CardPayment_Category")]
		[Category("MachineSettings")]
		public string TerminalIPAddress
		{
			get 
			{
				if (m_TerminalIPAddress == null) 
				{
					m_TerminalIPAddress = DBAccess.GetAppSetting("TerminalIPAddress", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_TerminalIPAddress);
				}

				return m_TerminalIPAddress.Value;
			}
			set
			{
				// Convert.ToString of a string returns that same string and gives null for null.
				// The setters that call value.ToString() would throw instead.
				m_TerminalIPAddress.Value = Convert.ToString(value);
			}
		}
        
		/// <summary>
		/// The value is kept as text, so the number is stored exactly as typed, leading zeros
		/// included.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("MachineSettings_TerminalBaxNumber_Name",Description="MachineSettings_TerminalBaxNumber_Description", Category="MachineSettings_CardPayment_Category")]
		[Category("MachineSettings")]
		public string TerminalBaxNumber
		{
			get 
			{
				if (m_TerminalBaxNumber == null) 
				{
					m_TerminalBaxNumber = DBAccess.GetAppSetting("TerminalBaxNumber", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_TerminalBaxNumber);
				}

				return m_TerminalBaxNumber.Value;
			}
			set
			{
				m_TerminalBaxNumber.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// This is free text like the other terminal fields, loaded under key TerminalBankAddress.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("MachineSettings_TerminalBankAddress_Name",Description="MachineSettings_TerminalBankAddress_Description", Category="MachineSettings_CardPayment_Category")]
		[Category("MachineSettings")]
		public string TerminalBankAddress
		{
			get 
			{
				if (m_TerminalBankAddress == null) 
				{
					m_TerminalBankAddress = DBAccess.GetAppSetting("TerminalBankAddress", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_TerminalBankAddress);
				}

				return m_TerminalBankAddress.Value;
			}
			set
			{
				m_TerminalBankAddress.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// A key of its own, separate from PrinterName, lets shipping notes go to a different
		/// printer from the general one.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_ShippingNotesPrinter_Name",Description="MachineSettings_ShippingNotesPrinter_Description", Category="MachineSettings_ShippingNotes_Category")]
		[Category("MachineSettings")]
		public string ShippingNotesPrinterName
		{
			get 
			{
				if (m_ShippingNotesPrinterName == null) 
				{
					m_ShippingNotesPrinterName = DBAccess.GetAppSetting("ShippingNotesPrinterName", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ShippingNotesPrinterName);
				}

				return m_ShippingNotesPrinterName.Value;
			}
			set
			{
				m_ShippingNotesPrinterName.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// The shipping-note template path is chosen through the same file editor as the ticket
		/// template and stored as plain text.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( FileProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_ShippingNotesTemplate_Name",Description="MachineSettings_ShippingNotesTemplate_Description", Category="MachineSettings_ShippingNotes_Category")]
		[Category("MachineSettings")]
		public string ShippingNotesTemplate
		{
			get 
			{
				if (m_ShippingNotesTemplate == null) 
				{
					m_ShippingNotesTemplate = DBAccess.GetAppSetting("ShippingNotesTemplate", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ShippingNotesTemplate);
				}

				return m_ShippingNotesTemplate.Value;
			}
			set
			{
				m_ShippingNotesTemplate.Value = value.ToString();
			} 
		}

		/// <summary>
		/// DefaultValue(1) matches the load default, so the grid shows one copy in normal type and
		/// any other count in bold.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(1)]
		[GlobalizedProperty("MachineSettings_ShippingNotesCopies",Description="MachineSettings_ShippingNotesCopies_Description", Category="MachineSettings_ShippingNotes_Category")]
		[Category("MachineSettings")]
		public int ShippingNotesCopies
		{
			get 
			{
				if (m_ShippingNotesCopies == null) 
				{
					// The default of one copy applies only when no row exists for this machine.
					m_ShippingNotesCopies = DBAccess.GetAppSetting("ShippingNotesCopies",1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ShippingNotesCopies);
				}

				// Parsing uses the current culture, so the value must be plain digits. Anything
				// else throws a FormatException when the property is read.
				return Int32.Parse(m_ShippingNotesCopies.Value);
			}
			set
			{
				// An int is written as plain digits, for example 3 becomes "3", which Int32.Parse
				// in the getter reads back. No range is enforced, so a zero or negative count is
				// stored as given.
				m_ShippingNotesCopies.Value = Convert.ToString(value);
			}
		}
        
		/// <summary>
		/// The default is 0 on both the attribute and the load call, so a machine without a record
		/// shows 0.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_ShippingNotesCurrentNumber",Description="MachineSettings_ShippingNotesCurrentNumber_Description", Category="MachineSettings_ShippingNotes_Category")]
		[Category("MachineSettings")]
		public int ShippingNotesCurrentNumber
		{
			get 
			{
				if (m_ShippingNotesCurrentNumber == null)
				{
					m_ShippingNotesCurrentNumber = DBAccess.GetAppSetting("ShippingNotesCurrentNumber",0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ShippingNotesCurrentNumber);
				}

				// Current and maximum numbers are plain integers stored separately. Nothing here
				// checks that current stays below max or bumps the counter when a document is
				// issued.
				return Int32.Parse(m_ShippingNotesCurrentNumber.Value);
			}
			set
			{
				m_ShippingNotesCurrentNumber.Value = Convert.ToString(value);
			}
		}
        
		/// <summary>
		/// The maximum also defaults to 0 and is stored apart from the current number.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_ShippingNotesMaxNumber",Description="MachineSettings_ShippingNotesMaxNumber_Description", Category="MachineSettings_ShippingNotes_Category")]
		[Category("MachineSettings")]
		public int ShippingNotesMaxNumber
		{
			get 
			{
				if (m_ShippingNotesMaxNumber == null) 
				{
					m_ShippingNotesMaxNumber = DBAccess.GetAppSetting("ShippingNotesMaxNumber",0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ShippingNotesMaxNumber);
				}

				// A stored value beyond the Int32 range makes Int32.Parse throw an
				// OverflowException when the property is read.
				return Int32.Parse(m_ShippingNotesMaxNumber.Value);
			}
			set
			{
				m_ShippingNotesMaxNumber.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The shipping-note print flag defaults to No and is held as integer text like the other
		/// BooleanExtendedNoInherited settings.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("MachineSettings_ShippingNotesPrintStatus_Name",Description="MachineSettings_ShippingNotesPrintStatus_Description", Category="MachineSettings_ShippingNotes_Category")]
		[Category("MachineSettings")]
		public BooleanExtendedNoInherited ShippingNotesPrintStatus
		{
			get 
			{
				if (m_ShippingNotesPrintStatus == null) 
				{
					m_ShippingNotesPrintStatus = DBAccess.GetAppSetting("ShippingNotesPrintStatus",(int)BooleanExtendedNoInherited.No, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ShippingNotesPrintStatus);
				}

				return (BooleanExtendedNoInherited)Int32.Parse(m_ShippingNotesPrintStatus.Value);
			}
			set
			{
				m_ShippingNotesPrintStatus.Value = Convert.ToString((int)value);
			}
		}
        
		/// <summary>
		/// The invoice printer name has its own key, so invoices can use a different printer from
		/// shipping notes.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_InvoicePrinter_Name",Description="MachineSettings_InvoicePrinter_Description", Category="MachineSettings_Invoice_Category")]
		[Category("MachineSettings")]
		public string InvoicePrinterName
		{
			get 
			{
				if (m_InvoicePrinterName == null) 
				{
					m_InvoicePrinterName = DBAccess.GetAppSetting("InvoicePrinterName", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_InvoicePrinterName);
				}

				return m_InvoicePrinterName.Value;
			}
			set
			{
				m_InvoicePrinterName.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// The invoice template path is picked with the file editor, and the file itself is not
		/// opened or checked here.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( FileProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_InvoiceTemplate_Name",Description="MachineSettings_InvoiceTemplate_Description", Category="MachineSettings_Invoice_Category")]
		[Category("MachineSettings")]
		public string InvoiceTemplate
		{
			get 
			{
				if (m_InvoiceTemplate == null) 
				{
					m_InvoiceTemplate = DBAccess.GetAppSetting("InvoiceTemplate", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_InvoiceTemplate);
				}

				return m_InvoiceTemplate.Value;
			}
			set
			{
				m_InvoiceTemplate.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// Invoice copies default to 1, both in the grid attribute and in the load call.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(1)]
		[GlobalizedProperty("MachineSettings_InvoiceCopies",Description="MachineSettings_InvoiceCopies_Description", Category="MachineSettings_Invoice_Category")]
		[Category("MachineSettings")]
		public int InvoiceCopies
		{
			get 
			{
				if (m_InvoiceCopies == null) 
				{
					m_InvoiceCopies = DBAccess.GetAppSetting("InvoiceCopies",1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_InvoiceCopies);
				}

				return Int32.Parse(m_InvoiceCopies.Value);
			}
			set
			{
				m_InvoiceCopies.Value = Convert.ToString(value);
			}
		}
        
		/// <summary>
		/// The current invoice number defaults to 0 and is saved independently of InvoiceMaxNumber.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_InvoiceCurrentNumber",Description="MachineSettings_InvoiceCurrentNumber_Description", Category="MachineSettings_Invoice_Category")]
		[Category("MachineSettings")]
		public int InvoiceCurrentNumber
		{
			get 
			{
				if (m_InvoiceCurrentNumber == null)
				{
					m_InvoiceCurrentNumber = DBAccess.GetAppSetting("InvoiceCurrentNumber",0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_InvoiceCurrentNumber);
				}

				return Int32.Parse(m_InvoiceCurrentNumber.Value);
			}
			set
			{
				m_InvoiceCurrentNumber.Value = Convert.ToString(value);
			}
		}
        
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_InvoiceMaxNumber",Description="MachineSettings_InvoiceMaxNumber_Description", Category="MachineSettings_Invoice_Category")]
		[Category("MachineSettings")]
		public int InvoiceMaxNumber
		{
			get 
			{
				if (m_InvoiceMaxNumber == null) 
				{
					m_InvoiceMaxNumber = DBAccess.GetAppSetting("InvoiceMaxNumber",0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_InvoiceMaxNumber);
				}

				return Int32.Parse(m_InvoiceMaxNumber.Value);
			}
			set
			{
				m_InvoiceMaxNumber.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The default is No, matching the DefaultValue attribute.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("MachineSettings_InvoicePrintStatus_Name",Description="MachineSettings_InvoicePrintStatus_Description", Category="MachineSettings_Invoice_Category")]
		[Category("MachineSettings")]
		public BooleanExtendedNoInherited InvoicePrintStatus
		{
			get 
			{
				if (m_InvoicePrintStatus == null) 
				{
					m_InvoicePrintStatus = DBAccess.GetAppSetting("InvoicePrintStatus",(int)BooleanExtendedNoInherited.No, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_InvoicePrintStatus);
				}

				return (BooleanExtendedNoInherited)Int32.Parse(m_InvoicePrintStatus.Value);
			}
			set
			{
				m_InvoicePrintStatus.Value = Convert.ToString((int)value);
			}
        }

		/// <summary>
		/// The attributes place this property in the DepartmentSettings category, yet it is loaded
		/// per computer like every other record here.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_DMPrintStatus_Name",Description="ApplicationSettings_DMPrintStatus_Description", Category="ApplicationSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited DMPrintStatus
        {
            get
            {
                if (m_DMPrintStatus == null)
                {
                    m_DMPrintStatus = DBAccess.GetAppSetting("DMPrintStatus", (int)BooleanExtendedNoInherited.No, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                    m_MachineSettings.Add(m_DMPrintStatus);
                }

                return (BooleanExtendedNoInherited)Int32.Parse(m_DMPrintStatus.Value);
            }
            set
            {
                m_DMPrintStatus.Value = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// The property and its database key are both named ProcessInputOrders, while its field is
		/// m_ProcessInput. The key string is what finds stored rows, so it has to stay as it is.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ProcessInput_Name",Description="ApplicationSettings_ProcessInput_Description", Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ProcessInputOrders
		{
			get 
			{
				if (m_ProcessInput == null) 
				{
					m_ProcessInput = DBAccess.GetAppSetting("ProcessInputOrders", (int)BooleanExtendedNoInherited.No, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ProcessInput);
				}

				return (BooleanExtendedNoInherited)Int32.Parse(m_ProcessInput.Value);
			}
			set
			{
				m_ProcessInput.Value = Convert.ToString((int)value);
			}
		}
        
		/// <summary>
		/// The grid default here is Yes. The property is named ExportEnabledOrders, but its key is
		/// ExportEnabled.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("ApplicationSettings_ExportEnabled_Name",Description="ApplicationSettings_ExportEnabled_Description", Category="ApplicationSettings_ExportDetails_Category")]
		[Category("DepartmentSettings")]
		public BooleanExtendedNoInherited ExportEnabledOrders
		{
			get 
			{
				if (m_ExportEnabled == null) 
				{
					// The default here is Yes, unlike the other order flags, so a machine with no
					// stored row has export enabled.
					m_ExportEnabled = DBAccess.GetAppSetting("ExportEnabled", (int)BooleanExtendedNoInherited.Yes, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ExportEnabled);
				}

				return (BooleanExtendedNoInherited)Int32.Parse(m_ExportEnabled.Value);
			}
			set
			{
				m_ExportEnabled.Value = Convert.ToString((int)value);
			}
		}
        
		/// <summary>
		/// Hidden in the grid, the camera address is free text read under key CameraIPAddress.
		/// </summary>
		[Browsable(false)]
		[GlobalizedProperty("MachineSettings_CameraIPAddress_Name",Description="MachineSettings_CameraIPAddress_Description", Category="MachineSettings_CameraIPAddress_Category")]
		[Category("MachineSettings")]
		public string CameraIPAddress
		{
			get 
			{
				if (m_CameraIPAddress == null) 
				{
					m_CameraIPAddress = DBAccess.GetAppSetting("CameraIPAddress", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_CameraIPAddress);
				}

				return m_CameraIPAddress.Value;
			}
			set
			{
				m_CameraIPAddress.Value = value.ToString();
			} 
		}
        
		[Browsable(false)]
		[GlobalizedProperty("MachineSettings_CameraUsername_Name",Description="MachineSettings_CameraUsername_Description", Category="MachineSettings_CameraUsername_Category")]
		[Category("MachineSettings")]
		public string CameraUsername
		{
			get 
			{
				if (m_CameraUsername == null) 
				{
					m_CameraUsername = DBAccess.GetAppSetting("CameraUsername", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_CameraUsername);
				}

				return m_CameraUsername.Value;
			}
			set
			{
				m_CameraUsername.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// Hidden in the grid, this value is returned and saved as the text held in the record.
		/// </summary>
		[Browsable(false)]
		[GlobalizedProperty("MachineSettings_CameraPassword_Name",Description="MachineSettings_CameraPassword_Description", Category="MachineSettings_CameraPassword_Category")]
		[Category("MachineSettings")]
		public string CameraPassword
		{
			get 
			{
				if (m_CameraPassword == null) 
				{
					m_CameraPassword = DBAccess.GetAppSetting("CameraPassword", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_CameraPassword);
				}

				return m_CameraPassword.Value;
			}
			set
			{
				m_CameraPassword.Value = value.ToString();
			}
		}

		/// <summary>
		/// The camera type is a free string rather than an enum, so any text is accepted.
		/// </summary>
		[Browsable(false)]
		[GlobalizedProperty("MachineSettings_CameraType_Name",Description="MachineSettings_CameraType_Description", Category="MachineSettings_CameraType_Category")]
		[Category("MachineSettings")]
		public string CameraType
		{
			get 
			{
				if (m_CameraType == null) 
				{
					m_CameraType = DBAccess.GetAppSetting("CameraType", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_CameraType);
				}
				return m_CameraType.Value;
			}
			set
			{
				m_CameraType.Value = value.ToString();
			}
		}

		/// <summary>
		/// A hidden flag with default No, stored as integer text.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("MachineSettings_UseIPFaceCamera_Name",Description="MachineSettings_UseIPFaceCamera_Description", Category="MachineSettings_UseIPFaceCamera_Category")]
		[Category("MachineSettings")]
		public BooleanExtendedNoInherited UseIPFaceCamera
		{
			get 
			{
				if (m_UseIPFaceCamera == null) 
				{
					m_UseIPFaceCamera = DBAccess.GetAppSetting("UseIPFaceCamera",(int) BooleanExtendedNoInherited.No, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_UseIPFaceCamera);
				}

				return (BooleanExtendedNoInherited)Int32.Parse(m_UseIPFaceCamera.Value);
			}
			set
			{
				m_UseIPFaceCamera.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// The mail settings sit in the DepartmentSettings category, but they are still loaded with
		/// the computer name like the others.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ExchangeServer_Name",Description="ApplicationSettings_ExchangeServer_Description", Category="ApplicationSettings_Mail_Category")]
		[Category("DepartmentSettings")]
		public string ExchangeServer
		{
			get 
			{
				if (m_ExchangeServer == null) 
				{
					m_ExchangeServer = DBAccess.GetAppSetting("ExchangeServer", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ExchangeServer);
				}
     
				// The value is already a string, so ToString only copies it. A null value would
				// throw here.
				return m_ExchangeServer.Value.ToString();
			}
			set
			{
				m_ExchangeServer.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// PasswordPropertyText masks the value in the grid only. The getter returns, and Save
		/// writes, the text as it is.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ExchangePassword_Name",Description="ApplicationSettings_ExchangePassword_Description", Category="ApplicationSettings_Mail_Category")]
		[Category("DepartmentSettings")]
		[PasswordPropertyText(true)]
		public string ExchangePassword
		{
			get 
			{
				if (m_ExchangePassword == null) 
				{
					m_ExchangePassword = DBAccess.GetAppSetting("ExchangePassword", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ExchangePassword);
				}

				return m_ExchangePassword.Value.ToString();
			}
			set
			{
				m_ExchangePassword.Value = Convert.ToString(value);
			}
		}

		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ExchangeUser_Name",Description="ApplicationSettings_ExchangeUser_Description", Category="ApplicationSettings_Mail_Category")]
		[Category("DepartmentSettings")]
		public string ExchangeUser
		{
			get 
			{
				if (m_ExchangeUser == null) 
				{
					m_ExchangeUser = DBAccess.GetAppSetting("ExchangeUser", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ExchangeUser);
				}
				return m_ExchangeUser.Value.ToString();
			}
			set
			{
				m_ExchangeUser.Value = Convert.ToString(value);
			}
		}

		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_MailFrom_Name",Description="ApplicationSettings_MailFrom_Description", Category="ApplicationSettings_Mail_Category")]
		[Category("DepartmentSettings")]
		public string MailFrom
		{
			get 
			{
				if (m_MailFrom == null) 
				{
					m_MailFrom = DBAccess.GetAppSetting("MailFrom", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_MailFrom);
				}

				return m_MailFrom.Value.ToString();
			}
			set
			{
				m_MailFrom.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The port is a string, so non-numeric text is stored without error. It has to be parsed
		/// wherever it is used.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_ExchangeServerPort_Name",Description="ApplicationSettings_ExchangeServerPort_Description", Category="ApplicationSettings_Mail_Category")]
		[Category("DepartmentSettings")]
		public string ExchangeServerPort
		{
			get 
			{
				if (m_ExchangeServerPort == null) 
				{
					m_ExchangeServerPort = DBAccess.GetAppSetting("ExchangeServerPort", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ExchangeServerPort);
				}

				return m_ExchangeServerPort.Value.ToString();
			}
			set
			{
				m_ExchangeServerPort.Value = Convert.ToString(value);
			} 
		}

		/// <summary>
		/// A hidden integer selector with default 0. The meaning of each number is not mapped here.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_FingerprintReader",Description="MachineSettings_FingerprintReader_Description", Category="MachineSettings_FingerprintReader")]
		[Category("MachineSettings")]
		public int FingerprintReader
		{
			get 
			{
				if (m_FingerprintReader == null) 
				{
					m_FingerprintReader = DBAccess.GetAppSetting("FingerprintReader", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_FingerprintReader);
				}
				return Int32.Parse(m_FingerprintReader.Value);

			}
			set
			{
				m_FingerprintReader.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// A hidden integer setting, loaded with default 0 and read with Convert.ToInt32.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[GlobalizedProperty("MachineSettings_CashDrawer_Name",Description="MachineSettings_CashDrawer_Description", Category="MachineSettings_CashDrawer_Category")]
		[Category("MachineSettings")]
		public int CashDrawer
		{
			get 
			{
				if (m_CashDrawer == null) 
				{
					m_CashDrawer = DBAccess.GetAppSetting("CashDrawer", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_CashDrawer);
				}
				// Unlike the other integer settings, this uses Convert.ToInt32, which gives 0 for
				// a null value instead of throwing.
				return Convert.ToInt32(m_CashDrawer.Value);

			}
			set
			{
				// int.ToString writes plain digits, which the getter's Convert.ToInt32 reads back
				// unchanged.
				m_CashDrawer.Value = value.ToString();
			}
		}

		/// <summary>
		/// This is the only bool setting, and DefaultValue(false) matches the default passed on
		/// load.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(false)]
		[GlobalizedProperty("ApplicationSettings_UseScaleAudio_Name",Description="ApplicationSettings_UseScaleAudio_Description", Category="ApplicationSettings_Scale_Category")]
		[Category("DepartmentSettings")]
		public bool UseScaleAudio
		{
			get 
			{
				if (m_UseScaleAudio == null) 
				{
					m_UseScaleAudio = DBAccess.GetAppSetting("UseScaleAudio", false, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_UseScaleAudio);
				}
				// Boolean.Parse accepts only "True" or "False", ignoring case and surrounding
				// white space. The setter writes exactly those strings, so values written here
				// round-trip.
				return Boolean.Parse(m_UseScaleAudio.Value);

			}
			set
			{
				m_UseScaleAudio.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// This is the only decimal setting, and it is hidden in the grid.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_ScaleAudioWeightThreshold",Description="MachineSettings_ScaleAudioWeightThreshold_Description", Category="MachineSettings_Scale_Category")]
		[Category("MachineSettings")]
		public decimal ScaleAudioWeightThreshold
		{
			get 
			{
				if (m_ScaleAudioWeightThreshold == null) 
				{
					// The default is the integer 0. decimal.Parse accepts integer text such as
					// "0", so an integer default reads back as 0m.
					m_ScaleAudioWeightThreshold = DBAccess.GetAppSetting("ScaleAudioWeightThreshold", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_ScaleAudioWeightThreshold);
				}
				// The value is written and parsed with the current culture's decimal separator. A
				// value like "2.5" written under one culture may fail to parse, or be misread,
				// under another.
				return decimal.Parse(m_ScaleAudioWeightThreshold.Value);

			}
			set
			{
				// Convert.ToString(decimal) keeps the value's scale, so 2.50m is stored as "2.50"
				// under a culture that uses a dot.
				m_ScaleAudioWeightThreshold.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The label template path for hazardous waste, stored as text.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( FileProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWLabelTemplate_Name",Description="MachineSettings_HWLabelTemplate_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWLabelTemplate
		{
			get 
			{
				if (m_HWLabelTemplate == null) 
				{
					m_HWLabelTemplate = DBAccess.GetAppSetting("HWLabelTemplate", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWLabelTemplate);
				}

				return m_HWLabelTemplate.Value;
			}
			set
			{
				m_HWLabelTemplate.Value = value.ToString();
			} 
		}

		/// <summary>
		/// The label printer name, picked with the printer editor.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWLabelPrinter_Name",Description="MachineSettings_HWLabelPrinter_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWLabelPrinter
		{
			get 
			{
				if (m_HWLabelPrinter == null) 
				{
					m_HWLabelPrinter = DBAccess.GetAppSetting("HWLabelPrinter", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWLabelPrinter);
				}

				return m_HWLabelPrinter.Value;
			}
			set
			{
				m_HWLabelPrinter.Value = value.ToString();
			} 
		}

		/// <summary>
		/// Label copies default to 1 and must be integer text to read back.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(1)]
		[GlobalizedProperty("MachineSettings_HWLabelCopies_Name",Description="MachineSettings_HWLabelCopies_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public int HWLabelCopies
		{
			get 
			{
				if (m_HWLabelCopies == null) 
				{
					m_HWLabelCopies = DBAccess.GetAppSetting("HWLabelCopies",1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWLabelCopies);
				}

				return Int32.Parse(m_HWLabelCopies.Value);
			}
			set
			{
				m_HWLabelCopies.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The declaration template is hidden in the grid but otherwise handled like the label
		/// template.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof ( FileProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWDeclarationTemplate_Name",Description="MachineSettings_HWDeclarationTemplate_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWDeclarationTemplate
		{
			get 
			{
				if (m_HWDeclarationTemplate == null) 
				{
					m_HWDeclarationTemplate = DBAccess.GetAppSetting("HWDeclarationTemplate", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDeclarationTemplate);
				}

				return m_HWDeclarationTemplate.Value;
			}
			set
			{
				m_HWDeclarationTemplate.Value = value.ToString();
			} 
		}
        
		[Browsable(false)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWDeclarationPrinter_Name",Description="MachineSettings_HWDeclarationPrinter_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWDeclarationPrinter
		{
			get 
			{
				if (m_HWDeclarationPrinter == null) 
				{
					m_HWDeclarationPrinter = DBAccess.GetAppSetting("HWDeclarationPrinter", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDeclarationPrinter);
				}

				return m_HWDeclarationPrinter.Value;
			}
			set
			{
				m_HWDeclarationPrinter.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// Hidden in the grid, declaration copies default to 1.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(1)]
		[GlobalizedProperty("MachineSettings_HWDeclarationCopies_Name",Description="MachineSettings_HWDeclarationCopies_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public int HWDeclarationCopies
		{
			get 
			{
				if (m_HWDeclarationCopies == null) 
				{
					m_HWDeclarationCopies = DBAccess.GetAppSetting("HWDeclarationCopies",1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDeclarationCopies);
				}

				return Int32.Parse(m_HWDeclarationCopies.Value);
			}
			set
			{
				m_HWDeclarationCopies.Value = Convert.ToString(value);
			}
		}
        
		/// <summary>
		/// In the declaration numbering pair, current and maximum are stored apart and both default
		/// to 0. Neither one limits the other here.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_HWDeclarationsCurrentNumber",Description="MachineSettings_HWDeclarationsCurrentNumber_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public int HWDeclarationsCurrentNumber
		{
			get 
			{
				if (m_HWDeclarationsCurrentNumber == null)
				{
					m_HWDeclarationsCurrentNumber = DBAccess.GetAppSetting("HWDeclarationsCurrentNumber",0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDeclarationsCurrentNumber);
				}

				return Int32.Parse(m_HWDeclarationsCurrentNumber.Value);
			}
			set
			{
				m_HWDeclarationsCurrentNumber.Value = Convert.ToString(value);
			}
		}
        
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(0)]
		[GlobalizedProperty("MachineSettings_HWDeclarationsMaxNumber",Description="MachineSettings_HWDeclarationsMaxNumber_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public int HWDeclarationsMaxNumber
		{
			get 
			{
				if (m_HWDeclarationsMaxNumber == null) 
				{
					m_HWDeclarationsMaxNumber = DBAccess.GetAppSetting("HWDeclarationsMaxNumber",0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDeclarationsMaxNumber);
				}

				return Int32.Parse(m_HWDeclarationsMaxNumber.Value);
			}
			set
			{
				m_HWDeclarationsMaxNumber.Value = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The web-service address is free text under key HWWebServiceAddress, and no format check
		/// is done.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWWebServiceAddress_Name",Description="MachineSettings_HWWebServiceAddress_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWWebServiceAddress
		{
			get 
			{
				if (m_HWWebServiceAddress == null) 
				{
					m_HWWebServiceAddress = DBAccess.GetAppSetting("HWWebServiceAddress", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWWebServiceAddress);
				}

				return m_HWWebServiceAddress.Value;
			}
			set
			{
				m_HWWebServiceAddress.Value = value.ToString();
			} 
		}
        
		/// <summary>
		/// The key is held as the plain text entered, under HWWebServiceKey.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWWebServiceKey_Name",Description="MachineSettings_HWWebServiceKey_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWWebServiceKey
		{
			get 
			{
				if (m_HWWebServiceKey == null) 
				{
					m_HWWebServiceKey = DBAccess.GetAppSetting("HWWebServiceKey", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWWebServiceKey);
				}

				return m_HWWebServiceKey.Value;
			}
			set
			{
				m_HWWebServiceKey.Value = value.ToString();
			} 
		}

		/// <summary>
		/// The user ID is text, so it is not parsed as a number.
		/// </summary>
		[Browsable(true)]
		[Editor(typeof ( PrinterProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWWebServiceUserID_Name",Description="MachineSettings_HWWebServiceUserID_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public string HWWebServiceUserID
		{
			get 
			{
				if (m_HWWebServiceUserID == null) 
				{
					m_HWWebServiceUserID = DBAccess.GetAppSetting("HWWebServiceUserID", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWWebServiceUserID);
				}

				return m_HWWebServiceUserID.Value;
			}
			set
			{
				m_HWWebServiceUserID.Value = value.ToString();
			}
		}
        
		/// <summary>
		/// The grid sees a Client object, chosen with ClientProperty, while the database holds only
		/// that client's ID as text.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Editor(typeof ( ClientProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWDefaultReceiver_Name",Description="MachineSettings_HWDefaultReceiver_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public Client DefaultReceiver
		{
			get 
			{
				if (m_HWDefaultReceiver == null) 
				{
					// The record loads with an empty default, so a machine without one has no
					// receiver and the lookup below is skipped.
					m_HWDefaultReceiver = DBAccess.GetAppSetting("HWDefaultReceiver", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDefaultReceiver);
				}
				// Any failure here, such as a stored value that is not an integer or a client that
				// cannot be read, is swallowed, and the property returns whatever m_Client holds.
				// A broken setting therefore shows as an empty client instead of stopping the
				// property grid.
				try
				{
					// The lookup runs only while the cached client is still new and a stored ID
					// exists, so the database read happens once per load. Clearing IsDirty
					// afterwards keeps this read from looking like a user edit, which would make
					// Save write it back and log a change.
					if (m_Client.IsNew && !String.IsNullOrEmpty(m_HWDefaultReceiver.Value))
					{
						m_Client.Read(Convert.ToInt32(m_HWDefaultReceiver.Value));
						// Value is rewritten from the loaded client's ID, which normalises the
						// stored text. For example, " 42" parses to 42 and is written back as
						// "42".
						m_HWDefaultReceiver.Value = m_Client.ID.ToString();
						m_HWDefaultReceiver.IsDirty = false;
					}
				}
				catch
				{
				}
				// When no ID is stored and nothing has been set, this is still the initial new
				// Client, not null.
				return m_Client;
			}
			set
			{
				// A null client is stored as an empty string, which the getter treats as "no
				// client" and never tries to read. The setter touches m_HWDefaultReceiver
				// directly, so the getter has to run first to load it.
				if (value != null)
				{
					// Only the ID goes into the record. The rest of the given Client is kept in
					// m_Client for display and is not saved.
					m_HWDefaultReceiver.Value = value.ID.ToString();
					// If the given client is not new, the getter's IsNew test fails from now on,
					// so no database read replaces it.
					m_Client = value;
				}
				else
				{
					m_HWDefaultReceiver.Value = String.Empty;
					m_Client = null;
				}
			}
		}

		/// <summary>
		/// DefaultProducer follows the same pattern as DefaultReceiver, with key HWDefaultProducer
		/// and the cached client in m_Supplier.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Editor(typeof ( ClientProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("MachineSettings_HWDefaultProducer_Name",Description="MachineSettings_HWDefaultProducer_Description", Category="MachineSettings_HazardousWaste_Category")]
		[Category("MachineSettings")]
		public Client DefaultProducer
		{
			get 
			{
				if (m_HWDefaultProducer == null) 
				{
					m_HWDefaultProducer = DBAccess.GetAppSetting("HWDefaultProducer", "", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
					m_MachineSettings.Add(m_HWDefaultProducer);
				}
				// Any failure while converting or reading the stored producer is swallowed, and
				// the cached m_Supplier is returned as it stands.
				try
				{
					// The lookup runs only while the cached supplier is still new and a stored ID
					// exists, so the read happens once per load. Clearing IsDirty afterwards keeps
					// the load from looking like an edit, which would make Save write it back and
					// log a change.
					if (m_Supplier.IsNew && !String.IsNullOrEmpty(m_HWDefaultProducer.Value))
					{
						// For a stored "17", this reads client 17 into m_Supplier and writes "17"
						// back as the record's value.
						m_Supplier.Read(Convert.ToInt32(m_HWDefaultProducer.Value));
						m_HWDefaultProducer.Value = m_Supplier.ID.ToString();
						m_HWDefaultProducer.IsDirty = false;
					}
				}
				catch
				{
				}

				// m_Supplier is returned whether or not the read ran or succeeded.
				return m_Supplier;
			}
			set
			{
				// A null client is stored as an empty string, which the getter treats as "no
				// producer". The setter touches m_HWDefaultProducer directly, so the getter has to
				// run first to load it.
				if (value != null)
				{
					m_HWDefaultProducer.Value = value.ID.ToString();
					// Caching the given client means the next get returns it directly when it is
					// not new.
					m_Supplier = value;
				}
				else
				{
					m_HWDefaultProducer.Value = String.Empty;
					m_Supplier = null;
				}
			}
		}

		/// <summary>
		/// The property is browsable with no special editor, and its value is one free-text string.
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("CompanySettings_DeviceManager_Name",Description="CompanySettings_DeviceManager_Description", Category="CompanySettings_DeviceManager_Category")]
		[Category("MachineSettings")]
		public string DeviceManager
		{
			get 
			{
				if (m_DeviceManager == null) 
				{
                    // The management application builds the key from the given machine name; the
                    // other applications use this computer's name. The setting is keyed by the machine name
                    // plus a suffix rather than passed as the last parameter like the other
                    // settings, so it is stored under a name unique to that machine.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.AppsManagement)
                        m_DeviceManager = DBAccess.GetAppSetting(m_Machine + " DeviceManagerIPs", "", null, null, null);
                    else 
					m_DeviceManager = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " DeviceManagerIPs", "", null, null, null);
					// It is added to the collection like the others, so Save writes it under
					// whichever machine-specific key was chosen above.
					m_MachineSettings.Add(m_DeviceManager);
				}
				return m_DeviceManager.Value;
			}
			set
			{
				m_DeviceManager.Value = value.ToString();
			} 
		}

		/// <summary>
		/// Hidden in the grid, this property's FolderProperty editor would offer a folder picker.
		/// </summary>
		[Browsable(false)]
		[Editor(typeof ( FolderProperty ), typeof ( UITypeEditor ))]
		[GlobalizedProperty("CompanySettings_MediaPath_Name",Description="CompanySettings_MediaPath_Description", Category="CompanySettings_DeviceManager_Category")]
		[Category("MachineSettings")]
		public string MediaPath
		{
			get 
			{
				// The folder is created on first read because the default value points to it and
				// the folder picker needs an existing path.
				if (m_MediaPath == null) 
				{
					// Before we saved the default path in the DB,
					// we need to guarantee the Media folder exists
					// for the dialog to succeed
					if (! Directory.Exists(Application.StartupPath+"\\Media"))
						Directory.CreateDirectory(Application.StartupPath+"\\Media");

					// The default path is under the application's startup folder, for example
					// "C:\App\Media" when the program runs from "C:\App". The key is the computer
					// name plus " MediaPath".
					m_MediaPath = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " MediaPath", 
																Application.StartupPath+"\\Media", null, null, null);
					m_MachineSettings.Add(m_MediaPath);
				}
				// The stored path is returned, and it can differ from the startup folder. The
				// folder creation above covers only the default location.
				return m_MediaPath.Value;
			}
			set
			{
				m_MediaPath.Value = value.ToString();
			}
		}
		#endregion

		#endregion

		#region Accessible Methods

		/// <summary>
		/// Clears every cached setting so the next property read reloads it from the database. The
		/// collection is replaced too; otherwise Save would still write the old AppSetting objects.
		/// The cached Client objects m_Client and m_Supplier are replaced with new ones.
		/// </summary>
		public override void Reset()
		{
			// Unsaved edits made before Reset are dropped: their records leave the collection, so
			// neither Save nor IsDirty sees them afterwards.
			this.m_MachineSettings = new GenericCollection("AppSettings");

			// Reset Printer settings
			m_PrinterName = null;
			m_WeightTemplate = null;
			m_TicketTemplate = null;
			m_PrintStatus = null;
			m_ReciptCopies = null;

			// Reset CardPayment settings
			this.m_CardPayment = null;
			this.m_CardAuthorization = null;
			this.m_TerminalType = null;
			this.m_TerminalIPAddress = null;
			this.m_TerminalBaxNumber = null;
			this.m_TerminalBankAddress = null;

			// Reset shipping notes
			this.m_ShippingNotesTemplate = null;
			this.m_ShippingNotesCopies = null;
			this.m_ShippingNotesCurrentNumber = null;
			this.m_ShippingNotesMaxNumber = null;
			this.m_ShippingNotesPrinterName = null;
			this.m_ShippingNotesPrintStatus = null;

			// Reset invoice
			this.m_InvoiceTemplate = null;
			this.m_InvoiceCopies = null;
			this.m_InvoiceCurrentNumber = null;
			this.m_InvoiceMaxNumber = null;
			this.m_InvoicePrinterName = null;
			this.m_InvoicePrintStatus = null;

            this.m_DMPrintStatus = null;

			this.m_ProcessInput = null;
			this.m_ExportEnabled = null;
			// Reset Camera settings
			m_CameraIPAddress = null;
			m_CameraPassword = null;
			m_CameraType = null;
			m_CameraUsername = null;
			m_UseIPFaceCamera = null;
			//Reset Mail settings
			m_ExchangeServer = null;
			m_ExchangeUser = null;
			m_ExchangePassword = null;
			m_MailFrom = null;
			m_ExchangeServerPort = null;

			// Reset Finger Print settings
			m_FingerprintReader = null;

			// Reset Cash Drawer
			m_CashDrawer = null;

			// Reset Scale Audio
			m_UseScaleAudio = null;
			m_ScaleAudioWeightThreshold = null;

			// Reset Hazardous waste settings
			m_HWLabelTemplate = null;
			m_HWLabelPrinter = null;
			m_HWLabelCopies = null;
			m_HWDeclarationTemplate = null;
			m_HWDeclarationPrinter = null;
			m_HWDeclarationCopies = null;
            m_HWDeclarationsCurrentNumber = null;
            m_HWDeclarationsMaxNumber = null;
			m_HWWebServiceAddress = null;
			m_HWWebServiceKey = null;
			m_HWWebServiceUserID = null;
			m_HWDefaultReceiver = null;
			// Fresh Client objects are needed because each getter reads from the database only
			// while its cached client is new. A client left over from before would block the
			// reload.
			m_Client = new Client();
			m_HWDefaultProducer = null;
			m_Supplier = new Client();

			// Reset Machine Settings page
			m_DeviceManager = null;
			m_MediaPath = null;

			// The base reset runs after this class has cleared its own state.
			base.Reset ();
		}

		/// <summary>
		/// Writes only the settings that were loaded into m_MachineSettings and changed. The change
		/// log is taken before Write, while the object still holds its pending changes, and it is
		/// written only if the setting write reports success.
		/// </summary>
		public override void Save()
		{
			// Iteration follows first-read order, so records are written in the order their
			// properties were first read.
			foreach(AppSetting setting in m_MachineSettings)
			{
				// GetObjectChanges runs for every loaded record, clean or not. When Write returns
				// false the log is dropped and the loop moves on, so one failed write does not
				// stop the rest.
				ChangeLog changeLog = BOLibrary.GetObjectChanges(setting);
				// The && operators short-circuit, so Write is not called when the setting is
				// clean, and the change log is written only after a successful write.
				if (setting.IsDirty && setting.Write() && changeLog != null)
					changeLog.Write();
			}

            // Culture information is rebuilt after every save, so any culture-related setting
            // takes effect without a restart.
            SetLibrary.InitializeCultureInfo();
        }

		#endregion
    
		#region Computed Properties
	
		/// <summary>
		/// IsDirty is hidden from the grid so the dirty state is not shown as an editable setting.
		/// </summary>
		[Browsable(false)]
		public override bool IsDirty 
		{ 
			get 
			{
				// Only settings that have been read go into the collection, so a setting never
				// touched counts as not dirty.
				return this.m_MachineSettings != null && this.m_MachineSettings.IsDirty;
			}
		}

		#endregion
	}

	#endregion
}
