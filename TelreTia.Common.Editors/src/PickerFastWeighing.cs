/*
 * A Windows Forms dialog that records a picker's weighing as soon as a scanned barcode reaches the
 * configured length. The operator picks a field, a product and, for products in the Products
 * category, a case. Each choice fills its name box, and the case also fills tare and gross, from
 * which net is computed. A full barcode triggers SaveObject. It validates the input controls,
 * checks the check digit, rejects repeated card numbers for the year or the day, and finds the
 * grower from the leading five digits. It then reuses or creates the day's order for that field
 * and grower, adds a line with the weights, and writes the order in one transaction, with sounds
 * and message boxes reporting the outcome.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using Mask = TelreTia.Common.UIControls.Mask;
namespace TelreTia.Common.Editors;

public class PickerFastWeighing : Form
{
	/// <summary>
	/// Read once in the constructor. It sets the barcode box's MaxLength, decides when
	/// txtBarcode_TextChanged saves, and marks where SaveObject splits the payload from the check
	/// digit.
	/// </summary>
	private int _barcodeLength;
	/// <summary>
	/// Chooses whether a repeated card number is refused for the whole calendar year or only for
	/// the current day.
	/// </summary>
	private bool _uniqueBarcodesPerSeason;
	/// <summary>
	/// Written to the RecordSource of every order line this form saves.
	/// </summary>
	private const string _recordSource = "TelreTia Picker Desktop";
	private System.Windows.Forms.Panel pnlPicker;
	private TelreTia.Common.UIControls.InputTextBox txtBarcode;
	private System.Windows.Forms.Label lblBarcodeTitle;
	private System.Windows.Forms.Panel pnlField;
	private QuickSelectorControl fieldQuickSelector;
	private System.Windows.Forms.TextBox txtFieldName;
	private System.Windows.Forms.Label lblFieldName;
	private System.Windows.Forms.Label lblFieldRefNo;
	private System.Windows.Forms.Label lblFieldTitle;
	private System.Windows.Forms.Panel pnlProduct;
	private QuickSelectorControl productQuickSelector;
	private System.Windows.Forms.TextBox txtProductName;
	private System.Windows.Forms.Label lblProductName;
	private System.Windows.Forms.Label lblProductRefNo;
	private System.Windows.Forms.Label lblProductTitle;
	private System.Windows.Forms.Panel pnlWeights;
	private TelreTia.Common.UIControls.InputTextBox txtNoOfProducts;
	private System.Windows.Forms.TextBox txtMU4;
	private System.Windows.Forms.TextBox txtMU3;
	private System.Windows.Forms.TextBox txtMU2;
	private QuickSelectorControl caseQuickSelector;
	private TelreTia.Common.UIControls.InputTextBox txtNetWeight;
	private TelreTia.Common.UIControls.InputTextBox txtGrossWeight;
	private TelreTia.Common.UIControls.InputTextBox txtTareWeight;
	private System.Windows.Forms.Label lblNet;
	private System.Windows.Forms.Label lblGross;
	private System.Windows.Forms.Label lblTare;
	private System.Windows.Forms.TextBox txtCaseName;
	private System.Windows.Forms.Label lblCaseName;
	private System.Windows.Forms.Label lblCaseRefNo;
	private System.Windows.Forms.Label lblWeightTitle;
	private System.Windows.Forms.Button btnClose;
	private System.Windows.Forms.StatusStrip statusStrip1;
	/// <summary>
	/// Disposed in Dispose only when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	public PickerFastWeighing()
	{
		// Must run first, because the lines below set MaxLength and Text on controls that
		// InitializeComponent creates.
		this.InitializeComponent();

		AppSetting weighingLength = DBAccess.GetAppSetting("PickerBarcodeLength", 10);
		// An empty setting falls back to 10. A non-numeric value throws here, in the constructor.
		_barcodeLength = string.IsNullOrEmpty(weighingLength.Value) ? 10 : int.Parse(weighingLength.Value);
		this.txtBarcode.MaxLength = _barcodeLength;

		// The same local is reused for a second setting. A value other than "true" or "false" (in
		// any case) makes bool.Parse throw.
		weighingLength = DBAccess.GetAppSetting("UniqueBarcodesPerSeason", true);
		// A missing or empty setting means barcodes are not unique per season.
		_uniqueBarcodesPerSeason = !string.IsNullOrEmpty(weighingLength.Value) && bool.Parse(weighingLength.Value);

		// The count box is Required, so it starts at 1 and a scan can save without the operator
		// touching it.
		this.txtNoOfProducts.Text = "1";

		// Runs last, so the resource captions replace the text set by the designer.
		this.Localize();
	}

	/// <summary>
	/// Replaces the designer's fixed captions with resource strings, so the form shows the
	/// resources' language.
	/// </summary>
	private void Localize()
	{
		this.Text = Properties.Resources.FastWeighing;
		this.btnClose.Text = Properties.Resources.Close;

		this.lblFieldTitle.Text = Properties.Resources.Field;
		this.lblBarcodeTitle.Text = Properties.Resources.Barcode;
		this.lblProductTitle.Text = Properties.Resources.Product;
		this.lblWeightTitle.Text = Properties.Resources.Weight;

		string captionText;
		// The chained assignment gives the three Name labels one caption, and the next line gives
		// the three Ref. No. labels another.
		this.lblCaseName.Text = this.lblFieldName.Text = this.lblProductName.Text = captionText = Properties.Resources.Name;
		this.lblCaseRefNo.Text = this.lblFieldRefNo.Text = this.lblProductRefNo.Text = captionText = Properties.Resources.RefNo;

		this.lblGross.Text = Properties.Resources.GrossWeight;
		this.lblNet.Text = Properties.Resources.NetWeight;
		this.lblTare.Text = Properties.Resources.TareWeight;
	}

	public event EventHandler WeighingSaved;

	protected void OnWeighingSaved(object sender, EventArgs e)
	{
		// The handler gets the sender passed in, not necessarily this form. The call is skipped
		// when nothing has subscribed.
		if (this.WeighingSaved != null)
			this.WeighingSaved(sender, e);
	}

	#region Input methods
	/// <summary>
	/// Validate input.
	/// </summary>
	/// <returns></returns>
	private bool ValidateInput()
	{
		// Starts at the form's top-level controls, so the barcode, selector and weight panels are
		// all walked.
		return this.HasValidControls(this.Controls);
	}

	/// <summary>
	/// Recursive method for checking the validity of the input controls inside a container.
	/// </summary>
	/// <param name="container"></param>
	/// <returns></returns> 
	private bool HasValidControls(Control.ControlCollection container)
	{
		bool result = true;
		foreach (Control control in container)// loop trough all the input controls
		{
			if (control.HasChildren)
			{
				// Containers are checked recursively, and only leaf controls are validated. The &=
				// makes every control get checked even after one fails.
				result &= this.HasValidControls(control.Controls);
			}
			else
			{
				// Only InputTextBox and ACComboBox leaves are judged, and every other leaf passes.
				// Enabled is not consulted, so a disabled box is judged like an enabled one.
				if (control is InputTextBox)
				{
					if (!((InputTextBox)control).HasValidInput)
						result = false;
				}
				else if (control is ACComboBox)
				{
					if (!((ACComboBox)control).HasValidSelection)
						result = false;
				}
			}
		}

		// This line runs in every recursive call. A failing control inside a panel plays the bad
		// sound once for the panel and again for each enclosing level.
		if (!result) this.PlayBadReadSound();
		return result;
	}

	/// <summary>
	/// Barcode text changed event handler.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void txtBarcode_TextChanged(object sender, EventArgs e)
	{
		// A save runs on its own as soon as the scan fills the configured length, and MaxLength
		// stops it going longer. Every failed save clears the box, which fires this handler again
		// at length 0, so the save does not run again.
		if (this.txtBarcode.Text.Length == _barcodeLength)
			this.SaveObject();
	}

	/// <summary>
	/// Product quick selector's object selected event handler.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void productQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
	{
		this.DisplayProductData();
	}

	/// <summary>
	/// Shows the chosen product's name and switches the weight panel between case-based weighing
	/// and typed net weight.
	/// </summary>
	private void DisplayProductData()
	{
		Product product = (Product)this.productQuickSelector.SelectedObject;
		// With no product, only the name is cleared. The case and weight boxes keep the enabled
		// state set by the last product.
		if (product == null)
			this.txtProductName.Clear();
		else
		{
			// For Products, the case is required and net is derived from gross and tare. For other
			// categories, the case and its weights are cleared and net is typed by hand.
			if (product.Category == ProductCategory.Products)
			{
				// The chained assignment sets all four properties to true.
				this.caseQuickSelector.Enabled = this.caseQuickSelector.Required = this.txtGrossWeight.Enabled = this.txtTareWeight.Enabled = true;
				this.txtNetWeight.ReadOnly = true;
				this.txtNetWeight.BackColor = System.Drawing.SystemColors.Control;
				this.txtGrossWeight.BackColor = this.txtTareWeight.BackColor = System.Drawing.Color.White;
			}
			else
			{
				this.caseQuickSelector.SelectedObject = null;
				this.txtGrossWeight.Clear();
				this.txtTareWeight.Clear();

				this.caseQuickSelector.Enabled = this.caseQuickSelector.Required = this.txtGrossWeight.Enabled = this.txtTareWeight.Enabled = false;
				// Net becomes the one editable weight. SaveObject stores it as S2 for products
				// outside the Products category.
				this.txtNetWeight.ReadOnly = false;
				this.txtNetWeight.BackColor = System.Drawing.Color.White;
				this.txtGrossWeight.BackColor = this.txtTareWeight.BackColor = System.Drawing.Color.LightGray;
			}
			this.txtProductName.Text = product.Name;
		}
	}

	/// <summary>
	/// Case quick selector's object selected event handler.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void caseQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
	{
		this.DisplayTareData();
	}

	/// <summary>
	/// Displays the selected case's tare information in the weight fields
	/// </summary>
	private void DisplayTareData()
	{
		// Clearing the case empties the name, all three weights and the three unit-symbol boxes
		// together.
		if (this.caseQuickSelector.SelectedObject == null)
		{
			this.txtCaseName.Clear();
			this.txtGrossWeight.Clear();
			this.txtTareWeight.Clear();
			this.txtNetWeight.Clear();
			this.txtMU2.Clear();
			this.txtMU3.Clear();
			this.txtMU4.Clear();
		}
		else
		{
			// The case selector is configured with ObjectType Vehicles, so its selected object is
			// cast to Vehicle.
			Vehicle vehicle = (Vehicle)this.caseQuickSelector.SelectedObject;
			this.txtCaseName.Text = vehicle.Name;

			if (vehicle.VehicleWeights.Count > 0)
			{
				// Only the first weight record of the case is used.
				VehicleWeight vw = (VehicleWeight)vehicle.VehicleWeights[0];

				// Weights are stored in the default unit and shown in the current one. With no
				// current unit, the weight boxes keep their previous values.
				if (BOLibrary.CurrentMU != null)
				{
					// The unit symbol goes beside tare, gross and net. Gross is taken from the
					// case's MaxWeight. If the converted tare and gross are 2 and 12,
					// BalanceWeights shows a net of 10.
					this.txtMU2.Text = this.txtMU3.Text = this.txtMU4.Text = BOLibrary.CurrentMU.Symbol;
					this.txtTareWeight.Text = BOLibrary.WeightFromDefaultMU(vw.TaraWeight).ToString();
					this.txtGrossWeight.Text = BOLibrary.WeightFromDefaultMU(vw.MaxWeight).ToString();

					this.BalanceWeights();
				}
			}
			else
			{
				// A case with no weight records gives tare 0, gross 0 and so net 0.
				this.txtGrossWeight.Text = this.txtTareWeight.Text = "0";
				this.BalanceWeights();
			}
		}
	}

	/// <summary>
	/// Field quick selector's object selected event handler.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void fieldQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
	{
		this.DisplayFieldData();
	}

	/// <summary>
	/// Only shows the field's name. SaveObject reads the field straight from the selector when it
	/// builds the order.
	/// </summary>
	private void DisplayFieldData()
	{
		Department field = (Department)this.fieldQuickSelector.SelectedObject;
		if (field == null)
			this.txtFieldName.Clear();
		else
			this.txtFieldName.Text = field.Name;
	}

	/// <summary>
	/// Balances the weights. Net = Gross - Tare.
	/// </summary>
	private void BalanceWeights()
	{
		// BalanceWeights is called only from DisplayTareData. No handler on the gross or tare
		// boxes calls it, so typing in them leaves net unchanged until the case changes.
		// Convert.ToDecimal parses using the current culture.
		decimal tareWeight, grossWeight;
		try
		{ tareWeight = Convert.ToDecimal(this.txtTareWeight.Text); }
		catch { tareWeight = 0; }

		try
		{ grossWeight = Convert.ToDecimal(this.txtGrossWeight.Text); }
		catch { grossWeight = 0; }

		// Net is gross minus tare, taken as absolute, so gross 12.5 and tare 14 give 1.5 rather
		// than -1.5. A box that does not parse counts as 0.
		this.txtNetWeight.Text = Math.Abs(grossWeight - tareWeight).ToString();
	}
	#endregion

	#region CRUD methods
	/// <summary>
	/// Saves the object to the database.
	/// </summary>
	/// <returns></returns>
	private bool SaveObject()
	{
		// Every later stage runs only while result is still true. Each stage that fails sets it to
		// false.
		bool result = true;

		// A validation failure leaves the full barcode in the box, unlike the later checks. Its
		// length stays at the limit, so the operator has to change the text before TextChanged
		// tries again.
		if (this.ValidateInput())
		{
			// Stays null until the client lookup below finds a match. The order code uses
			// client.ID only on that path.
			Client client = null;
			GenericCollection codes;

			// The last character is the check digit and the characters before it are the payload.
			// With length 10 and "1234567890", "123456789" is checked against "0".
			if (!BOLibrary.CheckBarcodeInterleaved25(this.txtBarcode.Text.Substring(0, _barcodeLength - 1), this.txtBarcode.Text.Substring(_barcodeLength - 1, 1)))
			{
				result = false;
				this.txtBarcode.Clear();
				this.PlayBadReadSound();
				MessageBox.Show(this, Properties.Resources.msg_Invalid_barcode, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// check if a weighing with the same card no exists in the current year
				codes = new GenericCollection("OrderLines");
				// The duplicate search covers the current calendar year, from 1 January 00:00:00
				// to 31 December 23:59:59. The card number is the payload read as an integer, so
				// leading zeros are dropped: "012345678" is stored and matched as 12345678.
				codes.Criteria = "(RecordDeleted = 0) AND (S2_DateTime BETWEEN CONVERT(DATETIME, '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00', 120) AND CONVERT(DATETIME, '" + DateTime.Now.Year.ToString() + "-12-31 23:59:59', 120)) AND (CardNo = " + Convert.ToInt32(this.txtBarcode.Text.Substring(0, Convert.ToInt32(this._barcodeLength) - 1)).ToString() + ")";
				codes.ReadCollection(true);

				if (codes.Count > 0)
				{
					// When unique per season, any weighing of this card in the year is rejected.
					// Otherwise only a weighing of it from today is rejected.
					if (this._uniqueBarcodesPerSeason)
					{
						result = false;
					}
					else
					{
						foreach (OrderLine weighing in codes)
						{	
							// Both dates are formatted to the day, so this matches only on the
							// same calendar day and ignores the time.
							if (weighing.S2_Datetime.ToString("yyyy/MM/dd") == DateTime.Today.ToString("yyyy/MM/dd"))
							{
								result = false;
								break;
							}
						}
					}

					// Reached only when a weighing with this card number exists in the year.
					// Either mode may then refuse it.
					if (!result)
					{
						this.txtBarcode.Clear();
						this.PlayBadReadSound();
						MessageBox.Show(Properties.Resources.msg_Duplicate_barcode, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}

			// check if barcode started with a valid client card
			if (result)
			{
				// The first five digits are the grower's account number, so the barcode length
				// must be at least 5. For "1234567890" the account is 12345.
				int clientCode = Convert.ToInt32(this.txtBarcode.Text.Substring(0, 5));
				codes = new GenericCollection("Clients");
				codes.Criteria = "(RecordDeleted = 0) AND (DisabledForThisSeason <> 1) AND (AccountNo = " + clientCode.ToString() + ")";
				codes.ReadCollection();

				// No active client with this account number refuses the scan. When several match,
				// the first one returned is used.
				if (codes.Count == 0)
				{
					result = false;
					this.txtBarcode.Clear();
					this.PlayBadReadSound();
					MessageBox.Show(Properties.Resources.msg_Invalid_picker_barcode, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
					client = (Client)codes[0];
			}

			if (result)
			{
				// Set either to an existing order from the day lookup or to a new order built
				// below. Either way it is the object that gets written.
				Order order = null;
				OrderLine line = new OrderLine();
				bool noRollback = false;
				try
				{
					// Despite its name, this holds a full date and time. It picks the order's day
					// and becomes every timestamp set below.
					DateTime weighingYear = line.IsNew ? DateTime.Now : line.S2_Datetime;
					// check for today's order with the same client
					codes = new GenericCollection("Orders");
					// An order is reused only for the same field, the same grower and the same day
					// (a day difference of 0). Otherwise a new order is made below.
					codes.Criteria = "(RecordDeleted = 0) AND (DepartmentID = " + ((Department)this.fieldQuickSelector.SelectedObject).ID.ToString() + ") AND (ClientID = " + client.ID.ToString() + ") AND (DATEDIFF(d, S2_DateTime, '" + weighingYear.ToString("yyyy-MM-dd") + "') = 0)";
					codes.ReadCollection();
					if (codes.Count == 0)
					{
						order = new Order();
						// Timestamps are set only while unset, so any value the Order constructor
						// gives is kept.
						if (order.S1_Datetime == DateTime.MinValue)
							order.S1_Datetime = weighingYear;
						if (order.S2_Datetime == DateTime.MinValue)
							order.S2_Datetime = weighingYear;
						order.Client = client;
						order.Department = (Department)this.fieldQuickSelector.SelectedObject;
						// A new order is created with the status Dispatched. A reused order keeps
						// its status.
						order.Status = OrderStatuses.Dispatched;
					}
					else
						order = (Order)codes[0];

					// The chosen case is written to the order each time, so a reused order takes
					// the case of the latest weighing.
					order.Vehicle = (Vehicle)this.caseQuickSelector.SelectedObject;

					Product product = (Product)this.productQuickSelector.SelectedObject;
					// Products store tare as S1 and gross as S2, both converted back to the
					// default unit. For other categories the tare box was cleared on product
					// selection, so S1 is 0 and S2 takes the typed net weight.
					line.S1_Weight = string.IsNullOrEmpty(this.txtTareWeight.Text) ? 0M : BOLibrary.WeightToDefaultMU(decimal.Parse(this.txtTareWeight.Text));
					if (product.Category == ProductCategory.Products)
						line.S2_Weight = string.IsNullOrEmpty(this.txtGrossWeight.Text) ? 0M : BOLibrary.WeightToDefaultMU(decimal.Parse(this.txtGrossWeight.Text));
					else
						line.S2_Weight = string.IsNullOrEmpty(this.txtNetWeight.Text) ? 0M : BOLibrary.WeightToDefaultMU(decimal.Parse(this.txtNetWeight.Text));
					line.Product = product;
					// A count of "0" is saved as 1.
					line.M3stk = this.txtNoOfProducts.Text == "0" ? 1M : decimal.Parse(this.txtNoOfProducts.Text);
					// The card number is worked out the same way as in the repeat search, so a
					// saved line matches later searches for that card.
					line.CardNo = Convert.ToInt32(this.txtBarcode.Text.Substring(0, Convert.ToInt32(this._barcodeLength) - 1));

					line.DuplicateBarCode = false;
					line.RecordSource = _recordSource;
					// The weighing number is taken before the line is added, so it counts only the
					// lines already on the order.
					line.WheighingNo = order.Lines.GetNextWheighingNo();
					// The line's first and second timestamps are set to the same moment.
					line.S2_Datetime = line.S1_Datetime = weighingYear;
					order.Lines.AddLine(line);
				}
				catch (Exception ex)
				{
					// No transaction has been begun yet, so the write below is skipped and there
					// is nothing to roll back.
					noRollback = true;
					MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				if (result)
				{
					try
					{
						if (!noRollback)
						{
							// The order and its new line are written in one transaction. The
							// barcode is cleared and the good sound played only after the commit.
							DBAccess.BeginTransaction();
							result = order.Write();
							if (result)
							{
								DBAccess.CommitTransaction();

								this.txtBarcode.Clear();
								this.PlayGoodReadSound();
							}
							else
							{
								// A write that returns false rolls back and plays the bad sound.
								// The barcode stays in the box and no message is shown.
								DBAccess.RollbackTransaction();
								this.PlayBadReadSound();
							}
						}
					}
					catch (Exception ex)
					{
						result = false;
						// The rollback also runs if BeginTransaction or CommitTransaction threw.
						DBAccess.RollbackTransaction();
						this.PlayBadReadSound();
						MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}
		else
			result = false;

		return result;
	}
	#endregion

	#region Sound Methods

	/// <summary>
	/// The sound path is the folder of the executing assembly plus a Sounds subfolder.
	/// PlayBadReadSound below builds its path the same way.
	/// </summary>
	private void PlayGoodReadSound()
	{
		this.PlaySound(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Sounds\goodread.wav");
	}

	private void PlayBadReadSound()
	{
		this.PlaySound(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Sounds\badread.wav");
	}

	private void PlaySound(string fileName)
	{
		// A missing sound file is skipped without any error.
		if (File.Exists(fileName))
		{
			SoundPlayer sp = new SoundPlayer(fileName);
			// SoundPlayer.Play plays asynchronously, so scanning and message boxes do not wait for
			// the sound to finish.
			sp.Play();
		}
	}
	#endregion

	#region Dispose methods
	/// <summary>
	/// Disposes the container only on an explicit dispose, then lets Form release the controls and
	/// the window.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion

	#region WinForms
	/// <summary>
	/// Builds the four panels and the close button, which is also the form's CancelButton. It also
	/// wires the barcode TextChanged handler and the three selectors' SelectedObjectChanged
	/// handlers. The captions set here are replaced by Localize.
	/// </summary>
	private void InitializeComponent()
	{
		this.pnlPicker = new System.Windows.Forms.Panel();
		this.txtBarcode = new TelreTia.Common.UIControls.InputTextBox();
		this.lblBarcodeTitle = new System.Windows.Forms.Label();
		this.pnlField = new System.Windows.Forms.Panel();
		this.fieldQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
		this.txtFieldName = new System.Windows.Forms.TextBox();
		this.lblFieldName = new System.Windows.Forms.Label();
		this.lblFieldRefNo = new System.Windows.Forms.Label();
		this.lblFieldTitle = new System.Windows.Forms.Label();
		this.pnlProduct = new System.Windows.Forms.Panel();
		this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
		this.txtProductName = new System.Windows.Forms.TextBox();
		this.lblProductName = new System.Windows.Forms.Label();
		this.lblProductRefNo = new System.Windows.Forms.Label();
		this.lblProductTitle = new System.Windows.Forms.Label();
		this.pnlWeights = new System.Windows.Forms.Panel();
		this.txtNoOfProducts = new TelreTia.Common.UIControls.InputTextBox();
		this.txtMU4 = new System.Windows.Forms.TextBox();
		this.txtMU3 = new System.Windows.Forms.TextBox();
		this.txtMU2 = new System.Windows.Forms.TextBox();
		this.caseQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
		this.txtNetWeight = new TelreTia.Common.UIControls.InputTextBox();
		this.txtGrossWeight = new TelreTia.Common.UIControls.InputTextBox();
		this.txtTareWeight = new TelreTia.Common.UIControls.InputTextBox();
		this.lblNet = new System.Windows.Forms.Label();
		this.lblGross = new System.Windows.Forms.Label();
		this.lblTare = new System.Windows.Forms.Label();
		this.txtCaseName = new System.Windows.Forms.TextBox();
		this.lblCaseName = new System.Windows.Forms.Label();
		this.lblCaseRefNo = new System.Windows.Forms.Label();
		this.lblWeightTitle = new System.Windows.Forms.Label();
		this.btnClose = new System.Windows.Forms.Button();
		this.statusStrip1 = new System.Windows.Forms.StatusStrip();
		this.pnlPicker.SuspendLayout();
		this.pnlField.SuspendLayout();
		this.pnlProduct.SuspendLayout();
		this.pnlWeights.SuspendLayout();
		this.SuspendLayout();
		// 
		// pnlPicker
		// 
		this.pnlPicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pnlPicker.Controls.Add(this.txtBarcode);
		this.pnlPicker.Controls.Add(this.lblBarcodeTitle);
		this.pnlPicker.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.pnlPicker.Location = new System.Drawing.Point(7, 8);
		this.pnlPicker.Name = "pnlPicker";
		this.pnlPicker.Size = new System.Drawing.Size(330, 62);
		this.pnlPicker.TabIndex = 0;
		// 
		// txtBarcode
		// 
		this.txtBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtBarcode.BackColor = System.Drawing.Color.LightPink;
		this.txtBarcode.DisplayMask = null;
		this.txtBarcode.ErrorIconOnLeft = true;
		this.txtBarcode.Location = new System.Drawing.Point(16, 26);
		this.txtBarcode.MaskColor = System.Drawing.Color.Yellow;
		this.txtBarcode.Masked = TelreTia.Common.UIControls.Mask.Ci25;
		this.txtBarcode.MaskedDecimalDigits = 0;
		this.txtBarcode.Name = "txtBarcode";
		this.txtBarcode.Required = true;
		this.txtBarcode.Size = new System.Drawing.Size(303, 22);
		this.txtBarcode.TabIndex = 1;
		this.txtBarcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.txtBarcode.TextChanged += new System.EventHandler(this.txtBarcode_TextChanged);
		// 
		// lblBarcodeTitle
		// 
		this.lblBarcodeTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
		this.lblBarcodeTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblBarcodeTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblBarcodeTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
		this.lblBarcodeTitle.Location = new System.Drawing.Point(0, 0);
		this.lblBarcodeTitle.Name = "lblBarcodeTitle";
		this.lblBarcodeTitle.Size = new System.Drawing.Size(328, 14);
		this.lblBarcodeTitle.TabIndex = 0;
		this.lblBarcodeTitle.Text = "Picker";
		// 
		// pnlField
		// 
		this.pnlField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pnlField.Controls.Add(this.fieldQuickSelector);
		this.pnlField.Controls.Add(this.txtFieldName);
		this.pnlField.Controls.Add(this.lblFieldName);
		this.pnlField.Controls.Add(this.lblFieldRefNo);
		this.pnlField.Controls.Add(this.lblFieldTitle);
		this.pnlField.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.pnlField.Location = new System.Drawing.Point(7, 322);
		this.pnlField.Name = "pnlField";
		this.pnlField.Size = new System.Drawing.Size(330, 85);
		this.pnlField.TabIndex = 3;
		// 
		// fieldQuickSelector
		// 
		this.fieldQuickSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.fieldQuickSelector.AutoShowSelector = true;
		this.fieldQuickSelector.BackColor = System.Drawing.Color.LightPink;
		this.fieldQuickSelector.Criteria = "";
		this.fieldQuickSelector.DisplayMask = null;
		this.fieldQuickSelector.ErrorIconOnLeft = false;
		this.fieldQuickSelector.Location = new System.Drawing.Point(93, 21);
		this.fieldQuickSelector.MaskColor = System.Drawing.Color.Yellow;
		this.fieldQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
		this.fieldQuickSelector.MaskedDecimalDigits = 0;
		this.fieldQuickSelector.MaxLength = 10;
		this.fieldQuickSelector.Name = "fieldQuickSelector";
		this.fieldQuickSelector.ObjectType = Editors.Departments;
		this.fieldQuickSelector.ParentObject = null;
		this.fieldQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
		this.fieldQuickSelector.Required = true;
		this.fieldQuickSelector.SelectedObject = null;
		this.fieldQuickSelector.SelectedObjects = null;
		this.fieldQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
		this.fieldQuickSelector.ShowOnlyRefNo = false;
		this.fieldQuickSelector.Size = new System.Drawing.Size(228, 22);
		this.fieldQuickSelector.TabIndex = 1;
		this.fieldQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.fieldQuickSelector.TextColumn = "RefNo";
		this.fieldQuickSelector.SelectedObjectChanged += new System.EventHandler(this.fieldQuickSelector_SelectedObjectChanged);
		// 
		// txtFieldName
		// 
		this.txtFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtFieldName.Location = new System.Drawing.Point(93, 49);
		this.txtFieldName.Name = "txtFieldName";
		this.txtFieldName.ReadOnly = true;
		this.txtFieldName.Size = new System.Drawing.Size(228, 22);
		this.txtFieldName.TabIndex = 3;
		this.txtFieldName.TabStop = false;
		// 
		// lblFieldName
		// 
		this.lblFieldName.AutoSize = true;
		this.lblFieldName.Location = new System.Drawing.Point(3, 51);
		this.lblFieldName.Name = "lblFieldName";
		this.lblFieldName.Size = new System.Drawing.Size(42, 14);
		this.lblFieldName.TabIndex = 2;
		this.lblFieldName.Text = "Name:";
		// 
		// lblFieldRefNo
		// 
		this.lblFieldRefNo.AutoSize = true;
		this.lblFieldRefNo.Location = new System.Drawing.Point(3, 23);
		this.lblFieldRefNo.Name = "lblFieldRefNo";
		this.lblFieldRefNo.Size = new System.Drawing.Size(56, 14);
		this.lblFieldRefNo.TabIndex = 0;
		this.lblFieldRefNo.Text = "Ref. No.:";
		// 
		// lblFieldTitle
		// 
		this.lblFieldTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
		this.lblFieldTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblFieldTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblFieldTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
		this.lblFieldTitle.Location = new System.Drawing.Point(0, 0);
		this.lblFieldTitle.Name = "lblFieldTitle";
		this.lblFieldTitle.Size = new System.Drawing.Size(328, 14);
		this.lblFieldTitle.TabIndex = 0;
		this.lblFieldTitle.Text = "Field";
		// 
		// pnlProduct
		// 
		this.pnlProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pnlProduct.Controls.Add(this.productQuickSelector);
		this.pnlProduct.Controls.Add(this.txtProductName);
		this.pnlProduct.Controls.Add(this.lblProductName);
		this.pnlProduct.Controls.Add(this.lblProductRefNo);
		this.pnlProduct.Controls.Add(this.lblProductTitle);
		this.pnlProduct.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.pnlProduct.Location = new System.Drawing.Point(7, 76);
		this.pnlProduct.Name = "pnlProduct";
		this.pnlProduct.Size = new System.Drawing.Size(329, 85);
		this.pnlProduct.TabIndex = 1;
		// 
		// productQuickSelector
		// 
		this.productQuickSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.productQuickSelector.AutoShowSelector = true;
		this.productQuickSelector.BackColor = System.Drawing.Color.LightPink;
		this.productQuickSelector.Criteria = "";
		this.productQuickSelector.DisplayMask = null;
		this.productQuickSelector.ErrorIconOnLeft = false;
		this.productQuickSelector.Location = new System.Drawing.Point(93, 20);
		this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
		this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
		this.productQuickSelector.MaskedDecimalDigits = 0;
		this.productQuickSelector.MaxLength = 10;
		this.productQuickSelector.Name = "productQuickSelector";
		this.productQuickSelector.ObjectType = Editors.Products;
		this.productQuickSelector.ParentObject = null;
		this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
		this.productQuickSelector.Required = true;
		this.productQuickSelector.SelectedObject = null;
		this.productQuickSelector.SelectedObjects = null;
		this.productQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
		this.productQuickSelector.ShowOnlyRefNo = false;
		this.productQuickSelector.Size = new System.Drawing.Size(228, 22);
		this.productQuickSelector.TabIndex = 1;
		this.productQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.productQuickSelector.TextColumn = "RefNo";
		this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.productQuickSelector_SelectedObjectChanged);
		// 
		// txtProductName
		// 
		this.txtProductName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtProductName.Location = new System.Drawing.Point(93, 48);
		this.txtProductName.Name = "txtProductName";
		this.txtProductName.ReadOnly = true;
		this.txtProductName.Size = new System.Drawing.Size(228, 22);
		this.txtProductName.TabIndex = 3;
		this.txtProductName.TabStop = false;
		// 
		// lblProductName
		// 
		this.lblProductName.AutoSize = true;
		this.lblProductName.Location = new System.Drawing.Point(4, 51);
		this.lblProductName.Name = "lblProductName";
		this.lblProductName.Size = new System.Drawing.Size(42, 14);
		this.lblProductName.TabIndex = 2;
		this.lblProductName.Text = "Name:";
		// 
		// lblProductRefNo
		// 
		this.lblProductRefNo.AutoSize = true;
		this.lblProductRefNo.Location = new System.Drawing.Point(4, 23);
		this.lblProductRefNo.Name = "lblProductRefNo";
		this.lblProductRefNo.Size = new System.Drawing.Size(56, 14);
		this.lblProductRefNo.TabIndex = 0;
		this.lblProductRefNo.Text = "Ref. No.:";
		// 
		// lblProductTitle
		// 
		this.lblProductTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
		this.lblProductTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblProductTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblProductTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
		this.lblProductTitle.Location = new System.Drawing.Point(0, 0);
		this.lblProductTitle.Name = "lblProductTitle";
		this.lblProductTitle.Size = new System.Drawing.Size(327, 14);
		this.lblProductTitle.TabIndex = 0;
		this.lblProductTitle.Text = "Product";
		// 
		// pnlWeights
		// 
		this.pnlWeights.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pnlWeights.Controls.Add(this.txtNoOfProducts);
		this.pnlWeights.Controls.Add(this.txtMU4);
		this.pnlWeights.Controls.Add(this.txtMU3);
		this.pnlWeights.Controls.Add(this.txtMU2);
		this.pnlWeights.Controls.Add(this.caseQuickSelector);
		this.pnlWeights.Controls.Add(this.txtNetWeight);
		this.pnlWeights.Controls.Add(this.txtGrossWeight);
		this.pnlWeights.Controls.Add(this.txtTareWeight);
		this.pnlWeights.Controls.Add(this.lblNet);
		this.pnlWeights.Controls.Add(this.lblGross);
		this.pnlWeights.Controls.Add(this.lblTare);
		this.pnlWeights.Controls.Add(this.txtCaseName);
		this.pnlWeights.Controls.Add(this.lblCaseName);
		this.pnlWeights.Controls.Add(this.lblCaseRefNo);
		this.pnlWeights.Controls.Add(this.lblWeightTitle);
		this.pnlWeights.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.pnlWeights.Location = new System.Drawing.Point(7, 167);
		this.pnlWeights.Name = "pnlWeights";
		this.pnlWeights.Size = new System.Drawing.Size(330, 149);
		this.pnlWeights.TabIndex = 2;
		// 
		// txtNoOfProducts
		// 
		this.txtNoOfProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.txtNoOfProducts.BackColor = System.Drawing.Color.LightPink;
		this.txtNoOfProducts.DisplayMask = null;
		this.txtNoOfProducts.ErrorIconOnLeft = false;
		this.txtNoOfProducts.Location = new System.Drawing.Point(242, 16);
		this.txtNoOfProducts.MaskColor = System.Drawing.Color.Yellow;
		this.txtNoOfProducts.Masked = TelreTia.Common.UIControls.Mask.US;
		this.txtNoOfProducts.MaskedDecimalDigits = 0;
		this.txtNoOfProducts.MaxLength = 4;
		this.txtNoOfProducts.Name = "txtNoOfProducts";
		this.txtNoOfProducts.Required = true;
		this.txtNoOfProducts.Size = new System.Drawing.Size(79, 22);
		this.txtNoOfProducts.TabIndex = 2;
		this.txtNoOfProducts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// txtMU4
		// 
		this.txtMU4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.txtMU4.BackColor = System.Drawing.SystemColors.Control;
		this.txtMU4.Location = new System.Drawing.Point(297, 116);
		this.txtMU4.Name = "txtMU4";
		this.txtMU4.ReadOnly = true;
		this.txtMU4.Size = new System.Drawing.Size(24, 22);
		this.txtMU4.TabIndex = 13;
		this.txtMU4.TabStop = false;
		// 
		// txtMU3
		// 
		this.txtMU3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.txtMU3.BackColor = System.Drawing.SystemColors.Control;
		this.txtMU3.Location = new System.Drawing.Point(297, 91);
		this.txtMU3.Name = "txtMU3";
		this.txtMU3.ReadOnly = true;
		this.txtMU3.Size = new System.Drawing.Size(24, 22);
		this.txtMU3.TabIndex = 10;
		this.txtMU3.TabStop = false;
		// 
		// txtMU2
		// 
		this.txtMU2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.txtMU2.BackColor = System.Drawing.SystemColors.Control;
		this.txtMU2.Location = new System.Drawing.Point(297, 66);
		this.txtMU2.Name = "txtMU2";
		this.txtMU2.ReadOnly = true;
		this.txtMU2.Size = new System.Drawing.Size(24, 22);
		this.txtMU2.TabIndex = 7;
		this.txtMU2.TabStop = false;
		// 
		// caseQuickSelector
		// 
		this.caseQuickSelector.AutoShowSelector = true;
		this.caseQuickSelector.BackColor = System.Drawing.Color.LightPink;
		this.caseQuickSelector.Criteria = "";
		this.caseQuickSelector.DisplayMask = null;
		this.caseQuickSelector.ErrorIconOnLeft = false;
		this.caseQuickSelector.Location = new System.Drawing.Point(93, 16);
		this.caseQuickSelector.MaskColor = System.Drawing.Color.Yellow;
		this.caseQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
		this.caseQuickSelector.MaskedDecimalDigits = 0;
		this.caseQuickSelector.MaxLength = 10;
		this.caseQuickSelector.Name = "caseQuickSelector";
		this.caseQuickSelector.ObjectType = Editors.Vehicles;
		this.caseQuickSelector.ParentObject = null;
		this.caseQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
		this.caseQuickSelector.Required = true;
		this.caseQuickSelector.SelectedObject = null;
		this.caseQuickSelector.SelectedObjects = null;
		this.caseQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
		this.caseQuickSelector.ShowOnlyRefNo = false;
		this.caseQuickSelector.Size = new System.Drawing.Size(84, 22);
		this.caseQuickSelector.TabIndex = 1;
		this.caseQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.caseQuickSelector.TextColumn = "RefNo";
		this.caseQuickSelector.SelectedObjectChanged += new System.EventHandler(this.caseQuickSelector_SelectedObjectChanged);
		// 
		// txtNetWeight
		// 
		this.txtNetWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtNetWeight.BackColor = System.Drawing.SystemColors.Window;
		this.txtNetWeight.DisplayMask = null;
		this.txtNetWeight.ErrorIconOnLeft = false;
		this.txtNetWeight.Location = new System.Drawing.Point(93, 116);
		this.txtNetWeight.MaskColor = System.Drawing.Color.Yellow;
		this.txtNetWeight.Masked = TelreTia.Common.UIControls.Mask.US;
		this.txtNetWeight.MaskedDecimalDigits = 3;
		this.txtNetWeight.MaxLength = 10;
		this.txtNetWeight.Name = "txtNetWeight";
		this.txtNetWeight.Required = false;
		this.txtNetWeight.Size = new System.Drawing.Size(198, 22);
		this.txtNetWeight.TabIndex = 12;
		this.txtNetWeight.TabStop = false;
		this.txtNetWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// txtGrossWeight
		// 
		this.txtGrossWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtGrossWeight.BackColor = System.Drawing.SystemColors.Window;
		this.txtGrossWeight.DisplayMask = null;
		this.txtGrossWeight.ErrorIconOnLeft = false;
		this.txtGrossWeight.Location = new System.Drawing.Point(93, 91);
		this.txtGrossWeight.MaskColor = System.Drawing.Color.Yellow;
		this.txtGrossWeight.Masked = TelreTia.Common.UIControls.Mask.US;
		this.txtGrossWeight.MaskedDecimalDigits = 3;
		this.txtGrossWeight.MaxLength = 10;
		this.txtGrossWeight.Name = "txtGrossWeight";
		this.txtGrossWeight.Required = false;
		this.txtGrossWeight.Size = new System.Drawing.Size(198, 22);
		this.txtGrossWeight.TabIndex = 9;
		this.txtGrossWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// txtTareWeight
		// 
		this.txtTareWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtTareWeight.BackColor = System.Drawing.SystemColors.Window;
		this.txtTareWeight.DisplayMask = null;
		this.txtTareWeight.ErrorIconOnLeft = false;
		this.txtTareWeight.Location = new System.Drawing.Point(93, 66);
		this.txtTareWeight.MaskColor = System.Drawing.Color.Yellow;
		this.txtTareWeight.Masked = TelreTia.Common.UIControls.Mask.US;
		this.txtTareWeight.MaskedDecimalDigits = 3;
		this.txtTareWeight.MaxLength = 10;
		this.txtTareWeight.Name = "txtTareWeight";
		this.txtTareWeight.Required = false;
		this.txtTareWeight.Size = new System.Drawing.Size(198, 22);
		this.txtTareWeight.TabIndex = 6;
		this.txtTareWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		// 
		// lblNet
		// 
		this.lblNet.AutoSize = true;
		this.lblNet.Location = new System.Drawing.Point(3, 118);
		this.lblNet.Name = "lblNet";
		this.lblNet.Size = new System.Drawing.Size(31, 14);
		this.lblNet.TabIndex = 11;
		this.lblNet.Text = "Net:";
		// 
		// lblGross
		// 
		this.lblGross.AutoSize = true;
		this.lblGross.Location = new System.Drawing.Point(3, 94);
		this.lblGross.Name = "lblGross";
		this.lblGross.Size = new System.Drawing.Size(40, 14);
		this.lblGross.TabIndex = 8;
		this.lblGross.Text = "Gross:";
		// 
		// lblTare
		// 
		this.lblTare.AutoSize = true;
		this.lblTare.Location = new System.Drawing.Point(3, 69);
		this.lblTare.Name = "lblTare";
		this.lblTare.Size = new System.Drawing.Size(36, 14);
		this.lblTare.TabIndex = 5;
		this.lblTare.Text = "Tare:";
		// 
		// txtCaseName
		// 
		this.txtCaseName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.txtCaseName.BackColor = System.Drawing.SystemColors.Control;
		this.txtCaseName.Location = new System.Drawing.Point(93, 41);
		this.txtCaseName.Name = "txtCaseName";
		this.txtCaseName.ReadOnly = true;
		this.txtCaseName.Size = new System.Drawing.Size(228, 22);
		this.txtCaseName.TabIndex = 4;
		this.txtCaseName.TabStop = false;
		// 
		// lblCaseName
		// 
		this.lblCaseName.AutoSize = true;
		this.lblCaseName.Location = new System.Drawing.Point(3, 44);
		this.lblCaseName.Name = "lblCaseName";
		this.lblCaseName.Size = new System.Drawing.Size(42, 14);
		this.lblCaseName.TabIndex = 3;
		this.lblCaseName.Text = "Name:";
		// 
		// lblCaseRefNo
		// 
		this.lblCaseRefNo.AutoSize = true;
		this.lblCaseRefNo.Location = new System.Drawing.Point(3, 19);
		this.lblCaseRefNo.Name = "lblCaseRefNo";
		this.lblCaseRefNo.Size = new System.Drawing.Size(56, 14);
		this.lblCaseRefNo.TabIndex = 0;
		this.lblCaseRefNo.Text = "Ref. No.:";
		// 
		// lblWeightTitle
		// 
		this.lblWeightTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
		this.lblWeightTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblWeightTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblWeightTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
		this.lblWeightTitle.Location = new System.Drawing.Point(0, 0);
		this.lblWeightTitle.Name = "lblWeightTitle";
		this.lblWeightTitle.Size = new System.Drawing.Size(328, 14);
		this.lblWeightTitle.TabIndex = 0;
		this.lblWeightTitle.Text = "Weight";
		// 
		// btnClose
		// 
		this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnClose.Location = new System.Drawing.Point(261, 413);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new System.Drawing.Size(75, 23);
		this.btnClose.TabIndex = 4;
		this.btnClose.Text = "close";
		this.btnClose.UseVisualStyleBackColor = true;
		// 
		// statusStrip1
		// 
		this.statusStrip1.Location = new System.Drawing.Point(0, 446);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(344, 22);
		this.statusStrip1.TabIndex = 5;
		this.statusStrip1.Text = "statusStrip1";
		// 
		// PickerFastWeighing
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.btnClose;
		this.ClientSize = new System.Drawing.Size(344, 468);
		this.Controls.Add(this.statusStrip1);
		this.Controls.Add(this.btnClose);
		this.Controls.Add(this.pnlWeights);
		this.Controls.Add(this.pnlProduct);
		this.Controls.Add(this.pnlField);
		this.Controls.Add(this.pnlPicker);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PickerFastWeighing";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "PickerFastWeighing";
		this.pnlPicker.ResumeLayout(false);
		this.pnlPicker.PerformLayout();
		this.pnlField.ResumeLayout(false);
		this.pnlField.PerformLayout();
		this.pnlProduct.ResumeLayout(false);
		this.pnlProduct.PerformLayout();
		this.pnlWeights.ResumeLayout(false);
		this.pnlWeights.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion
}
