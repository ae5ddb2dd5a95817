/*
 * Edits one Client business object on a single-tab form, mapping each text box, the check box and
 * the group combo to a client property. The constructor loads the current company's client groups
 * into the combo and then sets IsLoaded. After that, every change event calls ObjectChanged, which
 * copies all controls back into the client through ControlToObject and marks the parent form's
 * title with an asterisk. ObjectToControl fills the controls from the client. SaveObject rejects a
 * duplicated reference number before handing over to the base save.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Picker
{
    /// <summary>
    /// Client editor control to create new client and modify exiting client
    /// </summary>
    public partial class PickerEditorControl : EditorControl
    {
        #region Private Data Members

        /// <summary>
        /// The client being edited; every method here reads it, and each edit changes it in place.
        /// </summary>
        private Client m_Picker;    
        private GenericCollection colClientGroups;
    
        #endregion

        #region Constructors 
        /// <summary>
        /// Constructs the client editor control with specific client
        /// </summary>
        /// <param name="client">Client object to edit</param>
        public PickerEditorControl(object client)
           : base(client)
        {
            InitializeComponent();
            m_Picker = (Client)client;
            // A library-wide setting decides whether the reference-number box can be edited.
            txtRefNo.Enabled = !EDLibrary.ReadOnlyRefNo;
            LoadClientGroups();
            // Set last so that ObjectChanged, which does nothing unless IsLoaded is true, acts on
            // user edits from here on.
            IsLoaded = true;
        }

        /// <summary>
        /// Constructs the client editor control with specific client and assigns the company to a new client
        /// </summary>
        /// <param name="client">Client object to edit</param>
        /// <param name="company">Company of the client</param>
        public PickerEditorControl(object client, object company)
            : this(client)
        {
           
            Company comp = (Company)company;
            // Only a new client takes the given company; an existing client keeps its own.
            if (m_Picker.IsNew)
            {
                m_Picker.Company = (Company)company;

            }
            IsLoaded = true;
        }

        #endregion // Constructors
        #region Privates Methods
        private void LoadClientGroups()
        {
            colClientGroups = new GenericCollection("QuickClientGroups");

            // Lists only undeleted groups of the current company, sorted by name; the criteria
            // ends with the company ID appended, so ID 3 gives "... CompanyID = 3".
            colClientGroups.Criteria = "RecordDeleted =0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            colClientGroups.OrderBy = "Name";
            colClientGroups.ReadCollection();
            this.cmbClientGroup.DataSource = colClientGroups.TableValue;
            // These replace the member names set in the designer, so the combo shows
            // QuickDescription and its SelectedValue is the group ID that ControlToObject looks
            // up.
            this.cmbClientGroup.DisplayMember = "QuickDescription";
            this.cmbClientGroup.ValueMember = "ID";
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Loads object data to editor controls
        /// </summary>
        public override void ObjectToControl()
        {
            this.txtRefNo.Text = m_Picker.RefNo.ToString();
            this.txtName.Text = m_Picker.Name;
            this.txtRemarks.Text = m_Picker.Remarks;
            this.txtAddress.Text = m_Picker.Address1;
            // Some boxes hold properties other than their labels name: the Address 1 box shows
            // EcRemarks, Country shows Address2, Passport shows OrgNo and PostCode shows
            // TradeRegNo; ControlToObject writes them back the same way.
            this.txtAddress2.Text = m_Picker.EcRemarks;
            this.txtCountry.Text = m_Picker.Address2;
            this.txtPhone.Text = m_Picker.Tel1;
            this.txtEmail.Text = m_Picker.Email;
            this.txtPassport.Text= m_Picker.OrgNo.ToString();
            this.txtPostCode.Text = m_Picker.TradeRegNo;
            this.txtPostOffice.Text = m_Picker.PostOffice;
            chkDisabledForThisSeason.Checked = m_Picker.DisabledForThisSeason;
            // An existing client selects its group by ID; a new one gets the first group, or no
            // selection (-1) when the list is empty.
            if (!m_Picker.IsNew)
                this.cmbClientGroup.SelectedValue = m_Picker.ClientGroup.ID;
            else
                this.cmbClientGroup.SelectedIndex = this.cmbClientGroup.Items.Count > 0 ? 0 : -1;

        }

        /// <summary>
        /// Loads control valus to object property
        /// </summary>
        public override void ControlToObject()
        {
            int refNo;
            // Blank text gives 0, a parsable number is taken, and anything else keeps the current
            // value: "  " gives 0, "42" gives 42, "4x" leaves RefNo unchanged.
            m_Picker.RefNo = txtRefNo.Text.Trim().Length == 0 ? 0 : int.TryParse(txtRefNo.Text, out refNo) ? refNo : m_Picker.RefNo;
            m_Picker.Name = this.txtName.Text;
            m_Picker.Remarks = this.txtRemarks.Text;
            m_Picker.Address1 = this.txtAddress.Text;
            // AccountNo follows the same rules from the same box, so it mirrors the reference
            // number.
            m_Picker.AccountNo = this.txtRefNo.Text.Trim().Length == 0 ? 0 : int.TryParse(this.txtRefNo.Text.Trim(), out refNo) ? refNo : m_Picker.AccountNo;
            m_Picker.Address2 = this.txtCountry.Text;
            m_Picker.EcRemarks = this.txtAddress2.Text;
            m_Picker.Tel1 = this.txtPhone.Text;
            m_Picker.Email = this.txtEmail.Text;
            m_Picker.OrgNo = this.txtPassport.Text;
            m_Picker.TradeRegNo = this.txtPostCode.Text;
            m_Picker.PostOffice = this.txtPostOffice.Text;
            m_Picker.DisabledForThisSeason = chkDisabledForThisSeason.Checked;
            // The collection is keyed by "k" plus the ID, so a selected value of 7 looks up "k7";
            // with nothing selected the group becomes null.
            m_Picker.ClientGroup = cmbClientGroup.SelectedValue != null ? (ClientGroup)colClientGroups["k" + cmbClientGroup.SelectedValue] : null;

        }


        private void ObjectChanged(object sender, System.EventArgs e)
        {
            // Runs on every text, check or selection change and rewrites the whole client from all
            // controls, not just the one that changed.
            if (this.IsLoaded == true)
            {
                ControlToObject();
                // TrimEnd drops any existing asterisks before one is appended, so "Client*" stays
                // "Client*" instead of growing on each edit.
                if (this.ParentForm != null)
                    this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + '*';
            }
        }

        /// <summary>
        /// Updates the form language
        /// </summary>
        public override void UpdateLanguage()
        {
            // Replaces the designer's fixed label texts with localized resource strings.
            this.tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;
            this.lblRefNo.Text = TelreTia.Common.Editors.Properties.Resources.RefNo;
            this.lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            this.lblGroup.Text = TelreTia.Common.Editors.Properties.Resources.Group;
            this.lblRemarks.Text = TelreTia.Common.Editors.Properties.Resources.Remarks;
            this.lblAddress.Text = TelreTia.Common.Editors.Properties.Resources.Address;
            this.lblBarcode.Text = TelreTia.Common.Editors.Properties.Resources.Barcode;
            this.lblCountry.Text = TelreTia.Common.Editors.Properties.Resources.Country;
            this.lblPassport.Text = TelreTia.Common.Editors.Properties.Resources.Passport;
            this.lblPhone.Text = TelreTia.Common.Editors.Properties.Resources.Tel1;            
            this.lblEmail.Text = TelreTia.Common.Editors.Properties.Resources.Email;
            this.lblAddress2.Text = TelreTia.Common.Editors.Properties.Resources.Address2;
            this.lblPostCode.Text = TelreTia.Common.Editors.Properties.Resources.PostCode;
            this.lblPostOffice.Text = TelreTia.Common.Editors.Properties.Resources.PostOffice;
            
        }

        /// <summary>
        /// Saves the current object
        /// </summary>
        /// <returns>True if the operation was successful</returns>
        public override bool SaveObject()
        {
                // Checking for duplicated RefNum
                if (!EDLibrary.DuplicatedRefNo(Editors.Clients, m_Picker,
                                                    this.txtRefNo.Text))
                {
                    // The duplicate check is given Editors.Clients, the client and the raw box
                    // text; only when it reports no duplicate does the base save run and its
                    // result come back.
                    return (base.SaveObject());

                }
                else
                {

                    // On a duplicate the user is warned and nothing is saved.
                    MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.ReferenceNumberDuplicated,
                        TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
        }

        #endregion // Public Methods
    }
}
