/*
 * Shows a picker of hazardous-waste declarations fetched from a service, filtered by role
 * (receiver or producer) and by a status group, and hands back the row the user double-clicks.
 * Load restores the saved size and reads the per-computer default receiver and producer, then
 * calls OptionClick, which shows the role's status panel, resets its status and loads the list.
 * Every role and status radio click, and the search button, reload through DeclarationsToList.
 * That method asks GetStatuses for the codes, filters the result by the default clients and sorts
 * it newest first. Double-click stores the row's declaration and sets DialogResult to OK, and
 * closing writes the size back for the current user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using CommonTools;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Updater;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.AxaptaWSClient;


namespace TelreTia.Common.Editors
{
	public class HWDeclarations : System.Windows.Forms.Form
	{
		#region Designer variables
		/// <summary>
		/// Its eleven columns, in order, receive n[0] to n[10] in DeclarationsToList.
		/// </summary>
		private CommonTools.TreeListView tvl;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tslTotal;
        private Button btnSearch;
        private GroupBox groupBox7;
        private Button button1;
        private Label label2;
        private TextBox txtNumber;
        private Label label3;
        private RadioButton rbReceiver;
        private RadioButton rbProducer;
        private FlowLayoutPanel flpReceiver;
        private RadioButton rbR_Incoming;
        private RadioButton rbR_Received;
        private RadioButton rbR_Controlled;
        private RadioButton rbR_Completed;
        private RadioButton rbR_Returned;
        private FlowLayoutPanel flpProducer;
        private RadioButton rbP_Started;
        private RadioButton rbP_Sent;
        private RadioButton rbP_Completed;
        #endregion
        
        private Deklarasjoner m_Declarations = null;
        private Deklarasjon m_SelectedDeclaration = null;
        /// <summary>
        /// Both defaults start as empty clients, so the filters in DeclarationsToList have an
        /// object to read even when Load fails to read them. TradeRegNo goes to the service, and
        /// EcRemarks is compared with each declaration's ForurensningId.
        /// </summary>
        private Client m_DefaultReceiver = new Client();
        private Client m_DefaultProducer = new Client();
        private System.ComponentModel.IContainer components = null;

        public HWDeclarations()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Replaced by the service result on every reload.
		/// </summary>
		public Deklarasjoner Declarations
		{
			set { m_Declarations = value; }
		}

        /// <summary>
        /// Stays null until a row carrying a declaration is double-clicked.
        /// </summary>
        public Deklarasjon SelectedDeclaration
        {
            get { return m_SelectedDeclaration; }
        }

        /// <summary>
        /// true fixes the role to receiver and false fixes it to producer. The other option is
        /// disabled so the user cannot switch. Set this before showing the form, because Load reads
        /// the checked role.
        /// </summary>
        public bool Direction
        {
            set
            {
                if (value)
                {
                    rbReceiver.Checked = true;
                    rbProducer.Enabled = false;
                }
                else
                {
                    rbProducer.Checked = true;
                    rbReceiver.Enabled = false;
                }
            }
        }
		#region Form Load
		/// <summary>
		/// A failure at any step in the try block skips the steps after it, and the empty catch
		/// hides it. For example, a missing receiver setting leaves the producer unread as well.
		/// </summary>
		private void HWDeclarations_Load(object sender, System.EventArgs e)
		{
            try
            {
                AppSetting appSetting = DBAccess.GetAppSetting("SS_HWDeklarations", string.Empty, null, null, EDLibrary.CurrentUser);
                if (!appSetting.IsNew)
                {
                    // The stored value is "width,height", as written on closing. The form is then
                    // centred on the primary screen's working area. For example, a width of 900 in
                    // a working area 1920 wide puts the left edge at 510.
                    string[] values = appSetting.Value.Split(new char[] { ',' });
                    // A stored value without a comma throws here, and the catch skips the default
                    // client reads below.
                    this.Size = new Size(Convert.ToInt32(values[0]), Convert.ToInt32(values[1]));
                    this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
                }

                // The size is stored per user, but the default receiver and producer are stored
                // per computer name.
                AppSetting w_DefRec = DBAccess.GetAppSetting("HWDefaultReceiver", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                // Value is a string. An empty one makes Convert.ToInt32 throw FormatException,
                // which ends the try block.
                m_DefaultReceiver.Read(Convert.ToInt32(w_DefRec.Value));

                AppSetting w_DefPro = DBAccess.GetAppSetting("HWDefaultProducer", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                m_DefaultProducer.Read(Convert.ToInt32(w_DefPro.Value));
            }
            catch { }
            
            // This sits outside the try block, so the first load happens even when every setting
            // read failed.
            OptionClick(null, null);
        }
        #endregion

        #region DeclarationsToList
        /// <summary>
        /// Clears the list, fetches declarations for the checked role and status, filters and sorts
        /// them, and adds one row per declaration. The finally block always restores the cursor and
        /// forces a relayout, even after an early return or an exception.
        /// </summary>
        private void DeclarationsToList()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Leger sakene i treet
                tvl.Nodes.Clear();
                tslTotal.Text = "Antall: 0";

                // Statuses go as a comma-separated list. The trade register number is sent only
                // for the active role, and the other is passed empty.
                m_Declarations = EDLibrary.HazardousWasteClient.GetDeclarationsByStatusAndNumber(GetStatuses(), txtNumber.Text, rbProducer.Checked ? m_DefaultProducer.TradeRegNo : string.Empty, rbReceiver.Checked ? m_DefaultReceiver.TradeRegNo : string.Empty, 6);
                // A null or empty result leaves the list cleared and the count at "Antall: 0". The
                // finally block still runs.
                if (m_Declarations == null || m_Declarations.Deklarasjon.Count == 0)
                    return;

                // Producer role keeps declarations whose producer matches the default producer.
                // Receiver role keeps those whose receiver matches the default receiver. In
                // receiver role, a PABEGYNT declaration is kept only if its producer is also the
                // default producer.
                List<Deklarasjon> w_Declarations =null;
                // Status.Dato must match "yyyy-MM-dd HH:mm:ss" exactly. ParseExact throws
                // otherwise, and nothing here catches it, so the exception leaves this method
                // after the finally block runs.
                if (rbProducer.Checked)
                    w_Declarations =
                        m_Declarations.Deklarasjon.Where(d => d.Status != null && d.AvfallsProdusent.ForurensningId == m_DefaultProducer.EcRemarks)
                        .OrderByDescending(d => DateTime.ParseExact(d.Status.Dato, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture))
                        .ToList();
                else
                    w_Declarations =
                        m_Declarations.Deklarasjon.Where(d => d.Status != null && d.AvfallsMottak.ForurensningId == m_DefaultReceiver.EcRemarks && (d.Status.Kode != "PABEGYNT" | (d.Status.Kode == "PABEGYNT" & d.AvfallsProdusent.ForurensningId == m_DefaultProducer.EcRemarks)))
                        .OrderByDescending(d => DateTime.ParseExact(d.Status.Dato, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture))
                        .ToList();

                for (int i = 0; i < w_Declarations.Count; i++)
                {
                    Deklarasjon d = w_Declarations[i];
                    // The single | evaluates both sides, and the Where above has already removed
                    // null statuses. A Nummer that is not an integer within Int32 range throws
                    // here and leaves the method like a ParseExact failure.
                    if (Convert.ToInt32(d.Nummer) < 100000000 | d.Status == null)
                        continue;

                    // Only the first nine digits are shown, so "1234567890" would display as
                    // "123.456.789".
                    Node n = new Node();
                    // Shows the number as three groups of three digits, e.g. "123456789" becomes
                    // "123.456.789". The check above skips values below 100000000, so every listed
                    // number has at least nine digits.
                    n[0] = d.Nummer.Substring(0, 3) + "." + d.Nummer.Substring(3, 3) + "." + d.Nummer.Substring(6, 3);
                    // Each column falls back to an empty string when any object on its path is
                    // null.
                    n[1] = d.AvfallsProdusent != null ? d.AvfallsProdusent.Navn : string.Empty;
                    n[2] = d.AvfallsMottak != null ? d.AvfallsMottak.Navn : string.Empty;
                    n[3] = d.Avfall != null && d.Avfall.AvfallsstoffnrFA != null ? d.Avfall.AvfallsstoffnrFA.Kode : string.Empty;
                    n[4] = d.Avfall != null && d.Avfall.EALKode != null ? d.Avfall.EALKode.Kode : string.Empty;
                    n[5] = d.Avfall != null ? d.Avfall.Mengde : string.Empty;
                    n[6] = d.Avfall != null ? d.Avfall.Maleenhet : string.Empty;
                    n[7] = d.Avfall != null && d.Avfall.AvfallsstoffnrFA != null ? d.Avfall.AvfallsstoffnrFA.Tekst : string.Empty;
                    n[8] = d.AvfallsProdusent != null && d.AvfallsProdusent.Kontaktperson != null ? d.AvfallsProdusent.Kontaktperson.Navn : string.Empty;
                    // In the output format, "/" is the current culture's date separator, so the
                    // displayed separator follows the user's regional settings.
                    n[9] = DateTime.ParseExact(d.Status.Dato, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("dd/MM/yyyy HH:mm:ss");
                    n[10] = d.Status.Tekst;
                    // The Tag carries the declaration to tvl_Click.
                    n.Tag = d;
                    tvl.Nodes.Add(n);
                }

                // Selection errors are swallowed here so the count below is still written.
                try
                {
                    if (tvl.Nodes.Count > 0)
                        tvl.SelectNode(tvl.Nodes[0]);

                    if (tvl.Nodes.Count == 1)
                    {
                        // When exactly one row is listed, a blank node is added and removed again,
                        // so the list ends with the same single node.
                        tvl.Nodes.Add(new Node());
                        tvl.Nodes.Remove(tvl.Nodes[1]);
                    }
                }
                catch { }

                // The count covers every declaration that passed the filter, including any skipped
                // by the nine-digit check. It can therefore exceed the number of rows shown.
                tslTotal.Text = "Antall: " + w_Declarations.Count.ToString();
            }
            finally
            {
                // The same handler runs on the form's Activated event.
                HWDeclarations_Activated(null, null);
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// The designer wires this to DoubleClick. Rows without a Tag, such as the temporary blank
        /// node, are ignored.
        /// </summary>
        private void tvl_Click(object sender, EventArgs e)
        {
            if (tvl.FocusedNode.Tag != null)
            {
                // The "as" cast gives null for a Tag of another type, and DialogResult is still
                // set to OK.
                m_SelectedDeclaration = tvl.FocusedNode.Tag as Deklarasjon;
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }
        }

        #region Form Closing
        private void HWDeclarations_FormClosing(object sender, FormClosingEventArgs e)
		{
            try
            {
                AppSetting appSetting = DBAccess.GetAppSetting("SS_HWDeklarations", string.Empty, null, null, EDLibrary.CurrentUser);

                // A new setting needs its user and name set before Write.
                if (appSetting.IsNew)
                {
                    appSetting.User = EDLibrary.CurrentUser;
                    appSetting.Name = "SS_HWDeklarations";
                }

                // The outer Size is stored because Load assigns the value back to Size, so the
                // size is the same on the next open.
                appSetting.Value = Size.Width.ToString() + "," + Size.Height.ToString();
                appSetting.Write();
            }
            catch { }
		}
        #endregion

        /// <summary>
        /// Returns the status codes for the checked option, or an empty string when none is
        /// checked.
        /// </summary>
        private string GetStatuses()
        {
            if (rbReceiver.Checked)
            {
                if (rbR_Incoming.Checked)
                    return "PABEGYNT,SENDT";
                if (rbR_Received.Checked)
                    return "AVFALL_MOTTATT,NY_KONTROLL";
                if (rbR_Controlled.Checked)
                    return "AVFALL_KONTROLLERT,AVFALL_KONTROLLERT_KORRIGERT";
                if (rbR_Completed.Checked)
                    return "FERDIG";
                if (rbR_Returned.Checked)
                    return "TILBAKEKALT";
            }
            else
            {
                if (rbP_Started.Checked)
                    return "SAMDEKLARASJON_PABEGYNT,SAMDEKLARASJON_AVVIST,SAMDEKLARASJON_TILBAKEKALT";
                if (rbP_Sent.Checked)
                    return "SAMDEKLARASJON_SENDT,SAMDEKLARASJON_AVFALL_MOTTATT";
                if (rbP_Completed.Checked)
                    return "SAMDEKLARASJON_FERDIG";
            }

           return string.Empty;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            DeclarationsToList();
        }

        /// <summary>
        /// Only clears the number box. The list is reloaded on the next search or radio click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            txtNumber.Clear();
        }

        /// <summary>
        /// The designer wires this to both role radios' Click, and Load calls it with null
        /// arguments.
        /// </summary>
        private void OptionClick(object sender, EventArgs e)
        {
            flpReceiver.Visible = rbReceiver.Checked;
            flpProducer.Visible = rbProducer.Checked;

            // Each role change resets the status filter to that role's first option.
            if (rbReceiver.Checked)
                rbR_Incoming.Checked = true;

            if (rbProducer.Checked)
                rbP_Started.Checked = true;

            // Repaints the panels before the fetch below.
            Refresh();

            DeclarationsToList();
        }

        /// <summary>
        /// The designer wires this to all eight status radios. The checked status is read
        /// afterwards by GetStatuses.
        /// </summary>
        private void StatusClick(object sender, EventArgs e)
        {
            DeclarationsToList();
        }

        private void HWDeclarations_Activated(object sender, EventArgs e)
        {
            // Changing the width and restoring it raises resize and layout passes while leaving
            // the size unchanged, so the list is laid out again after each reload.
            this.Width += 1;
            this.Width -= 1;
        }

        #region Designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tvl = new CommonTools.TreeListView();
            TreeListColumn w_fNumber = new CommonTools.TreeListColumn("fNumber", "Nummer");
            TreeListColumn w_fProducer = new CommonTools.TreeListColumn("fieldname8", "Produsent");
            TreeListColumn w_fReceiver = new CommonTools.TreeListColumn("fieldname10", "Mottak");
            TreeListColumn w_fEWC = new CommonTools.TreeListColumn("fProductGroup", "Avfallstoffnr");
            TreeListColumn w_fEAL = new CommonTools.TreeListColumn("fEWLCode", "EALKode");
            TreeListColumn w_fQuantity = new CommonTools.TreeListColumn("fQuantity", "Mengde");
            TreeListColumn w_fUnit = new CommonTools.TreeListColumn("fUnit", "Måleenhet");
            TreeListColumn w_fDescription = new CommonTools.TreeListColumn("fDescription", "Beskrivelse");
            TreeListColumn w_fChangedBy = new CommonTools.TreeListColumn("fChangedBy", "Endret");
            TreeListColumn w_fChangedDate = new CommonTools.TreeListColumn("fChangedDate", "Endret av");
            TreeListColumn w_fieldname9 = new CommonTools.TreeListColumn("fieldname9", "Status");
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rbReceiver = new System.Windows.Forms.RadioButton();
            this.rbProducer = new System.Windows.Forms.RadioButton();
            this.flpReceiver = new System.Windows.Forms.FlowLayoutPanel();
            this.rbR_Incoming = new System.Windows.Forms.RadioButton();
            this.rbR_Received = new System.Windows.Forms.RadioButton();
            this.rbR_Controlled = new System.Windows.Forms.RadioButton();
            this.rbR_Completed = new System.Windows.Forms.RadioButton();
            this.rbR_Returned = new System.Windows.Forms.RadioButton();
            this.flpProducer = new System.Windows.Forms.FlowLayoutPanel();
            this.rbP_Started = new System.Windows.Forms.RadioButton();
            this.rbP_Sent = new System.Windows.Forms.RadioButton();
            this.rbP_Completed = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.tvl)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.flpReceiver.SuspendLayout();
            this.flpProducer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvl
            // 
            this.tvl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            w_fNumber.AutoSizeMinSize = 0;
            w_fNumber.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fNumber.Width = 90;
            w_fProducer.AutoSizeMinSize = 0;
            w_fProducer.HeaderFormat.BackColor = System.Drawing.Color.SeaShell;
            w_fProducer.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fProducer.Width = 200;
            w_fReceiver.AutoSizeMinSize = 0;
            w_fReceiver.HeaderFormat.BackColor = System.Drawing.Color.Lavender;
            w_fReceiver.Width = 150;
            w_fEWC.AutoSizeMinSize = 0;
            w_fEWC.HeaderFormat.BackColor = System.Drawing.Color.LemonChiffon;
            w_fEWC.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fEWC.Width = 70;
            w_fEAL.AutoSizeMinSize = 0;
            w_fEAL.HeaderFormat.BackColor = System.Drawing.Color.LemonChiffon;
            w_fEAL.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fEAL.Width = 70;
            w_fQuantity.AutoSizeMinSize = 0;
            w_fQuantity.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            w_fQuantity.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fQuantity.Width = 60;
            w_fUnit.AutoSizeMinSize = 0;
            w_fUnit.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fUnit.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fUnit.Width = 60;
            w_fDescription.AutoSize = true;
            w_fDescription.AutoSizeMinSize = 0;
            w_fDescription.HeaderFormat.BackColor = System.Drawing.Color.MintCream;
            w_fDescription.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fDescription.Width = 400;
            w_fChangedBy.AutoSizeMinSize = 0;
            w_fChangedBy.HeaderFormat.BackColor = System.Drawing.Color.SeaShell;
            w_fChangedBy.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fChangedBy.Width = 120;
            w_fChangedDate.AutoSizeMinSize = 0;
            w_fChangedDate.HeaderFormat.BackColor = System.Drawing.Color.SeaShell;
            w_fChangedDate.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fChangedDate.Width = 120;
            w_fieldname9.AutoSizeMinSize = 0;
            w_fieldname9.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fieldname9.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            w_fieldname9.Width = 90;
            this.tvl.Columns.AddRange(new CommonTools.TreeListColumn[] {
            w_fNumber,
            w_fProducer,
            w_fReceiver,
            w_fEWC,
            w_fEAL,
            w_fQuantity,
            w_fUnit,
            w_fDescription,
            w_fChangedBy,
            w_fChangedDate,
            w_fieldname9});
            this.tvl.ColumnsOptions.HeaderHeight = 25;
            this.tvl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tvl.Images = null;
            this.tvl.Location = new System.Drawing.Point(0, 81);
            this.tvl.MultiSelect = false;
            this.tvl.Name = "tvl";
            this.tvl.RowOptions.ItemHeight = 20;
            this.tvl.RowOptions.ShowHeader = false;
            this.tvl.Size = new System.Drawing.Size(1150, 266);
            this.tvl.TabIndex = 2;
            this.tvl.Text = "label1";
            this.tvl.ViewOptions.Indent = 25;
            this.tvl.DoubleClick += new System.EventHandler(this.tvl_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslTotal});
            this.statusStrip1.Location = new System.Drawing.Point(0, 350);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1150, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "Antall";
            // 
            // tslTotal
            // 
            this.tslTotal.BackColor = System.Drawing.Color.Transparent;
            this.tslTotal.Name = "tslTotal";
            this.tslTotal.Size = new System.Drawing.Size(39, 17);
            this.tslTotal.Text = "Total: ";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(1042, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(90, 26);
            this.btnSearch.TabIndex = 240;
            this.btnSearch.Text = "Søk";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Location = new System.Drawing.Point(12, 63);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1126, 7);
            this.groupBox7.TabIndex = 241;
            this.groupBox7.TabStop = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(1042, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.TabIndex = 244;
            this.button1.Text = "Nullstil";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(848, 10);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(154, 16);
            this.label2.TabIndex = 245;
            this.label2.Text = "Deklarasjonsnummer";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(848, 33);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(151, 20);
            this.txtNumber.TabIndex = 246;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 21);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(102, 20);
            this.label3.TabIndex = 247;
            this.label3.Text = "Opptre som";
            // 
            // rbReceiver
            // 
            this.rbReceiver.AutoSize = true;
            this.rbReceiver.Checked = true;
            this.rbReceiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbReceiver.Location = new System.Drawing.Point(141, 11);
            this.rbReceiver.Name = "rbReceiver";
            this.rbReceiver.Size = new System.Drawing.Size(72, 20);
            this.rbReceiver.TabIndex = 248;
            this.rbReceiver.TabStop = true;
            this.rbReceiver.Text = "Mottak";
            this.rbReceiver.UseVisualStyleBackColor = true;
            this.rbReceiver.Click += new System.EventHandler(this.OptionClick);
            // 
            // rbProducer
            // 
            this.rbProducer.AutoSize = true;
            this.rbProducer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbProducer.Location = new System.Drawing.Point(141, 35);
            this.rbProducer.Name = "rbProducer";
            this.rbProducer.Size = new System.Drawing.Size(96, 20);
            this.rbProducer.TabIndex = 249;
            this.rbProducer.Text = "Produsent";
            this.rbProducer.UseVisualStyleBackColor = true;
            this.rbProducer.Click += new System.EventHandler(this.OptionClick);
            // 
            // flpReceiver
            // 
            this.flpReceiver.Controls.Add(this.rbR_Incoming);
            this.flpReceiver.Controls.Add(this.rbR_Received);
            this.flpReceiver.Controls.Add(this.rbR_Controlled);
            this.flpReceiver.Controls.Add(this.rbR_Completed);
            this.flpReceiver.Controls.Add(this.rbR_Returned);
            this.flpReceiver.Location = new System.Drawing.Point(263, 10);
            this.flpReceiver.Name = "flpReceiver";
            this.flpReceiver.Size = new System.Drawing.Size(541, 24);
            this.flpReceiver.TabIndex = 251;
            // 
            // rbR_Incoming
            // 
            this.rbR_Incoming.AutoSize = true;
            this.rbR_Incoming.Checked = true;
            this.rbR_Incoming.Location = new System.Drawing.Point(3, 3);
            this.rbR_Incoming.Name = "rbR_Incoming";
            this.rbR_Incoming.Size = new System.Drawing.Size(107, 17);
            this.rbR_Incoming.TabIndex = 249;
            this.rbR_Incoming.TabStop = true;
            this.rbR_Incoming.Text = "INNKOMMENDE";
            this.rbR_Incoming.UseVisualStyleBackColor = true;
            this.rbR_Incoming.Click += new System.EventHandler(this.StatusClick);
            // 
            // rbR_Received
            // 
            this.rbR_Received.AutoSize = true;
            this.rbR_Received.Location = new System.Drawing.Point(116, 3);
            this.rbR_Received.Name = "rbR_Received";
            this.rbR_Received.Size = new System.Drawing.Size(119, 17);
            this.rbR_Received.TabIndex = 250;
            this.rbR_Received.Text = "AVFALL MOTTATT";
            this.rbR_Received.UseVisualStyleBackColor = true;
            this.rbR_Received.Click += new System.EventHandler(this.StatusClick);
            // 
            // rbR_Controlled
            // 
            this.rbR_Controlled.AutoSize = true;
            this.rbR_Controlled.Location = new System.Drawing.Point(241, 3);
            this.rbR_Controlled.Name = "rbR_Controlled";
            this.rbR_Controlled.Size = new System.Drawing.Size(105, 17);
            this.rbR_Controlled.TabIndex = 251;
            this.rbR_Controlled.Text = "KONTROLLERT";
            this.rbR_Controlled.UseVisualStyleBackColor = true;
            this.rbR_Controlled.Click += new System.EventHandler(this.StatusClick);
            // 
            // rbR_Completed
            // 
            this.rbR_Completed.AutoSize = true;
            this.rbR_Completed.Location = new System.Drawing.Point(352, 3);
            this.rbR_Completed.Name = "rbR_Completed";
            this.rbR_Completed.Size = new System.Drawing.Size(65, 17);
            this.rbR_Completed.TabIndex = 252;
            this.rbR_Completed.Text = "FERDIG";
            this.rbR_Completed.UseVisualStyleBackColor = true;
            this.rbR_Completed.Click += new System.EventHandler(this.StatusClick);
            // 
            // rbR_Returned
            // 
            this.rbR_Returned.AutoSize = true;
            this.rbR_Returned.Location = new System.Drawing.Point(423, 3);
            this.rbR_Returned.Name = "rbR_Returned";
            this.rbR_Returned.Size = new System.Drawing.Size(96, 17);
            this.rbR_Returned.TabIndex = 253;
            this.rbR_Returned.Text = "TILBAKEKALT";
            this.rbR_Returned.UseVisualStyleBackColor = true;
            this.rbR_Returned.Click += new System.EventHandler(this.StatusClick);
            // 
            // flpProducer
            // 
            this.flpProducer.Controls.Add(this.rbP_Started);
            this.flpProducer.Controls.Add(this.rbP_Sent);
            this.flpProducer.Controls.Add(this.rbP_Completed);
            this.flpProducer.Location = new System.Drawing.Point(263, 33);
            this.flpProducer.Name = "flpProducer";
            this.flpProducer.Size = new System.Drawing.Size(541, 24);
            this.flpProducer.TabIndex = 252;
            this.flpProducer.Visible = false;
            // 
            // rbP_Started
            // 
            this.rbP_Started.AutoSize = true;
            this.rbP_Started.Checked = true;
            this.rbP_Started.Location = new System.Drawing.Point(3, 3);
            this.rbP_Started.Name = "rbP_Started";
            this.rbP_Started.Size = new System.Drawing.Size(186, 17);
            this.rbP_Started.TabIndex = 249;
            this.rbP_Started.TabStop = true;
            this.rbP_Started.Text = "PÅBEGYNTE DEKLARASJONER";
            this.rbP_Started.UseVisualStyleBackColor = true;
            this.rbP_Started.Click += new System.EventHandler(this.StatusClick);
            // 
            // rbP_Sent
            // 
            this.rbP_Sent.AutoSize = true;
            this.rbP_Sent.Location = new System.Drawing.Point(195, 3);
            this.rbP_Sent.Name = "rbP_Sent";
            this.rbP_Sent.Size = new System.Drawing.Size(165, 17);
            this.rbP_Sent.TabIndex = 250;
            this.rbP_Sent.Text = "SENDTE DEKLARASJONER";
            this.rbP_Sent.UseVisualStyleBackColor = true;
            this.rbP_Sent.Click += new System.EventHandler(this.StatusClick);
            // 
            // rbP_Completed
            // 
            this.rbP_Completed.AutoSize = true;
            this.rbP_Completed.Location = new System.Drawing.Point(366, 3);
            this.rbP_Completed.Name = "rbP_Completed";
            this.rbP_Completed.Size = new System.Drawing.Size(168, 17);
            this.rbP_Completed.TabIndex = 251;
            this.rbP_Completed.Text = "FERDIGE DEKLARASJONER";
            this.rbP_Completed.UseVisualStyleBackColor = true;
            this.rbP_Completed.Click += new System.EventHandler(this.StatusClick);
            // 
            // HWDeclarations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1150, 372);
            this.Controls.Add(this.flpProducer);
            this.Controls.Add(this.flpReceiver);
            this.Controls.Add(this.rbProducer);
            this.Controls.Add(this.rbReceiver);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tvl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "HWDeclarations";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Deklarasjoner";
            this.Activated += new System.EventHandler(this.HWDeclarations_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HWDeclarations_FormClosing);
            this.Load += new System.EventHandler(this.HWDeclarations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tvl)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flpReceiver.ResumeLayout(false);
            this.flpReceiver.PerformLayout();
            this.flpProducer.ResumeLayout(false);
            this.flpProducer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #endregion
    }
}
