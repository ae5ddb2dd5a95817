/*
 * Edits one Payment on a single tab, copying values between the Payment and the controls through
 * ObjectToControl and ControlToObject. Both constructors cast the passed object to Payment, run
 * LoadLayout and only then set IsLoaded, so handlers that check IsLoaded do not write back during
 * setup. When EDLibrary.UseInvoicesForBalance is on, CalculateAmounts derives the client's amount
 * due from unpaid invoices, and the invoice picker dialog supplies m_PaymentDetails and
 * m_Invoices. SaveObject then writes the payment, the client, the invoices and the details stamped
 * with the payment ID; otherwise it defers to the base save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
	public partial class PaymentEditorControl : EditorControl
	{
		#region Private Fileds
		private Payment m_Payment;
		private Client m_Client;
		/// <summary>
		/// Details linking this payment to invoices: read from the database for an existing
		/// payment, or replaced by the picker's list for a new one.
		/// </summary>
		List<PaymentDetails> m_PaymentDetails = new List<PaymentDetails>();
		/// <summary>
		/// Filled with one invoice per detail row in LoadLayout, so the same invoice can appear
		/// more than once.
		/// </summary>
		List<Invoices> m_Invoices = new List<Invoices>();
		/// <summary>
		/// Set by CalculateAmounts to unpaid invoice total minus the detail amounts paid against
		/// them; read when recalculating Total Due and Remaining.
		/// </summary>
		decimal currentBalance;
		decimal paymentdetailsAmount;
		#endregion
		#region Constructor
		public PaymentEditorControl(object payment)
			: base(payment)
		{
			InitializeComponent();
			m_Payment = (Payment)payment;
			m_Client = m_Payment.Client;
			LoadLayout();
			this.IsLoaded = true;
		}
		/// <summary>
		/// Used when a client is already known: preselects it, shows its balance and assigns it to
		/// the payment before the layout loads.
		/// </summary>
		public PaymentEditorControl(object payment, object client) : base(payment)
		{
			InitializeComponent();
			m_Payment = (Payment)payment;
			m_Client = (Client)client;
			clientQuickSelectorControl.SelectedObject = m_Client;
			txtClientBalance.Text = m_Client.Balance.ToString();
			m_Payment.Client = m_Client;
			txtAmount.Focus();
			LoadLayout();
			this.IsLoaded = true;
		}
		#endregion

		#region Private Methods
		private void LoadLayout()
		{
			// In invoice mode only an existing payment (ID not 0) reloads its details; a new one
			// waits for a client to be chosen.
			if (EDLibrary.UseInvoicesForBalance)
			{
				if (m_Payment.ID != 0)
				{
					// Column 0 of each row is read as the detail ID and column 7 as the invoice ID
					// in the next loop.
					DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT * FROM PaymentDetails WHERE PaymentID = " + m_Payment.ID);
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						PaymentDetails paymentDetails = new PaymentDetails();
						paymentDetails.Read((int)ds.Tables[0].Rows[i][0]);
						m_PaymentDetails.Add(paymentDetails);
					}
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						Invoices inv = new Invoices();
						inv.Read((int)ds.Tables[0].Rows[i][7]);
						m_Invoices.Add(inv);
					}
					List<Invoices> tempInvoicesList = new List<Invoices>();

					// Keeps the first invoice for each ID, so invoice IDs 12, 12, 15 are shown as
					// "12, 15".
					m_Invoices.ForEach(inv =>
					{
						if (!tempInvoicesList.Any(i => i.ID == inv.ID))
						{
							tempInvoicesList.Add(inv);
						}
					});

					for (int i = 0; i < tempInvoicesList.Count; i++)
					{
						txtInvoiceNums.Text += tempInvoicesList[i].ID.ToString();
						if (i != tempInvoicesList.Count - 1)
							txtInvoiceNums.Text += ", ";
					}

					txtRemaining.Text = m_Payment.Balance.ToString("F");
					txtClientBalance.Text = m_Payment.ValueFromClientBalance.ToString("F");
				}
			}
			else
			{
				// Without invoice mode the amount is typed directly and the invoice field is no
				// longer required.
				txtInvoiceNums.Enabled = false;
				txtInvoiceNums.Required = false;
				txtAmount.Enabled = true;
				txtAmount.ReadOnly = false;
			}
		}
		#endregion
		#region EditorControl Members
		/// <summary>
		/// Fills the layout control from the data object
		/// </summary>
		public override void ObjectToControl()
		{
			txtRefNo.Text = m_Payment.ID.ToString();
			clientQuickSelectorControl.SelectedObject = m_Payment.Client;
			// DateTime.MinValue marks a payment with no date yet, which is shown as the current
			// time.
			if (m_Payment.PaymentDateTime != DateTime.MinValue)
				dtDateFrom.Value = m_Payment.PaymentDateTime;
			else
				dtDateFrom.Value = DateTime.Now;
			// Selects the combo entry by its text; a type outside these three leaves the selection
			// unchanged.
			switch (m_Payment.Type)
			{
				case PaymentTypes.Card:
					cmbType.SelectedIndex = cmbType.FindString("Card");
					break;
				case PaymentTypes.Cash:
					cmbType.SelectedIndex = cmbType.FindString("Cash");
					break;
				case PaymentTypes.Check:
					cmbType.SelectedIndex = cmbType.FindString("Check");
					break;
			}
			txtAmount.Text = m_Payment.Value.ToString();
			txtRemarks.Text = m_Payment.Remarks;
		}
		/// <summary>
		/// Fills the data object from the user interface control
		/// </summary>
		public override void ControlToObject()
		{
			m_Payment.Client = (Client)clientQuickSelectorControl.SelectedObject;
			m_Payment.PaymentDateTime = dtDateFrom.Value;
			// Maps by position, so it relies on the designer's item order Cash, Card, Check; index
			// -1 leaves Type unchanged.
			switch (cmbType.SelectedIndex)
			{
				case 0:
					m_Payment.Type = PaymentTypes.Cash;
					break;
				case 1:
					m_Payment.Type = PaymentTypes.Card;
					break;
				case 2:
					m_Payment.Type = PaymentTypes.Check;
					break;
			}
			// Empty boxes are skipped; any other text goes through Convert.ToDecimal, which throws
			// on non-numeric input.
			if (txtRemaining.Text != string.Empty)
				m_Payment.Balance = Convert.ToDecimal(txtRemaining.Text);
			if (txtAmount.Text != string.Empty)
				m_Payment.Value = Convert.ToDecimal(txtAmount.Text);
		}
		/// <summary>
		/// Catches all value change events in the UI controls and re-fills the object
		/// </summary>
		private void ObjectChanged(object sender, EventArgs e)
		{
			// Change events fired while the constructor fills the controls are ignored.
			if (IsLoaded) 
			{ 
				ControlToObject(); 
			}
		}
		public override void UpdateLanguage()
		{
			
		}

		/// <summary>
		/// Save the current object to the database server
		/// </summary>
		public override bool SaveObject()
		{
		
			if (!EDLibrary.DuplicatedRefNo(Editors.ProductTypes, m_Payment, txtRefNo.Text))
			{
				// The invoice-based save runs only for new payments; existing ones go through the
				// base save.
				if (EDLibrary.UseInvoicesForBalance && m_Payment.ID == 0)
				{
					// A zero payment is rejected before anything is written.
					if (m_Payment.Value == 0.0m) {
						MessageBox.Show("Cannot make an empty payment!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					m_Payment.Write();
					// The ID is read after Write and stamped onto each detail below.
					int paymentID = m_Payment.ID;
					m_Client.Write();
					// Invoices and details are written only when the picker produced at least one
					// detail.
					if (m_PaymentDetails.Count > 0)
					{
						foreach (Invoices inv in m_Invoices)
						{
							inv.Write();
						}
						foreach (PaymentDetails pds in m_PaymentDetails)
						{
							pds.PaymentID = paymentID;
							pds.Write();
						}

					}
					return true;
				}
				else
					return base.SaveObject();
			}
			else
			{
				MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
				
		}
		#endregion

		#region Form Events

		private void txtAmount_TextChanged(object sender, EventArgs e)
		{


			// In invoice mode Total Due becomes currentBalance minus the client's balance;
			// otherwise it is the client's balance minus the typed amount, e.g. 100 minus 30 gives
			// 70. Both branches need Total Due already filled.
			if (txtAmount.Text != string.Empty && txtBalance.Text != string.Empty && IsLoaded && EDLibrary.UseInvoicesForBalance)
			{
				if (m_Client != null)
					txtBalance.Text = (currentBalance - m_Client.Balance).ToString("F");
				ControlToObject();
			}
			else
				if (txtAmount.Text != string.Empty && txtBalance.Text != string.Empty && IsLoaded)
				{
					// This local starts at zero and is separate from the field of the same name.
					decimal currentBalance = new decimal();
					if (m_Client != null)
						currentBalance = m_Client.Balance;
					txtBalance.Text = (currentBalance - Convert.ToDecimal(txtAmount.Text)).ToString();
					ControlToObject();
				}
		}

		private void clientQuickSelectorControl_SelectedObjectChanged_1(object sender, EventArgs e)
		{
			if (clientQuickSelectorControl.SelectedObject != null)
			{
				m_Client = (Client)clientQuickSelectorControl.SelectedObject;
				txtClientBalance.Text = m_Client.Balance.ToString("F");
				// A new invoice-mode payment recomputes Total Due from invoices; otherwise it
				// shows the client's balance, and clearing the client shows 0.
				if (EDLibrary.UseInvoicesForBalance && m_Payment.ID == 0)
					CalculateAmounts();
				else
					txtBalance.Text = m_Client.Balance.ToString("F");
			} else
				txtBalance.Text = "0";

			// Runs without the IsLoaded guard, so the payment is updated even during construction.
			ControlToObject();
		}

		private void txtInvoiceNums_DoubleClick(object sender, EventArgs e)
		{
			// The picker needs a saved client.
			if (m_Client == null || m_Client.ID == 0) return;
			TelreTia.Common.Editors.Controls.Editors.PaymentDetailInvoicePicker frm = new Common.Editors.Controls.Editors.PaymentDetailInvoicePicker(m_Payment);
			// When invoices are already chosen, the current lists are passed so the picker can
			// edit them.
			if (m_Invoices != null && m_Invoices.Any())
				frm = new TelreTia.Common.Editors.Controls.Editors.PaymentDetailInvoicePicker(m_Payment, m_PaymentDetails, m_Invoices);
			frm.ShowDialog();
			txtInvoiceNums.Text = "";
			for (int i = 0; i < m_Invoices.Count; i++)
			{
				txtInvoiceNums.Text += m_Invoices[i].ID.ToString();
				if (i != m_Invoices.Count - 1)
					txtInvoiceNums.Text += ", ";
			}

			// Only a new payment takes the picker's results: Remaining is currentBalance minus
			// Value minus ValueFromClientBalance (250 - 200 - 20 = 30), then the lists, invoice
			// text and amount are replaced.
			if (m_Payment.ID == 0)
			{
				txtRemaining.Text = (currentBalance - m_Payment.Value - m_Payment.ValueFromClientBalance).ToString();
				txtInvoiceNums.Text = "";
				m_PaymentDetails = frm.finalPaymentdetailsList;
				m_Invoices = frm.finalInvoicesList;
				for (int i = 0; i < m_Invoices.Count; i++)
				{
					txtInvoiceNums.Text += m_Invoices[i].ID.ToString();
					if (i != m_Invoices.Count - 1)
						txtInvoiceNums.Text += ", ";
				}
				txtAmount.Text = (frm.m_Payment.Value + frm.m_Payment.ValueFromClientBalance).ToString();
				m_Payment.Client = frm.m_Client;
				// Rewrites every field from m_Payment, including txtAmount from m_Payment.Value.
				ObjectToControl();
			}
		}

		private void CalculateAmounts()
		{
			//calculate the client's balance (sum invoices minus the payments he actually has)
			decimal invoicesBalance = new decimal();
			paymentdetailsAmount = new decimal();
			List<Invoices> invoicesList = new List<Invoices>();
			// Each unpaid, undeleted invoice of the client is summed after rounding to two places
			// away from zero.
			DataSet unpaidInvoiceIds = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Invoices WHERE RecordDeleted = 0 AND ClientID = " + m_Client.ID + " AND Status = 'Unpaid'");
			for (int i = 0; i < unpaidInvoiceIds.Tables[0].Rows.Count; i++)
			{
				Invoices inv = new Invoices();
				inv.Read((int)unpaidInvoiceIds.Tables[0].Rows[i][0]);
				invoicesBalance += Math.Round(inv.InvoiceAmount, 2, MidpointRounding.AwayFromZero);
				invoicesList.Add(inv);
			}
			// Builds "(id1,id2)"; with no invoices it stays "(", which the check below uses to
			// skip the detail query.
			string unpaidInvoicesList = "(";
			foreach (Invoices inv in invoicesList)
			{
				unpaidInvoicesList += inv.ID;
				if (invoicesList.IndexOf(inv) == invoicesList.Count - 1)
					unpaidInvoicesList += ")";
				else
					unpaidInvoicesList += ",";
			}


			if (unpaidInvoicesList != "(")
			{
				DataSet paymentDetailIds = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM PaymentDetails WHERE InvoiceID IN " + unpaidInvoicesList);
				for (int i = 0; i < paymentDetailIds.Tables[0].Rows.Count; i++)
				{
					PaymentDetails pds = new PaymentDetails();
					pds.Read((int)paymentDetailIds.Tables[0].Rows[i][0]);
					// Details belonging to deleted payments are not counted.
					if(!pds.Payment.IsDeleted)
					{
						paymentdetailsAmount += Math.Round(pds.Amount, 2, MidpointRounding.AwayFromZero);
					}
				}
			}
			// For invoices 100.005 (rounded to 100.01) and 50 with 40 already paid, this gives
			// 110.01.
			currentBalance = invoicesBalance - paymentdetailsAmount;
			txtBalance.Text = currentBalance.ToString("F");
		}

		#endregion

	}
}
