/*
 * Editor control that shows a stored card token's id, expiration month and year, and last four
 * digits in read-only labels. Each constructor first builds the designer layout, then looks up
 * token info for the credit card's token through the helper and fills the value labels. Any
 * exception during the lookup or the fill is caught, and the labels stay blank.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.TelreTiaPay.Helpers;
using TelreTia.Common.TelreTiaPay;

namespace TelreTia.Common.Editors
{
	public class ClientContactTokenEditorControl : EditorControl
	{
		private GetTokenInfoResponse getTokenInfoResponse;
		private System.Windows.Forms.Button btnRefreshToken;
		private System.Windows.Forms.Label lblTokenField;
		private System.Windows.Forms.Label lblExYearField;
		private System.Windows.Forms.Label lblExMonthField;
		private System.Windows.Forms.Label lblTokenLastFour;
		private System.Windows.Forms.Label lblTokenValue;
		private System.Windows.Forms.Label lblExMonthValue;
		private System.Windows.Forms.Label lblExYearValue;
		private System.Windows.Forms.Label lblLastFourValue;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Unlike the two-argument constructor, this one does not pass the card to the base editor.
		/// </summary>
		public ClientContactTokenEditorControl(Object creditcard)
		{
			InitializeComponent();

			try
			{
				// If the argument is not a ClientContactCreditCard, the as cast yields null and
				// reading its token throws, which the catch absorbs.
				getTokenInfoResponse = FullsteamTokenHelper.GetTokenInfo((creditcard as ClientContactCreditCard).FullsteamToken);
				LoadBoxes();
			}
			catch (Exception) { }
			
		}

		public ClientContactTokenEditorControl(Object creditcard, object m_ParentObject)
			: base(creditcard)
		{
			InitializeComponent();

			try
			{
				getTokenInfoResponse = FullsteamTokenHelper.GetTokenInfo((creditcard as ClientContactCreditCard).FullsteamToken);
				LoadBoxes();
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Requires getTokenInfoResponse to be set first; if it is null, this throws before any
		/// label is filled.
		/// </summary>
		public void LoadBoxes()
		{
			// The four value labels are filled straight from the response's TokenData.
			lblTokenValue.Text = getTokenInfoResponse.TokenData.TokenGuid.ToString();
			lblExMonthValue.Text = getTokenInfoResponse.TokenData.ExpirationMonth.ToString();
			lblExYearValue.Text = getTokenInfoResponse.TokenData.ExpirationYear.ToString();
			lblLastFourValue.Text = getTokenInfoResponse.TokenData.AccountLast4;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRefreshToken = new System.Windows.Forms.Button();
			this.lblTokenField = new System.Windows.Forms.Label();
			this.lblExYearField = new System.Windows.Forms.Label();
			this.lblExMonthField = new System.Windows.Forms.Label();
			this.lblTokenLastFour = new System.Windows.Forms.Label();
			this.lblTokenValue = new System.Windows.Forms.Label();
			this.lblExMonthValue = new System.Windows.Forms.Label();
			this.lblExYearValue = new System.Windows.Forms.Label();
			this.lblLastFourValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnRefreshToken
			// 
			this.btnRefreshToken.Location = new System.Drawing.Point(140, 166);
			this.btnRefreshToken.Name = "btnRefreshToken";
			this.btnRefreshToken.Size = new System.Drawing.Size(163, 23);
			this.btnRefreshToken.TabIndex = 40;
			this.btnRefreshToken.Text = "Refresh Token";
			this.btnRefreshToken.UseVisualStyleBackColor = true;
			// 
			// lblTokenField
			// 
			this.lblTokenField.AutoSize = true;
			this.lblTokenField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTokenField.Location = new System.Drawing.Point(3, 7);
			this.lblTokenField.Name = "lblTokenField";
			this.lblTokenField.Size = new System.Drawing.Size(41, 15);
			this.lblTokenField.TabIndex = 37;
			this.lblTokenField.Text = "Token";
			// 
			// lblExYearField
			// 
			this.lblExYearField.AutoSize = true;
			this.lblExYearField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExYearField.Location = new System.Drawing.Point(3, 66);
			this.lblExYearField.Name = "lblExYearField";
			this.lblExYearField.Size = new System.Drawing.Size(90, 15);
			this.lblExYearField.TabIndex = 36;
			this.lblExYearField.Text = "Expiration Year";
			// 
			// lblExMonthField
			// 
			this.lblExMonthField.AutoSize = true;
			this.lblExMonthField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExMonthField.Location = new System.Drawing.Point(3, 39);
			this.lblExMonthField.Name = "lblExMonthField";
			this.lblExMonthField.Size = new System.Drawing.Size(100, 15);
			this.lblExMonthField.TabIndex = 34;
			this.lblExMonthField.Text = "Expiration Month";
			// 
			// lblTokenLastFour
			// 
			this.lblTokenLastFour.AutoSize = true;
			this.lblTokenLastFour.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTokenLastFour.Location = new System.Drawing.Point(3, 110);
			this.lblTokenLastFour.Name = "lblTokenLastFour";
			this.lblTokenLastFour.Size = new System.Drawing.Size(100, 15);
			this.lblTokenLastFour.TabIndex = 33;
			this.lblTokenLastFour.Text = "Last Four of Card";
			// 
			// lblTokenValue
			// 
			this.lblTokenValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTokenValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTokenValue.Location = new System.Drawing.Point(120, 7);
			this.lblTokenValue.Name = "lblTokenValue";
			this.lblTokenValue.Size = new System.Drawing.Size(183, 22);
			this.lblTokenValue.TabIndex = 44;
			this.lblTokenValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblExMonthValue
			// 
			this.lblExMonthValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExMonthValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExMonthValue.Location = new System.Drawing.Point(120, 35);
			this.lblExMonthValue.Name = "lblExMonthValue";
			this.lblExMonthValue.Size = new System.Drawing.Size(183, 22);
			this.lblExMonthValue.TabIndex = 45;
			this.lblExMonthValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblExYearValue
			// 
			this.lblExYearValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExYearValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExYearValue.Location = new System.Drawing.Point(120, 62);
			this.lblExYearValue.Name = "lblExYearValue";
			this.lblExYearValue.Size = new System.Drawing.Size(183, 22);
			this.lblExYearValue.TabIndex = 46;
			this.lblExYearValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLastFourValue
			// 
			this.lblLastFourValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLastFourValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLastFourValue.Location = new System.Drawing.Point(120, 105);
			this.lblLastFourValue.Name = "lblLastFourValue";
			this.lblLastFourValue.Size = new System.Drawing.Size(183, 25);
			this.lblLastFourValue.TabIndex = 47;
			this.lblLastFourValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ClientContactTokenEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblLastFourValue);
			this.Controls.Add(this.lblExYearValue);
			this.Controls.Add(this.lblExMonthValue);
			this.Controls.Add(this.lblTokenValue);
			this.Controls.Add(this.btnRefreshToken);
			this.Controls.Add(this.lblTokenField);
			this.Controls.Add(this.lblExYearField);
			this.Controls.Add(this.lblExMonthField);
			this.Controls.Add(this.lblTokenLastFour);
			this.Name = "ClientContactTokenEditorControl";
			this.Size = new System.Drawing.Size(315, 202);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
