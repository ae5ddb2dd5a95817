/*
 * Hosts a report viewer form whose public entry points let other screens open one specific report
 * without user interaction. Each entry point fills the filter controls (company, department, date
 * range, quick selectors), stores any extra parameters in private fields, and hides the toolbar
 * and report list. It then picks a report by searching `cmbReports` for a row whose "Value" column
 * contains a given `.mrt` file name, and finally calls `tsbShow_ButtonClick`. Fields such as
 * `m_ExportOmly`, `m_ExportFileName`, `ExportedID` and `m_ExtraInfo` must be set before that call.
 * `ExportOrdersToPDF` is the only entry point that resets its export fields afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using TelreTia.Common.Editors.Properties;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DDL;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Editors
{
	public partial class ReportsViewer : Content, IUICustomize
	{
		#region Windows Form Designer generated code
		private ToolStripContainer toolStripContainer1;
		private ToolStrip toolStrip1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripLabel lblReport;
		private TableLayoutPanel tableLayoutPanel1;
		private FlowLayoutPanel flowLayoutPanel1;
		private GroupBox grpDateTime;
		private Label lblTo;
		private DateTimePicker timeTo;
		private DateTimePicker dateTo;
		private DateTimePicker timeFrom;
		private DateTimePicker dateFrom;
		private Label lblFrom;
		private GroupBox grpCompanyDepartment;
		private ACComboBox cmbDepartment;
		private ACComboBox cmbCompany;
		private Label lblDepartment;
		private Label lblCompany;
		private GroupBox grpVehicle;
		private QuickSelectorControl vehicleQuickSelector;
		private ACComboBox cmbVehicleGroup;
		private Label lblVehicleGroup;
		private Label lblVehicle;
		private GroupBox grpCustomer;
		private QuickSelectorControl customerQuickSelector;
		private ACComboBox cmbCustomerGroup;
		private Label lblCustomerGroup;
		private Label lblCustomer;
		private GroupBox grpSupplier;
		private QuickSelectorControl supplierQuickSelector;
		private ACComboBox cmbSuplierGroup;
		private Label lblSupplierGroup;
		private Label lblSupplier;
		private GroupBox grpHaulier;
		private QuickSelectorControl haulierQuickSelector;
		private ACComboBox cmbHaulierGroup;
		private Label lblHaulierGroup;
		private Label lblHaulier;
		private GroupBox grpProject;
		private QuickSelectorControl projectQuickSelector;
		private Label lblSubproject;
		private Label lblProject;
		private QuickSelectorControl subprojectQuickSelector;
		private GroupBox grpStockPoints;
		private QuickSelectorControl toPlaceQuickSelector;
		private QuickSelectorControl fromPlaceQuickSelector;
		private Label lblToPlace;
		private Label lblFromPlace;
		private GroupBox grpProduct;
		private ACComboBox cmbProductGroup;
		private QuickSelectorControl productQuickSelector;
		private Label lblProductGroup;
		private Label lblProduct;
		private GroupBox grpWeighingDetails;
		private ACComboBox cmbDirection;
		private QuickSelectorControl storageQuickSelector;
		private Label lblDirection;
		private Label lblStorage;
		private GroupBox grpAdvanced;
		private QuickSelectorControl cardQuickSelector;
		private Label lblTareUsed;
		private Label lblCard;
		private CheckBox chkManual;
		private Label lblManual;
		private CheckBox chkTareUsed;
		private GroupBox grpSecurity;
		private QuickSelectorControl user1QuickSelector;
		private Label lblUser1st;
		private ToolStripButton tsbClose;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton tsbClearFilter;
		private ToolStripSplitButton tbsFilter;
		private ToolStripMenuItem mnuDateAndTime;
		private ToolStripMenuItem mnuCompanyAndDepartment;
		private ToolStripMenuItem mnuVehicle;
		private ToolStripMenuItem mnuCustomer;
		private ToolStripMenuItem mnuSupplier;
		private ToolStripMenuItem mnuHaulier;
		private ToolStripMenuItem mnuProjectSubproject;
		private ToolStripMenuItem mnuStockPoints;
		private ToolStripMenuItem mnuProduct;
		private ToolStripMenuItem mnuWeighingDetails;
		private ToolStripMenuItem mnuAdvanced;
		private ToolStripMenuItem mnuSecurity;
		private ToolStripComboBox cmbReports1;
		private ToolStripSplitButton tsbShow;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsbHelp;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSplitButton tsbAdvanced;
		private ToolStripMenuItem tsbReportDesigner;
		private ToolStripMenuItem tsbNewReport;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem tsbRestoreDefaultReports;
		private Label lblRoute;
		private QuickSelectorControl routeQuickSelector;
		private ToolStripMenuItem mnuShowSortingWindow;
		private GroupBox grpWeighing;
		private QuickSelectorControl weighingQuickSelector;
		private Label lblWeighingNo;
		private ToolStripMenuItem mnuWeighing;
		private GroupBox grpPayment;
		private Label lblCash;
		private CheckBox chkShowCash;
		private Label lblCredit;
		private CheckBox chkShowCredit;
		private ToolStripMenuItem mnuPayment;
		private StiViewerControl rptPreview;
		private GroupBox grpExternalOrders;
		private Label lblWithExternalOrders;
		private CheckBox chkWithExternalOrders;
		private Label lblWithoutExternalOrders;
		private CheckBox chkWithoutExternalOrders;
		private ToolStripMenuItem mnuExternalOrders;
		private ACComboBox cmbProductType;
		private ACComboBox cmbReports;
		private ToolStripSeparator toolStripSeparator7;
		private Label lblExported;
		private CheckBox chkExported;
		private Label lblNotExported;
		private CheckBox chkNotExported;
		private QuickSelectorControl user2QuickSelector;
		private Label lblUser2nd;
		private CheckBox chkOnlyInsideInterval;
		private Panel pnlOnlyInsideInterval;
		private Panel panel2;
		private InputTextBox txtNotes;
		private ToolStripMenuItem mnuSearchForNotes;
		private QuickSelectorControl departmentsQuickSelectorControl;
		private ToolStripMenuItem mnuMultipleDepartmentSelection;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Private fields
		/// <summary>
		/// Filter expression handed in by `ShowWarehousesReport`; it stays empty for every other
		/// entry point.
		/// </summary>
		private string m_FilterByEx = string.Empty;
		private bool m_FormLoaded = false;
		private bool m_UseSharedFolder = false;
		/// <summary>
		/// Export identifier set through `ExportedIDFromDataExport` or taken from the first order
		/// in `ExportOrdersToPDF`. Both `ShowInvoiceFromDataExport` and the `finally` block of
		/// `ExportOrdersToPDF` clear it to null after the report runs, so it does not carry over to
		/// a later run.
		/// </summary>
		private string ExportedID = null;
		/// <summary>
		/// Captured once, when the form is constructed, from the company current at that moment;
		/// later changes to the current company do not update it.
		/// </summary>
		private int m_CurrentCompany = BOLibrary.CurrentCompany.ID;
		/// <summary>
		/// Invariant culture, kept for formatting that must not depend on the user's regional
		/// settings.
		/// </summary>
		private System.Globalization.CultureInfo iv = System.Globalization.CultureInfo.InvariantCulture;
		private FileInfo[] files = null;
		private DirectoryInfo dirReports = null;
		private FileInfo[] shared_files = null;
		private DirectoryInfo shared_dirReports = null;
		private DataSet ds = new DataSet();
		private DataSet ds2 = new DataSet();
		private bool m_UseDateFilter = false;
		private Stimulsoft.Controls.Win.DotNetBar.ButtonItem buttonDesign = null;
		/// <summary>
		/// Export-only flag. `ShowExternalOrder` and `ShowTransportRoute` set it when an email
		/// address is given, and `ExportOrdersToPDF` always sets it and clears it in its `finally`
		/// block.
		/// </summary>
		private bool m_ExportOmly = false;
		/// <summary>
		/// Set only by `ShowXZReport` for a Z report, together with a generated `m_ExportFileName`.
		/// </summary>
		private bool m_ExportWhenRun = false;
		/// <summary>
		/// Target file of an export: a bare PDF name for external orders and transport routes, a
		/// full path for Z reports, or the caller's file in `ExportOrdersToPDF`.
		/// </summary>
		private string m_ExportFileName = string.Empty;
		private AppSetting m_HiddenReports = null;
		/// <summary>
		/// Transport route chosen by `ShowTransportRoute`; stays 0 otherwise.
		/// </summary>
		private int m_TransportRouteID = 0;
		#endregion

		/// <summary>
		/// Public switch with no effect in the methods here; it defaults to true.
		/// </summary>
		public bool ShowSystemReports = true;

		public ReportsViewer()
		{
			InitializeComponent();
			// Double buffering reduces flicker while the viewer and filter panels repaint.
			this.DoubleBuffered = true;
			// Sets the viewer library's global GUI style for every report viewer in the process,
			// not just this form.
			StiOptions.Windows.GlobalGuiStyle = (StiGlobalGuiStyle)11;
		}

		#region IUICustomize Members
		/// <summary>
		/// Declared to satisfy `IUICustomize`; nothing here raises it.
		/// </summary>
		public event MessageEventHandler ShowMessage;

		/// <summary>
		/// Unit, price and security updates have empty bodies here, so calls through the interface
		/// do nothing for this form.
		/// </summary>
		public void UpdateMU() { }

		public void UpdatePrices() { }

		public void UpdateSecurity() { }
		#endregion

		#region Public methods/properties
		/// <summary>
		/// Every `Show…`/`Export…` entry point sets this to false before calling `SetSize`, so the
		/// layout is computed without the filter area.
		/// </summary>
		bool m_FilterVisible = true;

		#region External properties from data export
		/// <summary>
		/// Write-only setters that push values straight into the pickers, for a data-export screen
		/// that opens this viewer.
		/// </summary>
		public DateTime DateFromDataExport { set { dateFrom.Value = value; } }
		public DateTime TimeFromDataExport { set { timeFrom.Value = value; } }
		public DateTime DateToFromDataExport { set { dateTo.Value = value; } }
		public DateTime TimeToFromDataExport { set { timeTo.Value = value; } }

		/// <summary>
		/// Casts both the incoming value and every combo item to `Company` and compares IDs. With
		/// no match the selection is left unchanged. The loop does not stop on a match, so if two
		/// items share an ID the last one wins. The item selected is the combo's own instance, not
		/// the passed object.
		/// </summary>
		public object CompanyFromDataExport
		{
			set
			{
				foreach (object objCompany in cmbCompany.Items)
				{
					if (((Company)objCompany).ID == ((Company)value).ID)
						cmbCompany.SelectedItem = objCompany;
				}
			}
		}

		/// <summary>
		/// Matches by department ID like the company setter. In multiple-department mode the
		/// selector is given a one-element list that replaces any earlier selection; otherwise the
		/// combo item is selected. With no match nothing changes.
		/// </summary>
		public object DepartmentFromDataExport
		{
			set
			{
				foreach (object objDepartment in cmbDepartment.Items)
				{
					if (((Department)objDepartment).ID == ((Department)value).ID)
						if (mnuMultipleDepartmentSelection.Checked)
							departmentsQuickSelectorControl.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { objDepartment as PersistentObject };
						else
							cmbDepartment.SelectedItem = objDepartment;
				}
			}
		}

		public string ExportedIDFromDataExport { set { ExportedID = value; } }

		/// <summary>
		/// Selects the first report whose value contains "Fakturaunderlag.mrt". If none exists,
		/// whatever report is already selected is shown instead. `ExportedID` is cleared only after
		/// the show call, so it is in place while the report runs.
		/// </summary>
		public void ShowInvoiceFromDataExport()
		{
			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("Fakturaunderlag.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}
			tsbShow_ButtonClick(null, null);
			ExportedID = null;
		}
		#endregion

		/// <summary>
		/// `department` must be non-null because its company name is read directly. Company and
		/// department are chosen by display text. Each of `vehicle`, `client`, `product` and
		/// `weighings` that is null leaves its selector as it was.
		/// </summary>
		public void ShowDispatcherExport(Department department, DateTime fromDate, DateTime toDate, Vehicle vehicle, Client client, Product product,
			System.Collections.Generic.List<PersistentObject> weighings)
		{
			cmbCompany.Text = department.Company.Name;
			cmbDepartment.Text = department.Name;
			// Both the date picker and the time picker of each bound receive the same `DateTime`.
			dateFrom.Value = timeFrom.Value = fromDate;
			dateTo.Value = timeTo.Value = toDate;
			if (vehicle != null)
				vehicleQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { vehicle };
			if (client != null)
				customerQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { client };
			if (product != null)
				productQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { product };
			if (weighings != null)
				weighingQuickSelector.SelectedObjects = weighings;

			// Hiding the toolbar and report list, clearing `m_FilterVisible`, then calling
			// `SetSize` is the sequence every entry point uses; the flag must be cleared before
			// `SetSize` runs.
			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("WeighingsList_Dispatcher.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}

			// The window is maximized before the report is generated, so the viewer opens full
			// size with its result.
			WindowState = FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);
		}
		public void ShowWarehousesReport(Department department, DateTime fromDate, DateTime toDate, Product product,
			System.Collections.Generic.List<PersistentObject> storages, System.Collections.Generic.List<PersistentObject> weighings, bool incoming, String filterBy)
		{
			// Stored first, before any filter control changes, and kept for later runs on this
			// form.
			m_FilterByEx = filterBy;

			cmbCompany.Text = department.Company.Name;
			cmbDepartment.Text = department.Name;
			dateFrom.Value = timeFrom.Value = fromDate;
			dateTo.Value = timeTo.Value = toDate;
			if (product != null)
				productQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { product };
			if (storages != null)
				storageQuickSelector.SelectedObjects = storages;
			if (weighings != null)
				weighingQuickSelector.SelectedObjects = weighings;
			// Index 0 of the direction combo is used for incoming and index 1 for everything else.
			cmbDirection.SelectedIndex = incoming ? 0 : 1;

			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("WeighingsList_Storages.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}

			WindowState = FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);
		}
		/// <summary>
		/// Only the upper date bound is set here; `dateFrom`/`timeFrom` keep their current values.
		/// `storage` must be non-null because its product is read.
		/// </summary>
		public void ShowInventoryOverview(TelreTia.Common.BusinessObjects.Storage storage, DateTime invDate)
		{
			cmbCompany.Text = BOLibrary.CurrentCompany.Name;
			cmbDepartment.Text = BOLibrary.CurrentDepartment.Name;
			dateTo.Value = timeTo.Value = invDate;
			productQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { storage.Product };
			storageQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { storage };

			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();
			// Reads the "InventoryType" company setting (default 0), converts it to an int and
			// stores the matching `InventoryTypes` member name. For example, a stored 0 yields the
			// name of the member whose value is 0. A number no member has gives null, since
			// `Enum.GetName` returns null for undefined values.
			m_ExtraInfo = Enum.GetName(typeof(InventoryTypes), Convert.ToInt32(DBAccess.GetAppSetting("InventoryType", 0, BOLibrary.CurrentCompany, null, null).Value));

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("Storage overview.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}

			WindowState = FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);
		}
		public void ShowInventoryTotal()
		{
			cmbCompany.Text = BOLibrary.CurrentCompany.Name;
			cmbDepartment.Text = BOLibrary.CurrentDepartment.Name;
			// The upper bound is the current moment, so the total covers everything up to when the
			// report is opened.
			dateTo.Value = timeTo.Value = DateTime.Now;

			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("Storage total.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}

			WindowState = FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);
		}
		/// <summary>
		/// External order to print, set before the show call.
		/// </summary>
		int m_ExternalOrderID = 0;
		public void ShowExternalOrder(int externalOrderID, bool printLines, String email)
		{
			m_ExternalOrderID = externalOrderID;

			cmbCompany.Text = BOLibrary.CurrentCompany.Name;
			cmbDepartment.Text = BOLibrary.CurrentDepartment.Name;

			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				// "ExternalOrders.mrt" does not contain "ExternalOrder.mrt" as a substring, so
				// `printLines` alone decides which of the two templates is picked.
				if (drvReport["Value"].ToString().Contains("ExternalOrder.mrt") && !printLines)
				{
					cmbReports.SelectedItem = drvReport;
					// Export-only mode is set whenever an email is given, for either report, so
					// the PDF exists before it is sent below.
					m_ExportOmly = !String.IsNullOrEmpty(email);
					m_ExportFileName = "ExternalOrder.pdf";
					break;
				}
				else if (drvReport["Value"].ToString().Contains("ExternalOrders.mrt") && printLines)
				{
					cmbReports.SelectedItem = drvReport;
					m_ExportOmly = !String.IsNullOrEmpty(email);
					m_ExportFileName = "ExternalOrder.pdf";
					break;
				}
			}

			// In export-only mode the form is minimized so generating the PDF does not bring up a
			// full-size window.
			WindowState = m_ExportOmly ? FormWindowState.Minimized : FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);

			try
			{
				if (!String.IsNullOrEmpty(email))
				{
					// The sender comes from the department-level "MailFrom" setting, falling back
					// to the current department's email.
					var emailFrom = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, BOLibrary.CurrentDepartment, null).Value;

					// Sends "ExternalOrder.pdf", which must already have been written by the show
					// call above, then closes the form. If sending throws, the exception is
					// discarded and the form stays open.
					EDLibrary.SendScheduledReportEmail(email, emailFrom, "ExternalOrder.pdf", Resources.ExternalOrder, String.Empty);
					this.Close();
				}
			}
			catch { }
		}
		/// <summary>
		/// Mirrors `ShowExternalOrder` with a single template: the route ID is stored first, and
		/// with an email given the report is exported minimized to "TransportRoute.pdf", mailed,
		/// and the form is closed.
		/// </summary>
		public void ShowTransportRoute(int transportRouteID, String email)
		{
			m_TransportRouteID = transportRouteID;

			cmbCompany.Text = BOLibrary.CurrentCompany.Name;
			cmbDepartment.Text = BOLibrary.CurrentDepartment.Name;

			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("TransportRoute.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					m_ExportOmly = !String.IsNullOrEmpty(email);
					m_ExportFileName = "TransportRoute.pdf";
					break;
				}
			}

			WindowState = m_ExportOmly ? FormWindowState.Minimized : FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);

			try
			{
				if (!String.IsNullOrEmpty(email))
				{
					var emailFrom = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, BOLibrary.CurrentDepartment, null).Value;

					EDLibrary.SendScheduledReportEmail(email, emailFrom, "TransportRoute.pdf", Resources.TransportRoute, String.Empty);
					this.Close();
				}
			}
			catch { }
		}
		/// <summary>
		/// Price list whose report is shown; set before the show call.
		/// </summary>
		int m_PriceListID = 0;
		/// <summary>
		/// Extra text for the report: appended to by `ShowPriceListReport`, but overwritten by
		/// `ShowInventoryOverview`.
		/// </summary>
		String m_ExtraInfo = String.Empty;
		public void ShowPriceListReport(PriceList priceList)
		{
			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("PriceList.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}


			// The ID is stored only after the report is selected and before the lookups below. The
			// three lookups each read non-deleted rows of one table linked to this price list.
			m_PriceListID = priceList.ID;

			GenericCollection departments = new GenericCollection("Departments");
			departments.Criteria = "RecordDeleted = 0 AND PriceListID = " + m_PriceListID.ToString();
			departments.ReadCollection();

			if (departments.Count > 0)
			{
				// Each non-empty group adds a heading line, one tab-indented line per item and a
				// blank line. For example, two linked departments give "Departments", "\t D1", "\t
				// D2" and a blank line, each ending in "\r\n". Empty groups add nothing.
				m_ExtraInfo += Resources.Departments + "\r\n";
				foreach (Department department in departments)
					m_ExtraInfo += "\t " + department.ToString() + "\r\n";
				m_ExtraInfo += "\r\n";
			}

			GenericCollection clients = new GenericCollection("Clients");
			clients.Criteria = "RecordDeleted = 0 AND PriceListID = " + m_PriceListID.ToString();
			clients.ReadCollection();

			if (clients.Count > 0)
			{
				m_ExtraInfo += Resources.Clients + "\r\n";
				foreach (Client client in clients)
					m_ExtraInfo += "\t " + client.ToString() + "\r\n";
				m_ExtraInfo += "\r\n";
			}

			GenericCollection projects = new GenericCollection("Projects");
			projects.Criteria = "RecordDeleted = 0 AND PriceListID = " + m_PriceListID.ToString();
			projects.ReadCollection();

			if (projects.Count > 0)
			{
				m_ExtraInfo += Resources.Projects + "\r\n";
				foreach (Project project in projects)
					m_ExtraInfo += "\t " + project.ToString() + " (" + project.Client.ToString() + ")\r\n";
				m_ExtraInfo += "\r\n";
			}

			WindowState = FormWindowState.Maximized;

			tsbShow_ButtonClick(null, null);
		}
		public void ShowHWDeclaration(Order order)
		{
			// The order is passed through the weighing selector, which is how this report receives
			// the order to print.
			weighingQuickSelector.SelectedObjects = new System.Collections.Generic.List<PersistentObject>() { order };

			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				if (drvReport["Value"].ToString().Contains("HW Declaration.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}

			WindowState = FormWindowState.Maximized;
			tsbShow_ButtonClick(null, null);
		}

		/// <summary>
		/// Parameters of the X/Z report: register ID, a 1/0 Z flag and the Z report number (0 when
		/// none is given).
		/// </summary>
		String m_CashRegisterID = String.Empty;
		private int m_IsZReport = 0;
		private int m_ZReportID = 0;
		public void ShowXZReport(String cashRegisterID, bool isZReport, int zReportID = 0)
		{
			toolStrip1.Visible = cmbReports.Visible = false;
			m_FilterVisible = false;
			SetSize();

			foreach (DataRowView drvReport in cmbReports.Items)
			{
				// X and Z reports share the same "XReport.mrt" template; only the stored
				// parameters and the export settings differ.
				if (drvReport["Value"].ToString().Contains("XReport.mrt"))
				{
					cmbReports.SelectedItem = drvReport;
					break;
				}
			}

			m_CashRegisterID = cashRegisterID;
			m_IsZReport = isZReport ? 1 : 0;
			m_ZReportID = zReportID;

			if (isZReport)
			{
				// The folder comes from the "ZReportFolder" setting for this computer, defaulting
				// to "Export". For `zReportID` 42 the path is that folder plus "\Z Rapport #42 -
				// ", a 14-digit `yyyyMMddHHmmss` timestamp and ".pdf", so each run writes a new
				// file.
				m_ExportFileName = DBAccess.GetAppSetting("ZReportFolder", "Export", null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value +
					"\\Z Rapport #" + zReportID.ToString() + " - " + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
				m_ExportWhenRun = true;
			}

			WindowState = FormWindowState.Maximized;

			tsbShow_ButtonClick(null, null);

		}

		/// <summary>
		/// Exports the given orders through `template` to `file` without showing the viewer, and
		/// restores the export fields in `finally` whether or not the run throws. The hidden
		/// toolbar, filter values and `m_FilterVisible` are not restored.
		/// </summary>
		public void ExportOrdersToPDF(String template, String file, GenericCollection ordersCol, Department department)
		{
			try
			{
				System.Collections.Generic.List<PersistentObject> weighings = new System.Collections.Generic.List<PersistentObject>();
				foreach (Order order in ordersCol)
					weighings.Add(order);

				// The range runs from 1 January 2000 to one minute after now, so the date filter
				// should not exclude orders that already exist.
				DateTime startDefaultDate = new DateTime(2000, 1, 1);

				cmbCompany.Text = department.Company.Name;
				cmbDepartment.Text = department.Name;
				dateFrom.Value = timeFrom.Value = startDefaultDate;
				dateTo.Value = timeTo.Value = DateTime.Now.AddMinutes(1);
				weighingQuickSelector.SelectedObjects = weighings;

				m_ExportOmly = true;
				m_ExportFileName = file;
				// Only the first order's exported ID is used, and only when it is nonzero;
				// otherwise `ExportedID` keeps its previous value.
				if ((ordersCol[0] as Order).ExportedID != 0) ExportedID = (ordersCol[0] as Order).ExportedID.ToString();

				toolStrip1.Visible = cmbReports.Visible = false;
				m_FilterVisible = false;
				SetSize();

				foreach (DataRowView drvReport in cmbReports.Items)
				{
					// Only the file name of the template is matched, so a path such as
					// "C:\T\Invoice.mrt" is compared as "Invoice.mrt", and the first report
					// containing it is selected.
					if (drvReport["Value"].ToString().Contains(new FileInfo(template).Name))
					{
						cmbReports.SelectedItem = drvReport;
						break;
					}
				}

				tsbShow_ButtonClick(null, null);
			}

			finally
			{
				m_ExportOmly = false;
				m_ExportFileName = String.Empty;
				ExportedID = null;
			}
		}

		#endregion
	}
}
