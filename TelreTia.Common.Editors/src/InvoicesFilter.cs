/*
 * Turns a free-text box and an invoice-type combo into a filter expression for invoice lists. Init
 * fills the combo from the InvoiceTypes enum and leaves it unselected. The Filter getter ORs an
 * optional invoice-number match with a client-name match, then ANDs a type constraint, or returns
 * null when nothing is set. ClearFilter resets both inputs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Filter control for invoices.
	/// </summary>
	public class InvoicesFilter : TelreTia.Common.Editors.DefaultFilter
	{
		private TelreTia.Common.UIControls.InputTextBox txtFilter;
        public ACComboBox cboType;
        private Label lblType;
		private System.ComponentModel.IContainer components = null;

		#region Constructors
		public InvoicesFilter()
			:
			base()
		{
			Init();
		}

		public InvoicesFilter(PersistentObject parentObject)
			:
			base(parentObject)
		{
			Init();
		}

		private void Init()
		{
			InitializeComponent();
			// Taken after InitializeComponent, so OriginalSize reports the designer size of
			// 271x63.
			m_originalSize = this.Size;

            // Setup the invoice type combo
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            foreach (string item in Enum.GetNames(typeof(InvoiceTypes)))
                values.Add(new ACComboBoxItem((int)Enum.Parse(typeof(InvoiceTypes), item), TelreTia.Common.Editors.Properties.Resources.ResourceManager.GetString(item)));
            this.cboType.DataSource = values;
            // With no selection, Filter adds no type constraint until the user picks one.
            this.cboType.SelectedIndex = -1;
		}
		#endregion
		
		#region Properties
		public override string Filter
		{
			get
			{
				StringBuilder filter = new StringBuilder();

				if (ParentObject != null)
				{
					if (this.txtFilter.Text.Trim().Length > 0)
					{
						// Text that is a number or a numeric interval also matches InvoiceNumber.
						if (EDLibrary.IsNumeric(this.txtFilter.Text) | EDLibrary.IsNumericInterval(this.txtFilter.Text))
							filter.Append((filter.Length == 0 ? " " :" AND ") + this.FormatNumericFilter(this.txtFilter.Text.Trim(), "InvoiceNumber"));
                        
                            // The client-name LIKE is always added for non-empty text, bracketed
                            // and OR-ed after an invoice-number condition. Quotes are doubled, and
                            // a leading % is added only when SearchAnyhereInString is set.
                            filter.Append((filter.Length == 0 ? " " : " OR (") + "ClientName LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) +
                                this.txtFilter.Text.Replace("'", "''") + "%'" + (filter.Length > 0 ? ")" : string.Empty));
                        
					}
				}

                // Invoice type constraint
                if (this.cboType.SelectedItem != null)
                {
                    InvoiceTypes itype = (InvoiceTypes)Convert.ToInt32(this.cboType.SelectedValue);
                    // Wraps the text conditions so AND applies to the whole OR group, giving for
                    // example (A OR (B)) AND (Type = 1).
                    if (filter.Length > 0)
                        filter.Insert(0, "(").Append(")");
                    filter.Append((filter.Length == 0 ? " " : " AND (") + "Type = " + ((int)itype).ToString() + (filter.Length > 0 ? ")" : string.Empty));
                }

				return filter.Length == 0 ? null : "(" + filter.ToString() + ")";
			}
		}
		
		public override Size OriginalSize
		{
			get
			{
				return m_originalSize; 
			}
		}

		#endregion

		#region base members overrides
		public override void ClearFilter()
		{
			base.ClearFilter();

			this.txtFilter.Text = "";
            // Clearing the combo too drops the type constraint from Filter.
            this.cboType.SelectedIndex = -1;
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.txtFilter = new TelreTia.Common.UIControls.InputTextBox();
            this.cboType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilter.DisplayMask = null;
            this.txtFilter.ErrorIconOnLeft = false;
            this.txtFilter.Location = new System.Drawing.Point(98, 2);
            this.txtFilter.MaskColor = System.Drawing.Color.Yellow;
            this.txtFilter.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFilter.MaskedDecimalDigits = 0;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Required = false;
            this.txtFilter.Size = new System.Drawing.Size(170, 20);
            this.txtFilter.TabIndex = 21;
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboType.AutoComplete = true;
            this.cboType.BackColor = System.Drawing.SystemColors.Window;
            this.cboType.DisplayMember = "ItemText";
            this.cboType.FormattingEnabled = true;
            this.cboType.GroupMember = "";
            this.cboType.Location = new System.Drawing.Point(119, 28);
            this.cboType.MaskColor = System.Drawing.Color.Yellow;
            this.cboType.MaxDropDownItems = 20;
            this.cboType.Name = "cboType";
            this.cboType.Required = false;
            this.cboType.Size = new System.Drawing.Size(149, 21);
            this.cboType.TabIndex = 23;
            this.cboType.ValueMember = "ItemValue";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(21, 31);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 22;
            this.lblType.Text = "Type";
            // 
            // InvoicesFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.txtFilter);
            this.Name = "InvoicesFilter";
            this.Size = new System.Drawing.Size(271, 63);
            this.Controls.SetChildIndex(this.txtFilter, 0);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.lblType, 0);
            this.Controls.SetChildIndex(this.cboType, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
    }
}
