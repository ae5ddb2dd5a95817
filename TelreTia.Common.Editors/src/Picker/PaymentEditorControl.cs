/*
 * Edits a Payment and the Client it belongs to. The constructors fill the hour and minute combos
 * and keep the payment and, where it applies, its client. ObjectToControl copies their values into
 * the controls. Each change event from the controls runs ObjectChanged, which, once IsLoaded is
 * true, writes every control back into the objects and marks the parent form's title with an
 * asterisk. SaveObject validates, then writes the client and saves the payment inside one database
 * transaction, rolling back and showing the error message if anything throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors.Picker
{
    /// <summary>
    /// Payment editor control
    /// </summary>
    public partial class PaymentEditorControl : EditorControl
    {
        #region Declarari

        Payment m_Payment;        
        /// <summary>
        /// Client shown in the selector: it comes from an existing payment or from the second
        /// constructor, and ControlToObject replaces it with the selector's current object.
        /// </summary>
        Client m_Picker;        

        #endregion

        #region Constructor

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public PaymentEditorControl(object payment)
            : base(payment)
        {
            InitializeComponent();

            // The combos are filled before any values are pushed, so hours 0-23 and minutes 0-59
            // can be selected by value.
            LoadCombos();

            m_Payment = (Payment)payment;

            if (!m_Payment.IsNew && m_Payment.Client != null)
                m_Picker = m_Payment.Client;

            IsLoaded = true;
        }

        /// <summary>
        /// Constructor used for a picker pay his debts
        /// </summary>
        public PaymentEditorControl(object payment, object picker)
            : this(payment)
        {
            Client c = (Client)picker;
            // The given client is only used for a new payment; an existing payment keeps the
            // client it already had.
            if (m_Payment.IsNew)
            {
                m_Picker = c;
            }

            IsLoaded = true;
        }

        #endregion

        #region Methods

        private void LoadCombos()
        {
            cmbHour.Items.Clear();
            cmbMinutes.Items.Clear();

            ArrayList al = new ArrayList();

            // Populate hours
            for (int hour = 0; hour < 24; hour++)
                al.Add(new ACComboBoxItem(hour, hour.ToString("00")));
            // Each item pairs an int value with two-digit text, e.g. 7 shows "07"; ControlToObject
            // casts SelectedValue back to int.
            cmbHour.DataSource = al;

            al = new ArrayList();

            // Populate minutes
            for (int minute = 0; minute < 60; minute++)
                al.Add(new ACComboBoxItem(minute, minute.ToString("00")));
            cmbMinutes.DataSource = al;
        }
        #endregion

        #region Methods Override

        public override void ObjectToControl()
        {            
            pickerQuickSelectorControl.SelectedObject = m_Picker;
            // An unset date (MinValue) shows today, but the hour and minute combos still read the
            // stored value, so they show 00:00.
            dtpDateTime.Value = m_Payment.PaymentDateTime == DateTime.MinValue ? DateTime.Now : m_Payment.PaymentDateTime;
            cmbHour.SelectedValue = m_Payment.PaymentDateTime.Hour;
            cmbMinutes.SelectedValue = m_Payment.PaymentDateTime.Minute;
            chkDisabledForThisSeason.Checked = m_Picker != null && m_Picker.DisabledForThisSeason;
            txtValue.Text = m_Payment.Value.ToString();
            txtRemarks.Text = m_Payment.Remarks;
        }

        public override void ControlToObject()
        {
            m_Picker = (Client)pickerQuickSelectorControl.SelectedObject;
            if (m_Picker != null)
                m_Picker.DisabledForThisSeason = chkDisabledForThisSeason.Checked;
            // The date part comes from the picker and the time from the combos, with seconds
            // dropped: picker 14/03 with 9 and 5 gives 09:05:00.
            m_Payment.PaymentDateTime = new DateTime(dtpDateTime.Value.Year, dtpDateTime.Value.Month, dtpDateTime.Value.Day, (int)cmbHour.SelectedValue, (int)cmbMinutes.SelectedValue, 0);
            m_Payment.Remarks = txtRemarks.Text;

            decimal outValue = 0;
            // Empty text becomes "0", and text that fails to parse also leaves outValue at 0.
            Decimal.TryParse(string.IsNullOrEmpty(txtValue.Text) ? "0" : txtValue.Text, out outValue);

            m_Payment.Value = outValue;
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();

                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd('*') + "*";
            }
        }

        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            lblClientRefNo.Text = Properties.Resources.Picker;
            lblPaymentDateTime.Text = Properties.Resources.PaymentTime;
            lblRemarks.Text = Properties.Resources.Remarks;
            lblValue.Text = Properties.Resources.Value;
        }

        public override bool SaveObject()
        {
            bool saved = false;

            try
            {
                if (ValidateInput())
                {
                    // The client write and the payment save share this transaction, so both commit
                    // or both roll back.
                    DBAccess.BeginTransaction();
                    
                    m_Picker.Write();
                    m_Payment.Client = m_Picker;

                    saved = base.SaveObject();

                    DBAccess.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                DBAccess.RollbackTransaction();
                MessageBox.Show(ex.Message);
            }

            // Stays false when validation fails or an exception was caught.
            return saved;
        }

        #endregion

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
