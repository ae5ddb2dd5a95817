/*
 * Builds a SQL WHERE fragment for a list of weighing records from a small filter panel: a period
 * drop-down and two from/to integer ranges, one on the ID column and one on DepRunningNo. Filter
 * reads the controls each time it is queried and returns null when no condition applies. Any
 * entered number range replaces the period condition entirely. Each "to" box is enabled only while
 * its "from" box holds text, and a change of period raises the base class's filter-changed
 * notification.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for OrdersWetFilter.
    /// </summary>
    public class OrdersWetFilter : DefaultFilter
    {
        private System.Windows.Forms.ComboBox cboPeriod;
        private System.Windows.Forms.Label lblPeriod;
        private TelreTia.Common.UIControls.InputTextBox txtTicketNoTo;
        private TelreTia.Common.UIControls.InputTextBox txtTicketNoFrom;
        private System.Windows.Forms.Label lblTicketNo;
        private TelreTia.Common.UIControls.InputTextBox txtWeighingNoTo;
        private TelreTia.Common.UIControls.InputTextBox txtWeighingNoFrom;
        private System.Windows.Forms.Label lblWeighingNo;
                

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public OrdersWetFilter()
        {
            Init();
        }

        public OrdersWetFilter(PersistentObject parentObject) : base(parentObject)
        {
            Init();
        }

        /// <summary>
        /// Order matters here: the controls must exist before the size is captured and before
        /// LoadCombo fills cboPeriod, and the captured size is what OriginalSize later reports.
        /// </summary>
        private void Init()
        {           
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_originalSize = this.Size;
            LoadCombo();
        }
        
        /// <summary>
        /// Rebuilds the period list from localized resource strings, which is why UpdateLanguage
        /// calls it too. The list position, not the stored item value, picks the SQL in Filter, so
        /// reordering the items changes what each entry produces. The selection is reset to the
        /// third entry each time.
        /// </summary>
        private void LoadCombo()
        {
            ArrayList alItems = new ArrayList();

            alItems.Add(new ACComboBoxItem(0, TelreTia.Common.Editors.Properties.Resources.Today));
            alItems.Add(new ACComboBoxItem(1, TelreTia.Common.Editors.Properties.Resources.Yesterday));
            alItems.Add(new ACComboBoxItem(2, TelreTia.Common.Editors.Properties.Resources.LastWeek));
            alItems.Add(new ACComboBoxItem(3, TelreTia.Common.Editors.Properties.Resources.ThisMonth));
            alItems.Add(new ACComboBoxItem(4, TelreTia.Common.Editors.Properties.Resources.ThisYear));
            alItems.Add(new ACComboBoxItem(5, TelreTia.Common.Editors.Properties.Resources.LastYear));
            alItems.Add(new ACComboBoxItem(6, TelreTia.Common.Editors.Properties.Resources.All));
            alItems.Add(new ACComboBoxItem(6, TelreTia.Common.Editors.Properties.Resources.None));
            cboPeriod.DataSource = alItems;
            cboPeriod.SelectedIndex = 2; // last week

        }

        /// <summary>
        /// Re-emits the user's text as an invariant-culture integer so it can be spliced into SQL;
        /// for example "1,000" under an English culture becomes "1000". Text that does not parse as
        /// a long yields the literal NULL, so a range can read "Between NULL AND 5".
        /// </summary>
        private static string ToSqlNumber(string text)
        {
            long value;
            if (long.TryParse(text.Trim(), NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
                return value.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        public override string Filter
        {
            get
            {
                StringBuilder sbRetVal = new StringBuilder();

                if (ParentObject != null)
                {
                    bool yesNumber = false; // if YES, skip the date
                    
                    if ((txtWeighingNoFrom.Text.Trim().Length > 0) |
                        (txtWeighingNoTo.Text.Trim().Length > 0))
                    {
                        // With only the lower bound filled this gives " ID  = 12"; with both
                        // bounds filled it gives " ID Between 12 AND 20".
                        sbRetVal.Append(" ID " + (txtWeighingNoTo.Text.Trim().Length > 0 ? "Between " + ToSqlNumber(txtWeighingNoFrom.Text) + " AND " + ToSqlNumber(txtWeighingNoTo.Text) : " = " + ToSqlNumber(txtWeighingNoFrom.Text)));
                        yesNumber = true;
                    }
                    
                    if ((txtTicketNoFrom.Text.Trim().Length > 0) |
                        (txtTicketNoTo.Text.Trim().Length > 0))
                    {
                        // The AND joiner is added only when the weighing-number clause was already
                        // appended.
                        sbRetVal.Append((sbRetVal.Length > 0 ? " AND " : string.Empty) + 
                            " DepRunningNo " + (txtTicketNoTo.Text.Trim().Length > 0 ? "Between " + ToSqlNumber(txtTicketNoFrom.Text) + " AND " + ToSqlNumber(txtTicketNoTo.Text) : " = " + ToSqlNumber(txtTicketNoFrom.Text)));
                        yesNumber = true;
                    }

                    if (!yesNumber)
                    {
                        // Each case compares day, month or year boundaries between S1_DateTime and
                        // the server's current time using SQL Server DATEDIFF. Index 6 has no
                        // case, so it adds no condition and Filter returns null.
                        switch (cboPeriod.SelectedIndex)
                        {
                            case 0:
                                sbRetVal.Append(" (Datediff(d, S1_DateTime, getdate()) = 0)");
                                break;
                            case 1:
                                sbRetVal.Append(" (Datediff(d, S1_DateTime, getdate()) <= 1)");
                                break;
                            case 2:
                                sbRetVal.Append(" (Datediff(d, S1_DateTime, getdate()) <= 7)");
                                break;
                            case 3:
                                sbRetVal.Append(" (Datediff(m, S1_DateTime, getdate()) = 0)");
                                break;
                            case 4:
                                sbRetVal.Append(" (Datediff(yy, S1_DateTime, getdate()) = 0)");
                                break; 
                            case 5:
                                sbRetVal.Append(" (Datediff(yy, S1_DateTime, getdate()) = 1)");
                                break;                             
                            case 7:
                                sbRetVal.Append(" (Datediff(yy, S1_DateTime, getdate()) = 1000)");
                                break;
    
                        }
                    }

                }
                // An empty builder becomes null, which also covers the case where ParentObject is
                // null.
                return sbRetVal.Length == 0 ? null : sbRetVal.ToString();
            }
        }

        public override Size OriginalSize
        {
            get
            {
                return m_originalSize;
            }
        }

        /// <summary>
        /// Clearing the "from" boxes fires their TextChanged handlers, which disable the "to" boxes
        /// again. The period then returns to the same default entry that LoadCombo selects.
        /// </summary>
        public override void ClearFilter()
        {
            base.ClearFilter();
            txtTicketNoFrom.Text = txtTicketNoTo.Text = txtWeighingNoFrom.Text = txtWeighingNoTo.Text = string.Empty;            
            cboPeriod.SelectedIndex = 2;
        }

        /// <summary>
        /// Ties the upper bound to the lower one: emptying "from" also empties and disables "to",
        /// so Filter falls back to the "=" form or drops the clause.
        /// </summary>
        private void txtWeighingNoFrom_TextChanged(object sender, EventArgs e)
        {
            if (txtWeighingNoFrom.Text.Trim().Length == 0) 
            {
                txtWeighingNoTo.Text = string.Empty;
                txtWeighingNoTo.Enabled = false;
                return;
            }
            txtWeighingNoTo.Enabled = true;
        }

        /// <summary>
        /// Same pairing rule as the weighing-number boxes, applied to the ticket range.
        /// </summary>
        private void txtTicketNoFrom_TextChanged(object sender, EventArgs e)
        {
            if (txtTicketNoFrom.Text.Trim().Length == 0) 
            {
                txtTicketNoTo.Text = string.Empty;
                txtTicketNoTo.Enabled = false;
                return;
            }
            txtTicketNoTo.Enabled = true;
        }

        /// <summary>
        /// Reloading the combo also resets the chosen period to its default entry.
        /// </summary>
        public override void UpdateLanguage()
        {
            lblPeriod.Text = TelreTia.Common.Editors.Properties.Resources.Period;
            lblWeighingNo.Text = TelreTia.Common.Editors.Properties.Resources.WeighingNo;
            lblTicketNo.Text = TelreTia.Common.Editors.Properties.Resources.TicketNo;

            LoadCombo();

            base.UpdateLanguage();
        }

        /// <summary>
        /// Wired to cboPeriod.SelectedIndexChanged, so every period change is forwarded to
        /// listeners through the base class.
        /// </summary>
        private void CheckedChanged(object sender, System.EventArgs e)
        {
            OnFilterChanged(this, new EventArgs());
        }
        
        protected override void Dispose(bool disposing)
        {
        	if (disposing && components != null)
        	{
        		components.Dispose();
        	}
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Both "to" boxes start disabled, the inherited chkShowDeleted is hidden, and all four
        /// number boxes use the integer mask with no decimal digits.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.txtTicketNoTo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTicketNoFrom = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTicketNo = new System.Windows.Forms.Label();
            this.txtWeighingNoTo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWeighingNoFrom = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeighingNo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.Visible = false;
            // 
            // cboPeriod
            // 
            this.cboPeriod.DisplayMember = "ItemText";
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(103, 12);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(114, 21);
            this.cboPeriod.TabIndex = 31;
            this.cboPeriod.ValueMember = "ItemValue";
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(10, 15);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(37, 13);
            this.lblPeriod.TabIndex = 38;
            this.lblPeriod.Text = "Period";
            // 
            // txtTicketNoTo
            // 
            this.txtTicketNoTo.BackColor = System.Drawing.SystemColors.Window;
            this.txtTicketNoTo.Enabled = false;
            this.txtTicketNoTo.ErrorIconOnLeft = false;
            this.txtTicketNoTo.Location = new System.Drawing.Point(161, 59);
            this.txtTicketNoTo.MaskColor = System.Drawing.Color.Yellow;
            this.txtTicketNoTo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtTicketNoTo.MaskedDecimalDigits = 0;
            this.txtTicketNoTo.Name = "txtTicketNoTo";
            this.txtTicketNoTo.Required = false;
            this.txtTicketNoTo.Size = new System.Drawing.Size(56, 20);
            this.txtTicketNoTo.TabIndex = 35;
            this.txtTicketNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTicketNoFrom
            // 
            this.txtTicketNoFrom.BackColor = System.Drawing.SystemColors.Window;
            this.txtTicketNoFrom.ErrorIconOnLeft = false;
            this.txtTicketNoFrom.Location = new System.Drawing.Point(103, 59);
            this.txtTicketNoFrom.MaskColor = System.Drawing.Color.Yellow;
            this.txtTicketNoFrom.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtTicketNoFrom.MaskedDecimalDigits = 0;
            this.txtTicketNoFrom.Name = "txtTicketNoFrom";
            this.txtTicketNoFrom.Required = false;
            this.txtTicketNoFrom.Size = new System.Drawing.Size(56, 20);
            this.txtTicketNoFrom.TabIndex = 34;
            this.txtTicketNoFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTicketNoFrom.TextChanged += new System.EventHandler(this.txtTicketNoFrom_TextChanged);
            // 
            // lblTicketNo
            // 
            this.lblTicketNo.AutoSize = true;
            this.lblTicketNo.Location = new System.Drawing.Point(10, 62);
            this.lblTicketNo.Name = "lblTicketNo";
            this.lblTicketNo.Size = new System.Drawing.Size(55, 13);
            this.lblTicketNo.TabIndex = 37;
            this.lblTicketNo.Text = "Ticket no.";
            // 
            // txtWeighingNoTo
            // 
            this.txtWeighingNoTo.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingNoTo.Enabled = false;
            this.txtWeighingNoTo.ErrorIconOnLeft = false;
            this.txtWeighingNoTo.Location = new System.Drawing.Point(161, 36);
            this.txtWeighingNoTo.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingNoTo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtWeighingNoTo.MaskedDecimalDigits = 0;
            this.txtWeighingNoTo.Name = "txtWeighingNoTo";
            this.txtWeighingNoTo.Required = false;
            this.txtWeighingNoTo.Size = new System.Drawing.Size(56, 20);
            this.txtWeighingNoTo.TabIndex = 33;
            this.txtWeighingNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtWeighingNoFrom
            // 
            this.txtWeighingNoFrom.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingNoFrom.ErrorIconOnLeft = false;
            this.txtWeighingNoFrom.Location = new System.Drawing.Point(103, 36);
            this.txtWeighingNoFrom.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingNoFrom.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtWeighingNoFrom.MaskedDecimalDigits = 0;
            this.txtWeighingNoFrom.Name = "txtWeighingNoFrom";
            this.txtWeighingNoFrom.Required = false;
            this.txtWeighingNoFrom.Size = new System.Drawing.Size(56, 20);
            this.txtWeighingNoFrom.TabIndex = 32;
            this.txtWeighingNoFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeighingNoFrom.TextChanged += new System.EventHandler(this.txtWeighingNoFrom_TextChanged);
            // 
            // lblWeighingNo
            // 
            this.lblWeighingNo.AutoSize = true;
            this.lblWeighingNo.Location = new System.Drawing.Point(10, 39);
            this.lblWeighingNo.Name = "lblWeighingNo";
            this.lblWeighingNo.Size = new System.Drawing.Size(70, 13);
            this.lblWeighingNo.TabIndex = 36;
            this.lblWeighingNo.Text = "Weighing no.";
            // 
            // OrdersWetFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboPeriod);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.txtTicketNoTo);
            this.Controls.Add(this.txtTicketNoFrom);
            this.Controls.Add(this.lblTicketNo);
            this.Controls.Add(this.txtWeighingNoTo);
            this.Controls.Add(this.txtWeighingNoFrom);
            this.Controls.Add(this.lblWeighingNo);
            this.Name = "OrdersWetFilter";
            this.Size = new System.Drawing.Size(229, 92);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.lblWeighingNo, 0);
            this.Controls.SetChildIndex(this.txtWeighingNoFrom, 0);
            this.Controls.SetChildIndex(this.txtWeighingNoTo, 0);
            this.Controls.SetChildIndex(this.lblTicketNo, 0);
            this.Controls.SetChildIndex(this.txtTicketNoFrom, 0);
            this.Controls.SetChildIndex(this.txtTicketNoTo, 0);
            this.Controls.SetChildIndex(this.lblPeriod, 0);
            this.Controls.SetChildIndex(this.cboPeriod, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
           #endregion
    }
}
