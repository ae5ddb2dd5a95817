/*
 * Edits one user account in a WinForms control: name, password, email, remarks, profile, a
 * directory sign-on link, a captured signature, per-department module permissions and a set of
 * per-user application settings. Init builds the permission grid, reads modules and profiles,
 * fills the controls from the user and builds the company/department tree with the saved
 * permissions. Every edit goes through ObjectChanged, which marks the user dirty and copies the
 * controls back with ControlToObject. Checked departments live in m_colUserPermissions, keyed by
 * department ID. SaveObject validates, then writes the user, the rebuilt permissions and every
 * setting in one database transaction.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Payments;
using Topaz;
using TelreTia.Common.Cryptography;
using TelreTia.Common.Editors.Properties;
using System.Text;
using System.Linq;
using Tulpep.ActiveDirectoryObjectPicker;
using System.Collections.Generic;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for UserPermissionsEditorControl.
    /// </summary>
    public class UserPermissionsEditorControl : TelreTia.Common.Editors.EditorControl
    {		
        #region Members

        /// <summary>
        /// The edited user, cast from EditedObject in Init. Every handler reads and writes this
        /// same instance.
        /// </summary>
        private TelreTia.Common.BusinessObjects.User m_user;
        /// <summary>
        /// Maps department ID to a GenericCollection of ProfilePermission. A key is present only
        /// while its department node is checked. IsValid requires at least one entry, and
        /// SaveObject rewrites every entry as the user's permissions.
        /// </summary>
        private Hashtable m_colUserPermissions;
        /// <summary>
        /// Non-deleted rows of ModuleRestrictionsView. They feed the grid rows, and
        /// SetupColPermisions uses them to give every department one entry per module. Lookups by
        /// module use the key "k" plus the ID.
        /// </summary>
        private TelreTia.Common.BusinessObjects.GenericCollection m_colModules;
        /// <summary>
        /// Non-deleted profiles ordered by Name. They are the profile combo's data source, and the
        /// selected one is looked up by "k" plus its ID.
        /// </summary>
        private TelreTia.Common.BusinessObjects.GenericCollection m_colProfiles;
        /// <summary>
        /// One direction shared by all sortable columns and flipped on each header click, so the
        /// first click sorts descending.
        /// </summary>
        private ListSortDirection m_SortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// Decrypts the stored password for display and encrypts the typed one in ControlToObject.
        /// </summary>
        private Encryptor m_encryptor;
        /// <summary>
        /// The name and password as loaded by ObjectToControl. ControlToObject compares against
        /// them to decide whether login details are emailed after saving.
        /// </summary>
        private string oldPassword = "";
        private string oldUserName = "";
        /// <summary>
        /// Set by every ControlToObject call, so it reflects the latest edit measured against the
        /// loaded snapshot. SaveObject sends mail only when this is true and the commit succeeded.
        /// </summary>
        private bool sendEmail = false;

        private System.Windows.Forms.TabControl tabGeneral;
        private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.Label lblName;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private System.Windows.Forms.Label lblPassword;
        private TelreTia.Common.UIControls.InputTextBox txtPassword;
        private TelreTia.Common.UIControls.ACComboBox cmbProfiles;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.TabControl tabPermissions;
        private System.Windows.Forms.TabPage tpPermissions;
        private System.Windows.Forms.TreeView trvCompanies;
        protected System.Windows.Forms.DataGridView dgvPermissions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private TelreTia.Common.UIControls.InputTextBox txtConfirmPassword;
        private System.Windows.Forms.ErrorProvider err;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Captured from IsNew at construction. SaveObject uses it to write the initial PrintStatus
        /// setting only for a user created through this editor.
        /// </summary>
        private bool m_NewUser = false;
        private System.Windows.Forms.ImageList img;
        private InputTextBox txtEmail;
        private Label lblEmail;
        private TabPage tpAdditionalSettings;
        private CheckBox chkAllowManualEntryOfWeights;
        private TabPage tpAdditionalSettingsEU;
        private CheckBox chkRecalculatePrices;
        private CheckBox chkTransportFix;
        private LinkLabel llblSignature;
        private PictureBox pbSignature;
        private CheckBox chkBitumenPrices;
        private CheckBox chkAllowUserToReprintChecks;
        private CheckBox chkAllowUserToFinishTicket;
        private CheckBox chkShowExportButton;
        private CheckBox chkHidePrices;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private CheckBox chkShowFinishedTickets;
        private CheckBox chkPriceListsAdjust;
        private CheckBox chkAllowManualPriceAdjustments;
        private CheckBox chkAllowMergeUS;
        private CheckBox chkAllowMerge;
        private CheckBox chkExportFromDate;
        private CheckBox chkAllowCTCPrinting;
        private CheckBox chkSendPriceChangeNotification;
        private CheckBox chkAllowUserSaveUI;
        private CheckBox chkTabletMode;
        private CheckBox chkCashRegister;
        private InputTextBox txtSSO;
        private Label lblSSO;
        private Button btnSSODelete;
        private Button btnSSOAdd;
        private CheckBox chkLockExportedWeighings;
        private CheckBox chkWeb;

        #endregion Members

        #region Constructor & Destructor		

        /// <summary>
        /// Init reads EditedObject, which this code takes to be set by the base constructor.
        /// IsLoaded is set only after Init returns, so ObjectChanged ignores the change events
        /// raised while the controls are being filled.
        /// </summary>
        public UserPermissionsEditorControl(object user) : base(user)
        {
            Init();
            IsLoaded = true;

            if ((user as User).IsNew)
                m_NewUser = true;
        }

        /// <summary>
        /// Disposes the designer container, which owns the image list and the error provider,
        /// before the base class disposes the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Constructor & Destructor

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Nearly every input raises ObjectChanged on change. The permissions tab
        /// control starts disabled and is enabled later only once a profile is selected. The SSO
        /// box is read-only and is filled only by the picker buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPermissionsEditorControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabGeneral = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.btnSSODelete = new System.Windows.Forms.Button();
            this.btnSSOAdd = new System.Windows.Forms.Button();
            this.txtSSO = new TelreTia.Common.UIControls.InputTextBox();
            this.lblSSO = new System.Windows.Forms.Label();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbProfiles = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProfile = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.tabPermissions = new System.Windows.Forms.TabControl();
            this.tpPermissions = new System.Windows.Forms.TabPage();
            this.dgvPermissions = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trvCompanies = new System.Windows.Forms.TreeView();
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.tpAdditionalSettings = new System.Windows.Forms.TabPage();
            this.chkTabletMode = new System.Windows.Forms.CheckBox();
            this.chkAllowUserSaveUI = new System.Windows.Forms.CheckBox();
            this.chkAllowCTCPrinting = new System.Windows.Forms.CheckBox();
            this.chkSendPriceChangeNotification = new System.Windows.Forms.CheckBox();
            this.chkAllowMergeUS = new System.Windows.Forms.CheckBox();
            this.chkAllowManualPriceAdjustments = new System.Windows.Forms.CheckBox();
            this.chkShowFinishedTickets = new System.Windows.Forms.CheckBox();
            this.chkAllowUserToReprintChecks = new System.Windows.Forms.CheckBox();
            this.chkAllowUserToFinishTicket = new System.Windows.Forms.CheckBox();
            this.llblSignature = new System.Windows.Forms.LinkLabel();
            this.pbSignature = new System.Windows.Forms.PictureBox();
            this.chkAllowManualEntryOfWeights = new System.Windows.Forms.CheckBox();
            this.tpAdditionalSettingsEU = new System.Windows.Forms.TabPage();
            this.chkLockExportedWeighings = new System.Windows.Forms.CheckBox();
            this.chkCashRegister = new System.Windows.Forms.CheckBox();
            this.chkExportFromDate = new System.Windows.Forms.CheckBox();
            this.chkAllowMerge = new System.Windows.Forms.CheckBox();
            this.chkPriceListsAdjust = new System.Windows.Forms.CheckBox();
            this.chkHidePrices = new System.Windows.Forms.CheckBox();
            this.chkShowExportButton = new System.Windows.Forms.CheckBox();
            this.chkBitumenPrices = new System.Windows.Forms.CheckBox();
            this.chkTransportFix = new System.Windows.Forms.CheckBox();
            this.chkRecalculatePrices = new System.Windows.Forms.CheckBox();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkWeb = new System.Windows.Forms.CheckBox();
            this.tabGeneral.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabPermissions.SuspendLayout();
            this.tpPermissions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).BeginInit();
            this.tpAdditionalSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSignature)).BeginInit();
            this.tpAdditionalSettingsEU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.tpGeneral);
            this.tabGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.SelectedIndex = 0;
            this.tabGeneral.Size = new System.Drawing.Size(473, 174);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.btnSSODelete);
            this.tpGeneral.Controls.Add(this.btnSSOAdd);
            this.tpGeneral.Controls.Add(this.txtSSO);
            this.tpGeneral.Controls.Add(this.lblSSO);
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtConfirmPassword);
            this.tpGeneral.Controls.Add(this.cmbProfiles);
            this.tpGeneral.Controls.Add(this.lblProfile);
            this.tpGeneral.Controls.Add(this.lblPassword);
            this.tpGeneral.Controls.Add(this.txtPassword);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblConfirmPassword);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(465, 148);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // btnSSODelete
            // 
            this.btnSSODelete.Location = new System.Drawing.Point(425, 122);
            this.btnSSODelete.Name = "btnSSODelete";
            this.btnSSODelete.Size = new System.Drawing.Size(24, 20);
            this.btnSSODelete.TabIndex = 13;
            this.btnSSODelete.Text = "X";
            this.btnSSODelete.UseVisualStyleBackColor = true;
            this.btnSSODelete.Click += new System.EventHandler(this.btnSSODelete_Click);
            // 
            // btnSSOAdd
            // 
            this.btnSSOAdd.Location = new System.Drawing.Point(395, 122);
            this.btnSSOAdd.Name = "btnSSOAdd";
            this.btnSSOAdd.Size = new System.Drawing.Size(24, 20);
            this.btnSSOAdd.TabIndex = 12;
            this.btnSSOAdd.Text = "...";
            this.btnSSOAdd.UseVisualStyleBackColor = true;
            this.btnSSOAdd.Click += new System.EventHandler(this.btnSSOAdd_Click);
            // 
            // txtSSO
            // 
            this.txtSSO.BackColor = System.Drawing.SystemColors.Window;
            this.txtSSO.DisplayMask = null;
            this.txtSSO.Enabled = false;
            this.txtSSO.ErrorIconOnLeft = false;
            this.txtSSO.Location = new System.Drawing.Point(81, 122);
            this.txtSSO.MaskColor = System.Drawing.Color.Yellow;
            this.txtSSO.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSSO.MaskedDecimalDigits = 0;
            this.txtSSO.MaxLength = 100;
            this.txtSSO.Name = "txtSSO";
            this.txtSSO.ReadOnly = true;
            this.txtSSO.Required = false;
            this.txtSSO.Size = new System.Drawing.Size(308, 20);
            this.txtSSO.TabIndex = 10;
            // 
            // lblSSO
            // 
            this.lblSSO.AutoSize = true;
            this.lblSSO.Location = new System.Drawing.Point(6, 124);
            this.lblSSO.Name = "lblSSO";
            this.lblSSO.Size = new System.Drawing.Size(29, 13);
            this.lblSSO.TabIndex = 11;
            this.lblSSO.Text = "SSO";
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmail.DisplayMask = null;
            this.txtEmail.ErrorIconOnLeft = false;
            this.txtEmail.Location = new System.Drawing.Point(81, 54);
            this.txtEmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtEmail.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtEmail.MaskedDecimalDigits = 0;
            this.txtEmail.MaxLength = 100;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = false;
            this.txtEmail.Size = new System.Drawing.Size(368, 20);
            this.txtEmail.TabIndex = 4;
            this.txtEmail.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(6, 56);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(34, 13);
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = "email:";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.BackColor = System.Drawing.Color.LightPink;
            this.txtConfirmPassword.DisplayMask = null;
            this.txtConfirmPassword.ErrorIconOnLeft = false;
            this.txtConfirmPassword.Location = new System.Drawing.Point(308, 28);
            this.txtConfirmPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtConfirmPassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtConfirmPassword.MaskedDecimalDigits = 0;
            this.txtConfirmPassword.MaxLength = 100;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Required = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size(141, 20);
            this.txtConfirmPassword.TabIndex = 3;
            this.txtConfirmPassword.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // cmbProfiles
            // 
            this.cmbProfiles.AutoComplete = true;
            this.cmbProfiles.BackColor = System.Drawing.Color.LightPink;
            this.cmbProfiles.DisplayMember = "ItemText";
            this.cmbProfiles.FormattingEnabled = true;
            this.cmbProfiles.GroupMember = "";
            this.cmbProfiles.Location = new System.Drawing.Point(308, 4);
            this.cmbProfiles.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProfiles.MaxDropDownItems = 20;
            this.cmbProfiles.Name = "cmbProfiles";
            this.cmbProfiles.Required = true;
            this.cmbProfiles.Size = new System.Drawing.Size(141, 21);
            this.cmbProfiles.TabIndex = 1;
            this.cmbProfiles.ValueMember = "ItemValue";
            this.cmbProfiles.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Location = new System.Drawing.Point(238, 7);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(35, 13);
            this.lblProfile.TabIndex = 6;
            this.lblProfile.Text = "profile";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(6, 30);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(55, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "password:";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.LightPink;
            this.txtPassword.DisplayMask = null;
            this.txtPassword.ErrorIconOnLeft = false;
            this.txtPassword.Location = new System.Drawing.Point(81, 28);
            this.txtPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtPassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPassword.MaskedDecimalDigits = 0;
            this.txtPassword.MaxLength = 100;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Required = true;
            this.txtPassword.Size = new System.Drawing.Size(142, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 7);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(36, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "name:";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(81, 4);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(142, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(81, 80);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(368, 36);
            this.txtRemarks.TabIndex = 5;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 80);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(47, 13);
            this.lblRemarks.TabIndex = 8;
            this.lblRemarks.Text = "remarks:";
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(238, 31);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(44, 13);
            this.lblConfirmPassword.TabIndex = 4;
            this.lblConfirmPassword.Text = "confirm:";
            // 
            // tabPermissions
            // 
            this.tabPermissions.Controls.Add(this.tpPermissions);
            this.tabPermissions.Controls.Add(this.tpAdditionalSettings);
            this.tabPermissions.Controls.Add(this.tpAdditionalSettingsEU);
            this.tabPermissions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabPermissions.Enabled = false;
            this.tabPermissions.Location = new System.Drawing.Point(0, 179);
            this.tabPermissions.Name = "tabPermissions";
            this.tabPermissions.SelectedIndex = 0;
            this.tabPermissions.Size = new System.Drawing.Size(473, 327);
            this.tabPermissions.TabIndex = 1;
            // 
            // tpPermissions
            // 
            this.tpPermissions.Controls.Add(this.dgvPermissions);
            this.tpPermissions.Controls.Add(this.trvCompanies);
            this.tpPermissions.Location = new System.Drawing.Point(4, 22);
            this.tpPermissions.Name = "tpPermissions";
            this.tpPermissions.Padding = new System.Windows.Forms.Padding(3);
            this.tpPermissions.Size = new System.Drawing.Size(465, 301);
            this.tpPermissions.TabIndex = 0;
            this.tpPermissions.Text = "permissions";
            this.tpPermissions.UseVisualStyleBackColor = true;
            // 
            // dgvPermissions
            // 
            this.dgvPermissions.AllowUserToAddRows = false;
            this.dgvPermissions.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.dgvPermissions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPermissions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.dgvPermissions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPermissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPermissions.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPermissions.Location = new System.Drawing.Point(241, 6);
            this.dgvPermissions.MultiSelect = false;
            this.dgvPermissions.Name = "dgvPermissions";
            this.dgvPermissions.RowHeadersVisible = false;
            this.dgvPermissions.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvPermissions.RowTemplate.DefaultCellStyle.Format = "N0";
            this.dgvPermissions.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgvPermissions.RowTemplate.Height = 18;
            this.dgvPermissions.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPermissions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPermissions.Size = new System.Drawing.Size(219, 289);
            this.dgvPermissions.TabIndex = 1;
            this.dgvPermissions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPermissions_ColumnHeaderMouseClick);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.ID.DefaultCellStyle = dataGridViewCellStyle3;
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            this.ID.Width = 5;
            // 
            // trvCompanies
            // 
            this.trvCompanies.HideSelection = false;
            this.trvCompanies.ImageIndex = 0;
            this.trvCompanies.ImageList = this.img;
            this.trvCompanies.Location = new System.Drawing.Point(6, 6);
            this.trvCompanies.Name = "trvCompanies";
            this.trvCompanies.SelectedImageIndex = 2;
            this.trvCompanies.Size = new System.Drawing.Size(229, 289);
            this.trvCompanies.TabIndex = 0;
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "");
            this.img.Images.SetKeyName(1, "");
            this.img.Images.SetKeyName(2, "Forward.ico");
            // 
            // tpAdditionalSettings
            // 
            this.tpAdditionalSettings.Controls.Add(this.chkTabletMode);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowUserSaveUI);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowCTCPrinting);
            this.tpAdditionalSettings.Controls.Add(this.chkSendPriceChangeNotification);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowMergeUS);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowManualPriceAdjustments);
            this.tpAdditionalSettings.Controls.Add(this.chkShowFinishedTickets);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowUserToReprintChecks);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowUserToFinishTicket);
            this.tpAdditionalSettings.Controls.Add(this.llblSignature);
            this.tpAdditionalSettings.Controls.Add(this.pbSignature);
            this.tpAdditionalSettings.Controls.Add(this.chkAllowManualEntryOfWeights);
            this.tpAdditionalSettings.Location = new System.Drawing.Point(4, 22);
            this.tpAdditionalSettings.Name = "tpAdditionalSettings";
            this.tpAdditionalSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdditionalSettings.Size = new System.Drawing.Size(465, 301);
            this.tpAdditionalSettings.TabIndex = 1;
            this.tpAdditionalSettings.Text = "Extra Security";
            this.tpAdditionalSettings.UseVisualStyleBackColor = true;
            // 
            // chkTabletMode
            // 
            this.chkTabletMode.AutoSize = true;
            this.chkTabletMode.Location = new System.Drawing.Point(269, 52);
            this.chkTabletMode.Name = "chkTabletMode";
            this.chkTabletMode.Size = new System.Drawing.Size(138, 17);
            this.chkTabletMode.TabIndex = 163;
            this.chkTabletMode.Text = "Simple Tablet Weighing";
            this.chkTabletMode.UseVisualStyleBackColor = true;
            this.chkTabletMode.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowUserSaveUI
            // 
            this.chkAllowUserSaveUI.AutoSize = true;
            this.chkAllowUserSaveUI.Checked = true;
            this.chkAllowUserSaveUI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowUserSaveUI.Location = new System.Drawing.Point(269, 29);
            this.chkAllowUserSaveUI.Name = "chkAllowUserSaveUI";
            this.chkAllowUserSaveUI.Size = new System.Drawing.Size(186, 17);
            this.chkAllowUserSaveUI.TabIndex = 162;
            this.chkAllowUserSaveUI.Text = "Allow user to adjust screen layout.";
            this.chkAllowUserSaveUI.UseVisualStyleBackColor = true;
            this.chkAllowUserSaveUI.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowCTCPrinting
            // 
            this.chkAllowCTCPrinting.AutoSize = true;
            this.chkAllowCTCPrinting.Location = new System.Drawing.Point(269, 6);
            this.chkAllowCTCPrinting.Name = "chkAllowCTCPrinting";
            this.chkAllowCTCPrinting.Size = new System.Drawing.Size(180, 17);
            this.chkAllowCTCPrinting.TabIndex = 161;
            this.chkAllowCTCPrinting.Text = "Allow user to print CTC ID Cards.";
            this.chkAllowCTCPrinting.UseVisualStyleBackColor = true;
            this.chkAllowCTCPrinting.Visible = false;
            this.chkAllowCTCPrinting.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkSendPriceChangeNotification
            // 
            this.chkSendPriceChangeNotification.AutoSize = true;
            this.chkSendPriceChangeNotification.Location = new System.Drawing.Point(9, 144);
            this.chkSendPriceChangeNotification.Name = "chkSendPriceChangeNotification";
            this.chkSendPriceChangeNotification.Size = new System.Drawing.Size(234, 17);
            this.chkSendPriceChangeNotification.TabIndex = 160;
            this.chkSendPriceChangeNotification.Text = "Notify on product price and price list change";
            this.chkSendPriceChangeNotification.UseVisualStyleBackColor = true;
            this.chkSendPriceChangeNotification.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowMergeUS
            // 
            this.chkAllowMergeUS.AutoSize = true;
            this.chkAllowMergeUS.Location = new System.Drawing.Point(9, 121);
            this.chkAllowMergeUS.Name = "chkAllowMergeUS";
            this.chkAllowMergeUS.Size = new System.Drawing.Size(154, 17);
            this.chkAllowMergeUS.TabIndex = 160;
            this.chkAllowMergeUS.Text = "Allow user to merge entities";
            this.chkAllowMergeUS.UseVisualStyleBackColor = true;
            this.chkAllowMergeUS.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowManualPriceAdjustments
            // 
            this.chkAllowManualPriceAdjustments.AutoSize = true;
            this.chkAllowManualPriceAdjustments.Checked = true;
            this.chkAllowManualPriceAdjustments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowManualPriceAdjustments.Location = new System.Drawing.Point(9, 98);
            this.chkAllowManualPriceAdjustments.Name = "chkAllowManualPriceAdjustments";
            this.chkAllowManualPriceAdjustments.Size = new System.Drawing.Size(176, 17);
            this.chkAllowManualPriceAdjustments.TabIndex = 159;
            this.chkAllowManualPriceAdjustments.Text = "Allow manual price adjustments.";
            this.chkAllowManualPriceAdjustments.UseVisualStyleBackColor = true;
            this.chkAllowManualPriceAdjustments.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkShowFinishedTickets
            // 
            this.chkShowFinishedTickets.AutoSize = true;
            this.chkShowFinishedTickets.Checked = true;
            this.chkShowFinishedTickets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowFinishedTickets.Location = new System.Drawing.Point(9, 75);
            this.chkShowFinishedTickets.Name = "chkShowFinishedTickets";
            this.chkShowFinishedTickets.Size = new System.Drawing.Size(265, 17);
            this.chkShowFinishedTickets.TabIndex = 158;
            this.chkShowFinishedTickets.Text = "Allow user to view finished tickets in Weighing List.";
            this.chkShowFinishedTickets.UseVisualStyleBackColor = true;
            this.chkShowFinishedTickets.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowUserToReprintChecks
            // 
            this.chkAllowUserToReprintChecks.AutoSize = true;
            this.chkAllowUserToReprintChecks.Location = new System.Drawing.Point(9, 52);
            this.chkAllowUserToReprintChecks.Name = "chkAllowUserToReprintChecks";
            this.chkAllowUserToReprintChecks.Size = new System.Drawing.Size(159, 17);
            this.chkAllowUserToReprintChecks.TabIndex = 157;
            this.chkAllowUserToReprintChecks.Text = "Allow user to reprint checks.";
            this.chkAllowUserToReprintChecks.UseVisualStyleBackColor = true;
            this.chkAllowUserToReprintChecks.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowUserToFinishTicket
            // 
            this.chkAllowUserToFinishTicket.AutoSize = true;
            this.chkAllowUserToFinishTicket.Checked = true;
            this.chkAllowUserToFinishTicket.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowUserToFinishTicket.Location = new System.Drawing.Point(9, 29);
            this.chkAllowUserToFinishTicket.Name = "chkAllowUserToFinishTicket";
            this.chkAllowUserToFinishTicket.Size = new System.Drawing.Size(150, 17);
            this.chkAllowUserToFinishTicket.TabIndex = 156;
            this.chkAllowUserToFinishTicket.Text = "Allow user to finish tickets.";
            this.chkAllowUserToFinishTicket.UseVisualStyleBackColor = true;
            this.chkAllowUserToFinishTicket.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // llblSignature
            // 
            this.llblSignature.AutoSize = true;
            this.llblSignature.Location = new System.Drawing.Point(12, 259);
            this.llblSignature.Name = "llblSignature";
            this.llblSignature.Size = new System.Drawing.Size(55, 13);
            this.llblSignature.TabIndex = 155;
            this.llblSignature.TabStop = true;
            this.llblSignature.Text = "Signature:";
            this.llblSignature.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSignature_LinkClicked);
            // 
            // pbSignature
            // 
            this.pbSignature.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pbSignature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSignature.Location = new System.Drawing.Point(81, 178);
            this.pbSignature.Name = "pbSignature";
            this.pbSignature.Size = new System.Drawing.Size(368, 94);
            this.pbSignature.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSignature.TabIndex = 154;
            this.pbSignature.TabStop = false;
            // 
            // chkAllowManualEntryOfWeights
            // 
            this.chkAllowManualEntryOfWeights.AutoSize = true;
            this.chkAllowManualEntryOfWeights.Checked = true;
            this.chkAllowManualEntryOfWeights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowManualEntryOfWeights.Location = new System.Drawing.Point(9, 6);
            this.chkAllowManualEntryOfWeights.Name = "chkAllowManualEntryOfWeights";
            this.chkAllowManualEntryOfWeights.Size = new System.Drawing.Size(168, 17);
            this.chkAllowManualEntryOfWeights.TabIndex = 0;
            this.chkAllowManualEntryOfWeights.Text = "Allow manual entry of weights.";
            this.chkAllowManualEntryOfWeights.UseVisualStyleBackColor = true;
            this.chkAllowManualEntryOfWeights.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tpAdditionalSettingsEU
            // 
            this.tpAdditionalSettingsEU.Controls.Add(this.chkWeb);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkLockExportedWeighings);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkCashRegister);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkExportFromDate);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkAllowMerge);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkPriceListsAdjust);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkHidePrices);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkShowExportButton);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkBitumenPrices);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkTransportFix);
            this.tpAdditionalSettingsEU.Controls.Add(this.chkRecalculatePrices);
            this.tpAdditionalSettingsEU.Location = new System.Drawing.Point(4, 22);
            this.tpAdditionalSettingsEU.Name = "tpAdditionalSettingsEU";
            this.tpAdditionalSettingsEU.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdditionalSettingsEU.Size = new System.Drawing.Size(465, 301);
            this.tpAdditionalSettingsEU.TabIndex = 2;
            this.tpAdditionalSettingsEU.Text = "Various rights";
            this.tpAdditionalSettingsEU.UseVisualStyleBackColor = true;
            // 
            // chkLockExportedWeighings
            // 
            this.chkLockExportedWeighings.AutoSize = true;
            this.chkLockExportedWeighings.Location = new System.Drawing.Point(21, 222);
            this.chkLockExportedWeighings.Name = "chkLockExportedWeighings";
            this.chkLockExportedWeighings.Size = new System.Drawing.Size(144, 17);
            this.chkLockExportedWeighings.TabIndex = 164;
            this.chkLockExportedWeighings.Text = "Lock exported weighings";
            this.chkLockExportedWeighings.UseVisualStyleBackColor = true;
            this.chkLockExportedWeighings.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkCashRegister
            // 
            this.chkCashRegister.AutoSize = true;
            this.chkCashRegister.Location = new System.Drawing.Point(21, 199);
            this.chkCashRegister.Name = "chkCashRegister";
            this.chkCashRegister.Size = new System.Drawing.Size(87, 17);
            this.chkCashRegister.TabIndex = 163;
            this.chkCashRegister.Text = "Cash register";
            this.chkCashRegister.UseVisualStyleBackColor = true;
            this.chkCashRegister.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkExportFromDate
            // 
            this.chkExportFromDate.AutoSize = true;
            this.chkExportFromDate.Location = new System.Drawing.Point(21, 107);
            this.chkExportFromDate.Name = "chkExportFromDate";
            this.chkExportFromDate.Size = new System.Drawing.Size(139, 17);
            this.chkExportFromDate.TabIndex = 162;
            this.chkExportFromDate.Text = "Enable Export from date";
            this.chkExportFromDate.UseVisualStyleBackColor = true;
            this.chkExportFromDate.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowMerge
            // 
            this.chkAllowMerge.AutoSize = true;
            this.chkAllowMerge.Location = new System.Drawing.Point(21, 176);
            this.chkAllowMerge.Name = "chkAllowMerge";
            this.chkAllowMerge.Size = new System.Drawing.Size(154, 17);
            this.chkAllowMerge.TabIndex = 161;
            this.chkAllowMerge.Text = "Allow user to merge entities";
            this.chkAllowMerge.UseVisualStyleBackColor = true;
            this.chkAllowMerge.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkPriceListsAdjust
            // 
            this.chkPriceListsAdjust.AutoSize = true;
            this.chkPriceListsAdjust.Location = new System.Drawing.Point(21, 153);
            this.chkPriceListsAdjust.Name = "chkPriceListsAdjust";
            this.chkPriceListsAdjust.Size = new System.Drawing.Size(101, 17);
            this.chkPriceListsAdjust.TabIndex = 6;
            this.chkPriceListsAdjust.Text = "Adjust price lists";
            this.chkPriceListsAdjust.UseVisualStyleBackColor = true;
            this.chkPriceListsAdjust.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkHidePrices
            // 
            this.chkHidePrices.AutoSize = true;
            this.chkHidePrices.Location = new System.Drawing.Point(21, 130);
            this.chkHidePrices.Name = "chkHidePrices";
            this.chkHidePrices.Size = new System.Drawing.Size(79, 17);
            this.chkHidePrices.TabIndex = 5;
            this.chkHidePrices.Text = "Hide prices";
            this.chkHidePrices.UseVisualStyleBackColor = true;
            this.chkHidePrices.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkShowExportButton
            // 
            this.chkShowExportButton.AutoSize = true;
            this.chkShowExportButton.Location = new System.Drawing.Point(21, 84);
            this.chkShowExportButton.Name = "chkShowExportButton";
            this.chkShowExportButton.Size = new System.Drawing.Size(119, 17);
            this.chkShowExportButton.TabIndex = 4;
            this.chkShowExportButton.Text = "Show Export button";
            this.chkShowExportButton.UseVisualStyleBackColor = true;
            this.chkShowExportButton.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkBitumenPrices
            // 
            this.chkBitumenPrices.AutoSize = true;
            this.chkBitumenPrices.Location = new System.Drawing.Point(21, 61);
            this.chkBitumenPrices.Name = "chkBitumenPrices";
            this.chkBitumenPrices.Size = new System.Drawing.Size(141, 17);
            this.chkBitumenPrices.TabIndex = 3;
            this.chkBitumenPrices.Text = "Calculate bitumen prices";
            this.chkBitumenPrices.UseVisualStyleBackColor = true;
            this.chkBitumenPrices.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkTransportFix
            // 
            this.chkTransportFix.AutoSize = true;
            this.chkTransportFix.Location = new System.Drawing.Point(21, 38);
            this.chkTransportFix.Name = "chkTransportFix";
            this.chkTransportFix.Size = new System.Drawing.Size(84, 17);
            this.chkTransportFix.TabIndex = 2;
            this.chkTransportFix.Text = "Transport fix";
            this.chkTransportFix.UseVisualStyleBackColor = true;
            this.chkTransportFix.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkRecalculatePrices
            // 
            this.chkRecalculatePrices.AutoSize = true;
            this.chkRecalculatePrices.Location = new System.Drawing.Point(21, 15);
            this.chkRecalculatePrices.Name = "chkRecalculatePrices";
            this.chkRecalculatePrices.Size = new System.Drawing.Size(114, 17);
            this.chkRecalculatePrices.TabIndex = 1;
            this.chkRecalculatePrices.Text = "Recalculate prices";
            this.chkRecalculatePrices.UseVisualStyleBackColor = true;
            this.chkRecalculatePrices.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // chkWeb
            // 
            this.chkWeb.AutoSize = true;
            this.chkWeb.Location = new System.Drawing.Point(21, 245);
            this.chkWeb.Name = "chkWeb";
            this.chkWeb.Size = new System.Drawing.Size(75, 17);
            this.chkWeb.TabIndex = 165;
            this.chkWeb.Text = "Web apps";
            this.chkWeb.UseVisualStyleBackColor = true;
            this.chkWeb.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // UserPermissionsEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabPermissions);
            this.Controls.Add(this.tabGeneral);
            this.Name = "UserPermissionsEditorControl";
            this.Size = new System.Drawing.Size(473, 506);
            this.tabGeneral.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabPermissions.ResumeLayout(false);
            this.tpPermissions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).EndInit();
            this.tpAdditionalSettings.ResumeLayout(false);
            this.tpAdditionalSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSignature)).EndInit();
            this.tpAdditionalSettingsEU.ResumeLayout(false);
            this.tpAdditionalSettingsEU.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Methods

        /// <summary>
        /// Order matters. The grid columns must exist before data binding, modules and profiles
        /// must be read before the combo and the tree use them, and the handlers are attached only
        /// after everything is filled.
        /// </summary>
        private void Init()
        {
            InitializeComponent();

            // Shows or hides the extra-security page depending on the current application.
            // ObjectToControl later removes whichever of the two settings pages does not apply.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                tpAdditionalSettings.Show();
            else
                tpAdditionalSettings.Hide();

            this.SuspendLayout();

            // Detaching handlers that are not attached yet does nothing. It guarantees that
            // binding the combo and checking tree nodes during loading does not run the permission
            // logic or rebuild the tree.
            dgvPermissions.CellValueChanged -= dgvPermissions_CellValueChanged;
            trvCompanies.AfterCheck -= trvCompanies_AfterCheck;
            trvCompanies.AfterSelect -= trvCompanies_AfterSelect;
            cmbProfiles.SelectedIndexChanged -= cmbProfiles_SelectedIndexChanged;

            m_user = (User)this.EditedObject;
            m_colUserPermissions = new Hashtable();
            m_encryptor = new Encryptor();

            //*** INIT DGVPERMISSIONS ***

            dgvPermissions.AutoGenerateColumns = false;

            // The grid columns end up as 0 = hidden ID from the designer, 1 = ModuleName, 2 =
            // Permission. CellValueChanged, AfterSelect and the header-click handler all depend on
            // these positions.
            DataGridViewColumn colModule = new DataGridViewColumn();
            colModule.Name = "ModuleName";
            colModule.HeaderText = "Module";
            colModule.DataPropertyName = "Name";
            DataGridViewTextBoxCell cellTextModule = new DataGridViewTextBoxCell();
            colModule.CellTemplate = cellTextModule;
            colModule.ReadOnly = true;
            colModule.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Programmatic sort mode means clicking a header does nothing by itself.
            // dgvPermissions_ColumnHeaderMouseClick performs the sort.
            colModule.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgvPermissions.Columns.Add(colModule);

            colModule = new DataGridViewComboBoxColumn();
            colModule.Name = "Permission";
            colModule.HeaderText = "Permission";
            colModule.DataPropertyName = "Permission";
            colModule.SortMode = DataGridViewColumnSortMode.Programmatic;
            DataGridViewComboBoxCell cell = new ACComboBoxCell();
            // Each item's value is the name's position in Enum.GetNames, for example 0 for the
            // first name. CellValueChanged casts that number straight back to Permissions, so this
            // relies on the enum values matching their declaration order.
            string[] name = Enum.GetNames(typeof(Permissions));
            ArrayList items = new ArrayList();
            for (int i = 0; i < name.Length; i++)
            {
                items.Add(new ACComboBoxItem(i, name[i]));
            }
            cell.DataSource = items;
            cell.ValueMember = "ItemValue";
            cell.DisplayMember = "ItemText";
            cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            colModule.CellTemplate = cell;
            colModule.ReadOnly = false;
            colModule.Width = 85;
            dgvPermissions.Columns.Add(colModule);

            //*** INIT COLLECTIONS ***

            m_colModules = new TelreTia.Common.BusinessObjects.GenericCollection("ModuleRestrictionsView");
            // Reads only rows not marked deleted. The same filter is used for profiles, companies,
            // departments and users below.
            m_colModules.Criteria = "RecordDeleted=0";
            m_colModules.ReadCollection();

            m_colProfiles = new TelreTia.Common.BusinessObjects.GenericCollection("Profiles");
            m_colProfiles.Criteria = "RecordDeleted=0";
            m_colProfiles.OrderBy = "Name";
            m_colProfiles.ReadCollection();

            // LoadCombos must run before ObjectToControl, which selects the profile only if the
            // combo has items. BuildTreeView(true) comes after, because it reads m_user.Profile to
            // decide whether to load saved permissions.
            LoadCombos();
            ObjectToControl();
            BuildTreeView(true);

            // Permissions can only be edited once a profile is chosen.
            // cmbProfiles_SelectedIndexChanged recomputes the same rule.
            tabPermissions.Enabled = cmbProfiles.SelectedValue != null;

            // Signature capture is enabled only when the edited user is the logged-in user, that
            // is, when CompareTo returns 0.
            if (EDLibrary.CurrentUser.CompareTo(m_user) == 0)
                llblSignature.Enabled = true;
            else
                llblSignature.Enabled = false;

            // The handlers are attached after loading, so only later changes by the user, or the
            // programmatic checks made in cmbProfiles_SelectedIndexChanged, reach them.
            dgvPermissions.CellValueChanged += dgvPermissions_CellValueChanged;
            trvCompanies.AfterCheck += trvCompanies_AfterCheck;
            trvCompanies.AfterSelect += trvCompanies_AfterSelect;
            cmbProfiles.SelectedIndexChanged += cmbProfiles_SelectedIndexChanged;

            // int.Parse throws if the LawExportType value is not numeric. When it equals 800 the
            // checkbox keeps its CTC text. Otherwise an available ID-card printer shows it with a
            // generic caption, and in all other cases it stays hidden.
            if (int.Parse(DBAccess.GetAppSetting("LawExportType", 0, null, BOLibrary.CurrentDepartment, null).Value) == 800)
                chkAllowCTCPrinting.Visible = true;
            else if (EDLibrary.IDCardPrinterStatus)
            {
                chkAllowCTCPrinting.Visible = true;
                chkAllowCTCPrinting.Text = "Allow user to print ID Cards.";
            }
            else
                chkAllowCTCPrinting.Visible = false;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Copies the user and its per-user application settings into the controls. Each
        /// GetAppSetting name and second argument match the ones SaveObject writes, so a value
        /// round-trips unchanged.
        /// </summary>
        public override void ObjectToControl()
        {
            this.txtName.Text = m_user.Name;
            // A blank stored password shows as empty. Both boxes get the same text, so the
            // confirmation matches until the user edits one of them.
            this.txtConfirmPassword.Text = this.txtPassword.Text = m_user.Password != null && m_user.Password.Trim().Length > 0 ? m_encryptor.Decrypt(m_user.Password) : "";
            this.txtEmail.Text = m_user.Email;
            this.txtRemarks.Text = m_user.Remarks;

            oldPassword = txtPassword.Text;
            oldUserName = txtName.Text;

            // A new user starts with these four permissions allowed, whatever the object holds.
            // Price-change notification is the exception and starts off for a new user.
            chkAllowManualEntryOfWeights.Checked = m_user.IsNew || m_user.AllowManualWeightEntry;
            chkAllowUserToFinishTicket.Checked = m_user.IsNew || m_user.AllowUserToFinishTickets;
            chkAllowUserToReprintChecks.Checked = m_user.AllowUserToReprintChecks;
            chkShowFinishedTickets.Checked = m_user.IsNew || m_user.AllowUserToViewFinishedTickets;
            chkAllowManualPriceAdjustments.Checked = m_user.IsNew || m_user.AllowManualPriceAdjustments;
            chkSendPriceChangeNotification.Checked = m_user.IsNew ? false : m_user.SendPriceChangeNotification;
            chkRecalculatePrices.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserRecalculatePrices", false, null, null, m_user).Value);
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                try
                {
                    // Any failure reading or converting SaveUI is swallowed, leaving the checkbox
                    // at its designer default of checked.
                    chkAllowUserSaveUI.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("SaveUI", true, null, null, m_user).Value);
                }
                catch { }
            }
            chkTransportFix.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserTransportFix", false, null, null, m_user).Value);
            chkBitumenPrices.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserCalculateAsphaltPrices", false, null, null, m_user).Value);
            chkShowExportButton.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserShowExportButton", false, null, null, m_user).Value);
            chkExportFromDate.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserExportFromDate", false, null, null, m_user).Value);
            chkHidePrices.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("HidePrices", false, null, null, m_user).Value);
            chkPriceListsAdjust.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserPriceListsAdjust", false, null, null, m_user).Value);
            // One setting drives both merge checkboxes, one per settings page. SaveObject writes
            // back only the one visible in the current application.
            chkAllowMergeUS.Checked = chkAllowMerge.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("UserAllowMerge", false, null, null, m_user).Value);
            chkAllowCTCPrinting.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("AllowCTCIDPrinting", false, null, null, m_user).Value);
            chkTabletMode.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("SimpleTabletMode", false, null, null, m_user).Value);

            // Assigning SelectedValue raises SelectedIndexChanged, which runs the profile handler
            // only when it is attached, that is, outside Init.
            if (cmbProfiles.Items.Count > 0)
                cmbProfiles.SelectedValue = m_user.Profile.ID;

            // Exactly one of the two settings pages stays, chosen by the current application. Its
            // checkboxes still load and save even when their page is removed.
            if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
                tabPermissions.TabPages.Remove(tpAdditionalSettings);
            else
                tabPermissions.TabPages.Remove(tpAdditionalSettingsEU);

            this.pbSignature.Image = m_user.Signature;
            chkCashRegister.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("CashRegister", false, null, BOLibrary.CurrentDepartment, m_user).Value);

            // SSO is stored as the SID, a semicolon, then a display name, so "a;b" shows "b". Any
            // text after a second semicolon is not shown.
            if (!String.IsNullOrEmpty(m_user.SSO) && m_user.SSO.Contains(";"))
                txtSSO.Text = m_user.SSO.Split(';')[1];
            else
                txtSSO.Text = String.Empty;

            chkLockExportedWeighings.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("LockExportedWeighingsUser", true, null, null, m_user).Value);

            chkWeb.Checked = Convert.ToBoolean(DBAccess.GetAppSetting("WebApps", false, null, null, m_user).Value);
        }

        /// <summary>
        /// Runs on every change through ObjectChanged, not only at save time. It copies only fields
        /// held on User. The application-setting checkboxes are persisted separately in SaveObject.
        /// </summary>
        public override void ControlToObject()
        {
            // Example: the loaded name "ana" renamed to "ana2" with an email present sets the
            // flag. Changing it back to "ana" clears it again.
            if (this.txtEmail.Text != String.Empty && (txtPassword.Text != oldPassword || txtName.Text != oldUserName))
                sendEmail = true;
            else
                sendEmail = false;

            m_user.Name = txtName.Text;
            // An empty password box leaves the stored encrypted password as it was.
            if (txtPassword.Text != null && txtPassword.Text.Length != 0)
                m_user.Password = m_encryptor.Encrypt(txtPassword.Text);

            m_user.Email = txtEmail.Text;
            m_user.Remarks = txtRemarks.Text;
            // With no profile selected the user's Profile becomes null. IsValid does not check the
            // profile, but the permissions tab cannot be enabled without one.
            m_user.Profile = cmbProfiles.SelectedValue != null ? (Profile)m_colProfiles["k" + cmbProfiles.SelectedValue.ToString()] : null;

            m_user.AllowManualWeightEntry = chkAllowManualEntryOfWeights.Checked;
            m_user.AllowUserToReprintChecks = chkAllowUserToReprintChecks.Checked;
            m_user.AllowUserToFinishTickets = chkAllowUserToFinishTicket.Checked;
            m_user.AllowUserToViewFinishedTickets = chkShowFinishedTickets.Checked;
            m_user.AllowManualPriceAdjustments = chkAllowManualPriceAdjustments.Checked;
            m_user.SendPriceChangeNotification = chkSendPriceChangeNotification.Checked;
            m_user.Signature = this.pbSignature.Image as Bitmap;
        }

        /// <summary>
        /// Returns true when nothing changed, or when the whole transaction committed. The
        /// login-details email is sent only after a commit.
        /// </summary>
        public override bool SaveObject()
        {
            bool objectSaved = false;
            bool committed = false;

            try
            {
                if (!m_user.IsDirty) // nothing to do
                    objectSaved = true;
                else if (m_user.IsDirty && base.ValidateInput() && IsValid()) // there are changes in some data unit
                {
                    // A single transaction covers deleting the old permissions, writing the user,
                    // writing the new permissions and writing all settings, so a failure rolls
                    // back everything.
                    DBAccess.BeginTransaction();

                    // The existing permission rows are deleted first, then the loop below writes
                    // the complete current set from m_colUserPermissions. Departments that were
                    // unchecked therefore disappear.
                    m_user.DeletePermissions();// always delete the previously existing record
                    try
                    {
                        // The user's UISettings are replaced with those read from the user whose
                        // ID is 1. Any failure here is ignored and the save continues.
                        TelreTia.Common.BusinessObjects.User defaultUser = new User();
                        defaultUser.Read(1);
                        m_user.UISettings = defaultUser.UISettings;
                    }
                    catch
                    {
                        // Ne smeta ni dohrpa
                    }

                    // Writes the user row itself. If this fails, the transaction is rolled back
                    // and false is returned before any permissions or settings are written.
                    objectSaved = base.SaveObject();
                    if (!objectSaved)
                    {
                        DBAccess.RollbackTransaction();
                        return false;
                    }
                    if (objectSaved)
                    {
                        foreach (DictionaryEntry de in m_colUserPermissions)
                        {
                            GenericCollection gc = (GenericCollection)de.Value;
                            foreach (ProfilePermission pp in gc)
                            {
                                // IDs are reset to 0 and each permission is bound to the user just
                                // saved, so the whole collection is written afresh after the
                                // delete above.
                                pp.ID = 0;
                                pp.User = m_user;
                            }

                            gc.WriteCollection();
                        }
                    }

                    // Each setting follows the same pattern: fetch it for this user, store the
                    // checkbox as "True" or "False", then write it.
                    AppSetting appHourPickup = DBAccess.GetAppSetting("UserRecalculatePrices", false, null, null, m_user);
                    appHourPickup.Value = chkRecalculatePrices.Checked.ToString();
                    appHourPickup.Write();

                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // SaveUI is written only in the weighing application, matching where
                        // ObjectToControl reads it.
                        AppSetting saveUI = DBAccess.GetAppSetting("SaveUI", true, null, null, m_user);
                        saveUI.Value = chkAllowUserSaveUI.Checked.ToString();
                        saveUI.Write();
                    }

                    AppSetting transportFix = DBAccess.GetAppSetting("UserTransportFix", false, null, null, m_user);
                    transportFix.Value = chkTransportFix.Checked.ToString();
                    transportFix.Write();

                    AppSetting calculateBitumenPrices = DBAccess.GetAppSetting("UserCalculateAsphaltPrices", false, null, null, m_user);
                    calculateBitumenPrices.Value = chkBitumenPrices.Checked.ToString();
                    calculateBitumenPrices.Write();
                    
                    AppSetting appExportButton = DBAccess.GetAppSetting("UserShowExportButton", false, null, null, m_user);
                    appExportButton.Value = chkShowExportButton.Checked.ToString();
                    appExportButton.Write();
                    
                    AppSetting exportFromDateApp = DBAccess.GetAppSetting("UserExportFromDate", false, null, null, m_user);
                    exportFromDateApp.Value = chkExportFromDate.Checked.ToString();
                    exportFromDateApp.Write();
                    
                    AppSetting hidePricesApp = DBAccess.GetAppSetting("HidePrices", false, null, null, m_user);
                    hidePricesApp.Value = chkHidePrices.Checked.ToString();
                    hidePricesApp.Write();
                    
                    AppSetting appPriceListsAdjust = DBAccess.GetAppSetting("UserPriceListsAdjust", false, null, null, m_user);
                    appPriceListsAdjust.Value = chkPriceListsAdjust.Checked.ToString();
                    appPriceListsAdjust.Write();

                    // Applies only to users that were new when the editor opened. They get
                    // PrintStatus "1".
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_NewUser)
                    {
                        AppSetting appPrintStatus = DBAccess.GetAppSetting("PrintStatus", false, null, null, m_user);
                        appPrintStatus.Value = "1";
                        appPrintStatus.Write();
                    }

                    {
                        AppSetting appAllowMerge = DBAccess.GetAppSetting("UserAllowMerge", false, null, null, m_user);
                        // Takes the merge checkbox that belongs to the settings page kept for the
                        // current application.
                        appAllowMerge.Value = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? chkAllowMergeUS.Checked.ToString() : chkAllowMerge.Checked.ToString();
                        appAllowMerge.Write();
                    }

                    // Unlike the other per-user settings, CashRegister is scoped to the current
                    // department as well, both here and when it is read.
                    AppSetting cashRegister = DBAccess.GetAppSetting("CashRegister", false, null, BOLibrary.CurrentDepartment, m_user);
                    cashRegister.Value = chkCashRegister.Checked.ToString();
                    cashRegister.Write();

                    AppSetting allowCTCBarGate = DBAccess.GetAppSetting("AllowCTCIDPrinting", false, null, null, m_user);
                    allowCTCBarGate.Value = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? chkAllowCTCPrinting.Checked.ToString() : chkAllowCTCPrinting.Checked.ToString();
                    allowCTCBarGate.Write();

                    AppSetting tabletMode = DBAccess.GetAppSetting("SimpleTabletMode", false, null, null, m_user);
                    tabletMode.Value = chkTabletMode.Checked.ToString();
                    tabletMode.Write();

                    AppSetting lockExported = DBAccess.GetAppSetting("LockExportedWeighingsUser", true, null, null, m_user);
                    lockExported.Value = chkLockExportedWeighings.Checked.ToString();
                    lockExported.Write();

                    AppSetting webApp = DBAccess.GetAppSetting("WebApps", false, null, null, m_user);
                    webApp.Value = chkWeb.Checked.ToString();
                    webApp.Write();

                    // committed becomes true only here, so the email below is never sent after a
                    // rollback.
                    DBAccess.CommitTransaction();
                    committed = true;
                    objectSaved = true;

                    // Clears the current user's cached permissions, then asks the main form and
                    // every open document implementing IUICustomize to reapply security, so saved
                    // changes show without logging in again.
                    EDLibrary.CurrentUser.Permissions = null;
                    (EDLibrary.MainDockManager.FindForm() as IUICustomize).UpdateSecurity();
                    foreach (IDockContent content in EDLibrary.MainDockManager.Contents)
                    {
                        Content c = (Content)content;
                        if (c is IUICustomize)
                            (c as IUICustomize).UpdateSecurity();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try rolls back the transaction and is shown to the user
                // instead of being rethrown.
                DBAccess.RollbackTransaction();
                MessageBox.Show(ex.ToString(), "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Sends the plaintext password from the box, not the stored encrypted value, and only
            // when the name or password changed and an email is set.
            if (committed && sendEmail && m_user.Email != string.Empty)
                EDLibrary.SendLoginInformationEmail("mailer@mailhost.example", m_user.Email, Resources.LoginInfo, m_user.Name, txtPassword.Text);

            return objectSaved;
        }

        /// <summary>
        /// Does nothing until the constructor sets IsLoaded. The title gets exactly one trailing
        /// asterisk: "Users*" stays "Users*", and "Users" becomes "Users*".
        /// </summary>
        private void ObjectChanged(object sender, System.EventArgs e)
        {
            if (IsLoaded)
            {
                m_user.IsDirty = true;
                ControlToObject();
                this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + '*';
            }
        }

        /// <summary>
        /// Rebuilds the tree with companies as roots and their departments as children, each node
        /// tagged with its business object. With getDataFromDB true, a department that has saved
        /// permissions for the user is added to m_colUserPermissions and checked.
        /// </summary>
        private void BuildTreeView(bool getDataFromDB)
        {
            using (GenericCollection colCompanies = new GenericCollection("Companies"))
            {
                colCompanies.Criteria = "RecordDeleted=0";
                colCompanies.ReadCollection();

                trvCompanies.BeginUpdate();

                trvCompanies.Nodes.Clear();
                // Checkboxes are turned on here rather than in the designer, so every rebuild
                // starts from a fresh, unchecked set of nodes.
                trvCompanies.CheckBoxes = true;

                if (colCompanies != null && colCompanies.Count > 0)
                {
                    TreeNode[] nodes = new TreeNode[colCompanies.Count];
                    Company cmp = null;
                    Department dep = null;

                    for (int i = 0; i < colCompanies.Count; i++)
                    {
                        nodes[i] = new TreeNode((cmp = (Company)colCompanies[i]).Name);
                        nodes[i].Tag = cmp;
                        nodes[i].ImageIndex = 0;

                        using (GenericCollection colDepartments = new GenericCollection("QuickDepartments"))
                        {
                            colDepartments.Criteria = "CompanyID=" + cmp.ID.ToString() + " AND RecordDeleted=0";
                            colDepartments.ReadCollection();

                            if (colDepartments.Count > 0)
                            {
                                TreeNode[] nodesDep = new TreeNode[colDepartments.Count];
                                for (int j = 0; j < colDepartments.Count; j++)
                                {
                                    nodesDep[j] = new TreeNode((dep = (Department)colDepartments[j]).Name);
                                    nodesDep[j].Tag = dep;
                                    nodesDep[j].ImageIndex = 1;

                                    // Saved permissions are loaded only for a real profile,
                                    // meaning an ID above 0. Hashtable.Add throws on a duplicate
                                    // key, so this path assumes the map holds nothing for these
                                    // departments yet, which is the case during Init.
                                    if (getDataFromDB && m_user.Profile.ID > 0)
                                    {
                                        GenericCollection colTemp = m_user.GetPermissions(dep.ID);
                                        if (colTemp != null && colTemp.Count > 0)
                                        {
                                            m_colUserPermissions.Add(dep.ID, colTemp);
                                            // Pads the loaded collection so every module has an
                                            // entry, even modules added after the permissions were
                                            // saved.
                                            SetupColPermisions(dep);
                                            nodesDep[j] .Checked = true;
                                        }
                                    }
                                }

                                nodes[i].Nodes.AddRange(nodesDep);
                            }
                        }

                        // Sets the company's check to match whether all its departments are
                        // checked, and expands it.
                        CheckChildNodes(nodes[i]);
                    }

                    this.trvCompanies.Nodes.AddRange(nodes);
                    if (trvCompanies.Nodes.Count > 0)
                        trvCompanies.Nodes[0].ExpandAll();

                    // Sorting happens after all nodes are added. It orders companies and
                    // departments alphabetically by node text.
                    trvCompanies.Sort();
                    trvCompanies.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Ensures the department has a collection in the map, then adds a Permissions.None entry
        /// for each module that has none. Example: 5 modules with 2 saved entries leave 5 entries,
        /// 3 of them None.
        /// </summary>
        private void SetupColPermisions(Department department)
        {
            // A Hashtable indexer returns null for a missing key. The first branch replaces a
            // stored null, and the second adds a missing key.
            if (m_colUserPermissions.ContainsKey(department.ID) && m_colUserPermissions[department.ID] == null)
                m_colUserPermissions[department.ID] = new GenericCollection("QuickProfilePermissions");
            else if (m_colUserPermissions[department.ID] == null)
                m_colUserPermissions.Add(department.ID, new GenericCollection("QuickProfilePermissions"));

            GenericCollection colAux = (GenericCollection)m_colUserPermissions[department.ID];

            // Configuram toate modulele Profile-ului
            foreach (Module module in m_colModules)
            {
                bool foundPermission = false;
                foreach (ProfilePermission item in colAux)
                {
                    if (item.Module.ID == module.ID)
                    {
                        foundPermission = true;
                        break;
                    }
                }

                if (!foundPermission)
                    colAux.Add(new ProfilePermission(module, m_user.Profile, department, m_user, Permissions.None));
                foundPermission = false;
            }
        }

        /// <summary>
        /// Binds the profile table by Name and ID, replacing the ItemText/ItemValue members set in
        /// the designer. Setting the DataSource selects the first row.
        /// </summary>
        private void LoadCombos()
        {
            cmbProfiles.DataSource = m_colProfiles.TableValue;
            cmbProfiles.DisplayMember = "Name";
            cmbProfiles.ValueMember = "ID";
        }

        /// <summary>
        /// Trims the name and remarks, sets or clears three error-provider messages, and is valid
        /// only when all three are empty. The messages are resource keys.
        /// </summary>
        private bool IsValid()
        {
            bool valid = false;
            // Writing the trimmed text back raises TextChanged, so ObjectChanged copies the
            // trimmed values into the user before it is saved.
            this.txtName.Text = this.txtName.Text.Trim();
            this.txtRemarks.Text = this.txtRemarks.Text.Trim();

            // Provera svih potrebnih podataka
            using (GenericCollection colAux = new GenericCollection("Users"))
            {
                // Single quotes are doubled so that a name containing one stays inside the quoted
                // literal.
                colAux.Criteria = "RecordDeleted = 0 AND Name = '" + this.txtName.Text.Replace("'", "''") + "'";
                colAux.ReadCollection();

                // Editing user 5: a single match with ID 5 passes, and a single match with ID 7
                // fails as existing. A new user fails on any match. An existing user matching two
                // or more rows gets the duplicate-name message.
                if (m_user.IsNew && colAux.Count > 0 || (colAux.Count == 1 && ((User)colAux[0]).ID != m_user.ID))
                    err.SetError(txtName, "msg_user_name_existent");
                else if (colAux.Count > 1)
                    err.SetError(txtName, "msg_two_or_more_users_with_same_name");
                else
                    err.SetError(txtName, "");
            }

            if (txtPassword.Text != txtConfirmPassword.Text)
                err.SetError(txtConfirmPassword, "msg_passsword_mismatch");
            else
                err.SetError(txtConfirmPassword, "");

            // At least one checked department is required.
            if (m_colUserPermissions.Count == 0)
                err.SetError(trvCompanies, "msg_permissions_missing");
            else
                err.SetError(trvCompanies, "");

            valid = err.GetError(txtName) == "" && err.GetError(txtConfirmPassword) == "" && err.GetError(trvCompanies) == "";
            return valid;
        }

        /// <summary>
        /// A company is checked exactly when all its departments are. Example: three departments
        /// with one unchecked leaves the company unchecked. Nodes without children are left alone.
        /// </summary>
        private void CheckChildNodes(TreeNode parent)
        {
            if (parent.Nodes.Count > 0)
            {
                bool anyUnchecked = false;
                foreach (TreeNode node in parent.Nodes)
                {
                    if (!node.Checked)
                    {
                        anyUnchecked = true; break;
                    }
                }

                // AfterCheck is detached so setting the parent does not cascade its value back
                // down to the departments.
                trvCompanies.AfterCheck -= trvCompanies_AfterCheck;
                trvCompanies.SuspendLayout();
                // The assignment happens only when the current state is wrong, that is, when
                // Checked equals anyUnchecked.
                if (parent.Checked == anyUnchecked)
                    parent.Checked = !anyUnchecked;
                trvCompanies.ResumeLayout(false);
                trvCompanies.AfterCheck += trvCompanies_AfterCheck;

                parent.Expand();
            }
        }

        /// <summary>
        /// Reacts only to the Permission column at index 2 while a department is selected. The
        /// module ID comes from the hidden ID column at index 0.
        /// </summary>
        private void dgvPermissions_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 && trvCompanies.SelectedNode != null && trvCompanies.SelectedNode.Tag is Department)
            {
                bool setted = false;
                Department department = (Department)trvCompanies.SelectedNode.Tag;
                // The map entry exists because the grid is filled only for checked departments,
                // and those always have one.
                GenericCollection colAux = (GenericCollection)m_colUserPermissions[department.ID];
                Permissions permission = (Permissions)Convert.ToInt32(dgvPermissions[e.ColumnIndex, e.RowIndex].Value);
                int module_id = Convert.ToInt32(dgvPermissions.Rows[e.RowIndex].Cells[0].Value);

                foreach (ProfilePermission pp in colAux)
                {
                    if (pp.Module.ID == module_id)
                    {
                        setted = true;
                        pp.Permission = permission;
                        break;
                    }
                }

                // A module without an entry gets a new ProfilePermission for the user's current
                // profile and this department.
                if (!setted)
                    colAux.Add(new ProfilePermission((Module)m_colModules["k" + module_id.ToString()], m_user.Profile, department, m_user, permission));

                ObjectChanged(null, null);
            }
        }

        /// <summary>
        /// e.Action is Unknown for programmatic check changes. Those skip the cascade from a
        /// company and the parent recompute, but still update the map for a department.
        /// </summary>
        private void trvCompanies_AfterCheck(object sender, TreeViewEventArgs e)
        {
            trvCompanies.BeginUpdate();

            if (e.Node.Tag is Company && e.Action != TreeViewAction.Unknown)
            {
                // Company children are set with this handler detached, so the department branch
                // below does not run for them.
                trvCompanies.AfterCheck -= trvCompanies_AfterCheck;
                foreach (TreeNode node in e.Node.Nodes)
                    if (node.Checked != e.Node.Checked)
                    {
                        node.Checked = e.Node.Checked;
                    }
                trvCompanies.AfterCheck += trvCompanies_AfterCheck;

                trvCompanies.SelectedNode = e.Node;
                if(IsLoaded)
                    ObjectChanged(null, null);
            }
            else if (e.Node.Tag is Department)
            {
                Department d = (Department)e.Node.Tag;
                // Checking a department starts from the profile's formatted permissions, unless
                // the map already has an entry, and pads missing modules. Unchecking discards that
                // department's edits from the map.
                if (e.Node.Checked)
                {
                    if (!m_colUserPermissions.ContainsKey(d.ID))
                        m_colUserPermissions.Add(d.ID, m_user.Profile.GetFormatedPermissions(m_user, d));
                    SetupColPermisions(d);
                }
                else
                    m_colUserPermissions.Remove(d.ID);

                // Reuses the select handler with this event's arguments, so a user check or
                // uncheck immediately shows or clears the grid for that department.
                trvCompanies_AfterSelect(sender, e);
                if (e.Action != TreeViewAction.Unknown)
                    CheckChildNodes(e.Node.Parent);

                trvCompanies.SelectedNode = e.Node;
                if(IsLoaded)
                    ObjectChanged(null, null);
            }

            trvCompanies.EndUpdate();
        }

        /// <summary>
        /// Clears the grid, then fills it only for a user-initiated selection of a checked
        /// department. Grid edits are detached while loading so filling the cells does not write
        /// back into the map.
        /// </summary>
        private void trvCompanies_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.dgvPermissions.CellValueChanged -= dgvPermissions_CellValueChanged;

            dgvPermissions.DataSource = null;
            dgvPermissions.Refresh();
            if (trvCompanies.SelectedNode != null)
                trvCompanies.SelectedNode.Expand();

            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Checked && e.Node.Tag is Department)
                {
                    // The modules are re-read on each selection, so the names are translated from
                    // the raw values. A name with no resource entry keeps its original text.
                    m_colModules.ReadCollection();
                    foreach (DataRow r in m_colModules.TableValue.Rows)
                        r["Name"] = Resources.ResourceManager.GetString(r["Name"].ToString()) ?? r["Name"];
                    dgvPermissions.DataSource = m_colModules.TableValue;
                    Department dep = (Department)e.Node.Tag;

                    foreach (DataGridViewRow row in dgvPermissions.Rows)
                    {
                        int modul_id = Convert.ToInt32(row.Cells["ID"].Value);
                        // The starting value comes from the view's Permission column. It is
                        // replaced by the department's entry in the map when one exists for the
                        // module.
                        int permission = Convert.ToInt32(row.Cells["Permission"].Value);

                        foreach (ProfilePermission pp in (GenericCollection)m_colUserPermissions[dep.ID])
                        {
                            if (pp.Module.ID == modul_id)
                            {
                                permission = (int)pp.Permission;
                                break;
                            }
                        }

                        row.Cells["Permission"].Value = permission;
                    }

                    // Moves focus to the module name of the first row rather than to a permission
                    // cell.
                    dgvPermissions.CurrentCell = dgvPermissions[1, 0];
                }
                this.dgvPermissions.CellValueChanged += dgvPermissions_CellValueChanged;
            }

            dgvPermissions.Sort(dgvPermissions.Columns[1], ListSortDirection.Ascending);
        }

        /// <summary>
        /// A profile change keeps which departments are checked but discards their edited
        /// permissions. Each department checked again afterwards reloads from the new profile
        /// through AfterCheck.
        /// </summary>
        private void cmbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbProfiles.SelectedValue != null)
            {
                m_user.Profile = (Profile)m_colProfiles["k" + cmbProfiles.SelectedValue.ToString()];

                Hashtable selectedDepartaments = new Hashtable();
                foreach (TreeNode node in trvCompanies.Nodes)
                {
                    foreach (TreeNode x in node.Nodes)
                    {
                        if (x.Checked)
                        {
                            Department d = x.Tag as Department;
                            selectedDepartaments.Add(d.ID, d);
                        }
                    }
                }

                m_colUserPermissions.Clear();
                // The rebuild runs with getDataFromDB false, so no saved permissions are reloaded
                // and the map is rebuilt only by the checks made below.
                BuildTreeView(false);

                foreach (TreeNode node in trvCompanies.Nodes)
                {
                    foreach (TreeNode x in node.Nodes)
                    {
                        if (selectedDepartaments.Contains((x.Tag as Department).ID))
                            x.Checked = true;
                    }

                    CheckChildNodes(node);
                }
            }

            tabPermissions.Enabled = cmbProfiles.SelectedValue != null;
        }

        private void dgvPermissions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores the hidden ID column at index 0.
            if (e.ColumnIndex < 1)
                return;

            m_SortDirection = m_SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            dgvPermissions.Sort(dgvPermissions.Columns[e.ColumnIndex], m_SortDirection);
        }

        /// <summary>
        /// Replaces the designer captions with localized resources. Grid edits are detached while
        /// the column headers change.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;
            lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            lblProfile.Text = TelreTia.Common.Editors.Properties.Resources.Profile;
            lblPassword.Text = TelreTia.Common.Editors.Properties.Resources.Password;
            lblConfirmPassword.Text = TelreTia.Common.Editors.Properties.Resources.Confirm;
            lblRemarks.Text = TelreTia.Common.Editors.Properties.Resources.Remarks;
            tpPermissions.Text = TelreTia.Common.Editors.Properties.Resources.Permissions;
            lblEmail.Text = TelreTia.Common.Editors.Properties.Resources.Email;

            tpAdditionalSettings.Text = TelreTia.Common.Editors.Properties.Resources.AdditionalSettings;
            tpAdditionalSettingsEU.Text = TelreTia.Common.Editors.Properties.Resources.AdditionalSettingsEU;
            chkRecalculatePrices.Text = TelreTia.Common.Editors.Properties.Resources.RecalculatePrices;
            chkBitumenPrices.Text = TelreTia.Common.Editors.Properties.Resources.CalculateAsphaltPrices;
            chkPriceListsAdjust.Text = TelreTia.Common.Editors.Properties.Resources.PriceListsAdjustment;
            chkExportFromDate.Text = TelreTia.Common.Editors.Properties.Resources.ShowExportFromDate;
            chkLockExportedWeighings.Text = TelreTia.Common.Editors.Properties.Resources.LockExportedWeighings;

            dgvPermissions.CellValueChanged -= dgvPermissions_CellValueChanged;
            dgvPermissions.Columns["ModuleName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Module;
            dgvPermissions.Columns["Permission"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Permission;
            dgvPermissions.CellValueChanged += dgvPermissions_CellValueChanged;
        }

        /// <summary>
        /// Uses the connected signature pad's dialog when available and takes its image on OK.
        /// Otherwise it starts SignatureLibrary capture, whose events update the picture and finish
        /// the capture.
        /// </summary>
        private void llblSignature_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            long x = 0;
            bool topazConnectionReady = false;

            TopazSigLite43Form topSiLiteForm = new TopazSigLite43Form();
            topSiLiteForm = new TopazSigLite43Form();

            // Any failure in the fallback path is swallowed. The control is refreshed, then the UI
            // thread waits three seconds.
            if (topSiLiteForm.isConnected())
                topazConnectionReady = true;

            if (topazConnectionReady)
            {
                pbSignature.Image = null;

                DialogResult dr = topSiLiteForm.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    this.pbSignature.Image = topSiLiteForm.SignatureImage;
                    ObjectChanged(null, null);
                }
            }
            else
            {
                try
                {
                    SignatureLibrary.Initialize();

                    SignatureLibrary.SignatureChanged += new EventHandler(SignatureLibrary_SignatureChanged);
                    SignatureLibrary.SignatureEnd += new EventHandler(SignatureLibrary_SignatureEnd);

                    x = SignatureLibrary.StartSigning("");

                    pbSignature.Image = null;
                    System.Threading.Thread.Sleep(500);

                    // When StartSigning returns 1, capture is ended at once by calling the end
                    // handler directly.
                    if (x == 1)
                        SignatureLibrary_SignatureEnd(null, null);

                    x = 1;
                }
                catch
                {
                    this.Refresh();

                    System.Threading.Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// Stops capture and unsubscribes both handlers. Removing a newly created delegate works
        /// because delegates to the same method and target compare equal.
        /// </summary>
        private void SignatureLibrary_SignatureEnd(object sender, EventArgs e)
        {
            SignatureLibrary.StopSigning();

            SignatureLibrary.SignatureChanged -= new EventHandler(SignatureLibrary_SignatureChanged);
            SignatureLibrary.SignatureEnd -= new EventHandler(SignatureLibrary_SignatureEnd);
            ObjectChanged(null, null);
        }

        /// <summary>
        /// Lets the user pick one directory user, rejects it if another user already holds its SID
        /// or if bit 1 of its account-control value is set, then stores "SID;name" in SSO.
        /// </summary>
        private void btnSSOAdd_Click(object sender, EventArgs e)
        {
            DirectoryObjectPickerDialog picker = new DirectoryObjectPickerDialog
            {
                AllowedObjectTypes = ObjectTypes.Users,
                DefaultObjectTypes = ObjectTypes.Users,
                AllowedLocations = Locations.All,
                DefaultLocations = Locations.LocalComputer,
                MultiSelect = true,
                ShowAdvancedView = true,
            };

            // The order here fixes the FetchedAttributes indices used below: 0 objectSid, 1 name,
            // 2 fullname, 3 userPrincipalName, 4 userAccountControl.
            picker.AttributesToFetch.Add("objectSid");
            picker.AttributesToFetch.Add("name");
            picker.AttributesToFetch.Add("fullname");
            picker.AttributesToFetch.Add("userPrincipalName");
            picker.AttributesToFetch.Add("userAccountControl");

            using (picker)
            {
                if (picker.ShowDialog() == DialogResult.OK)
                {
                    // Multi-select is allowed, but only SelectedObject is used.
                    if (picker.SelectedObject != null)
                    {
                        string selectedObjectSID = SIDBytesToString((byte[])picker.SelectedObject.FetchedAttributes[0]);

                        // The SID is matched as a substring of other users' SSO values, excluding
                        // the user being edited.
                        if (TelreTia.Common.DBEngine.Engine.Exists("Users", "SSO like '%" + selectedObjectSID + "%' AND ID <> " + m_user.ID.ToString()))
                        {
                            GenericCollection colUsers = new GenericCollection("Users");
                            colUsers.Criteria = "RecordDeleted = 0 AND SSO LIKE '%" + selectedObjectSID + "%' AND ID <> " + m_user.ID.ToString();
                            colUsers.ReadCollection();
                            User existingUser = colUsers[0] as User;
                            MessageBox.Show(Resources.LoginAlreadySet + " - " + existingUser.Name, "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtSSO.Text = string.Empty;

                            return;
                        }

                        // BitArray puts the lowest bit at index 0, so the value 2 makes index 1
                        // true and triggers the warning, while the value 512 leaves it false.
                        bool[] userAccountControl = new BitArray(new int[] {Convert.ToInt32(picker.SelectedObject.FetchedAttributes[4])}).Cast<bool>().ToArray();
                        if (userAccountControl[1])
                        {
                            MessageBox.Show(Resources.UserIsDisabled + " - " + picker.SelectedObject.FetchedAttributes[1], "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtSSO.Text = string.Empty;

                            return;
                        }

                        // The display name prefers userPrincipalName, then fullname, then name,
                        // taking the last one that is not null.
                        string selectedObjectUserName = (string)picker.SelectedObject.FetchedAttributes[1];
                        if (picker.SelectedObject.FetchedAttributes[2] != null)
                            selectedObjectUserName = (string)picker.SelectedObject.FetchedAttributes[2];
                        if (picker.SelectedObject.FetchedAttributes[3] != null)
                            selectedObjectUserName = (string)picker.SelectedObject.FetchedAttributes[3];
                        
                        m_user.SSO = selectedObjectSID + ";" + selectedObjectUserName;
                        txtSSO.Text = selectedObjectUserName;
                        ObjectChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Clearing SSO marks the user changed, so the cleared link is saved with the user.
        /// </summary>
        private void btnSSODelete_Click(object sender, EventArgs e)
        {
            m_user.SSO = string.Empty;

            txtSSO.Text = String.Empty;
            ObjectChanged(null, null);
        }

        /// <summary>
        /// Shows the image passed as sender. A sender that is not an Image clears the picture.
        /// </summary>
        private void SignatureLibrary_SignatureChanged(object sender, EventArgs e)
        {
            this.pbSignature.Image = sender as Image;
        }

        /// <summary>
        /// Formats a valid binary SID as its standard text form. Bytes that cannot be parsed as a
        /// SID fall back to hex text.
        /// </summary>
        private string SIDBytesToString(byte[] bytes)
        {
            try
            {
                var sid = new System.Security.Principal.SecurityIdentifier(bytes, 0);
                return sid.ToString();
            }
            catch (Exception)
            {
                return BytesToString(bytes);
            }
        }

        private string BytesToString(byte[] bytes)
        {
            // Example: bytes 0A and 1B give "0x0A 1B".
            return "0x" + BitConverter.ToString(bytes).Replace('-', ' ');
        }
        #endregion Methods
    }
}
