using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// A TextBox that accepts only what its mask allows, marks a required field left empty and shows an error icon
	/// </summary>
	public class InputTextBox : TextBox
	{
		private static readonly Color RequiredColor = Color.MistyRose;

		private Mask m_Masked = Mask.None;
		private int m_MaskedDecimalDigits;
		private Color m_MaskColor = Color.Yellow;
		private Color m_NormalBackColor = SystemColors.Window;
		private string m_CustomError;
		private readonly ErrorProvider m_ErrorProvider = new ErrorProvider();
		private readonly Label m_Info = new Label();

		public InputTextBox()
		{
			m_ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			m_Info.AutoSize = true;
			m_Info.Visible = false;
			m_Info.Font = new Font(Font, FontStyle.Bold);

			KeyPress += new KeyPressEventHandler(OnKeyPress);
			Enter += new EventHandler(OnEnter);
			Leave += new EventHandler(OnLeave);
		}

		#region Properties
		[DefaultValue(Mask.None)]
		public Mask Masked
		{
			get { return m_Masked; }
			set { m_Masked = value; }
		}

		/// <summary>
		/// Gets/sets how many decimals a decimal mask accepts
		/// </summary>
		public DecimalDigits MaskedDecimalDigits
		{
			get { return m_MaskedDecimalDigits; }
			set { m_MaskedDecimalDigits = value; }
		}

		/// <summary>
		/// The count MaskedDecimalDigits holds, as its callers write it: the designers set it as uint, short or
		/// byte, the code as int, and it is read as int.
		/// </summary>
		public struct DecimalDigits
		{
			private int m_Value;

			public static implicit operator DecimalDigits(long value) { return new DecimalDigits { m_Value = (int)value }; }
			public static implicit operator int(DecimalDigits digits) { return digits.m_Value; }

			public override string ToString() { return m_Value.ToString(); }
		}

		/// <summary>
		/// Gets/sets the format the value is shown in when the box is left (numeric masks), or null
		/// </summary>
		public string DisplayMask { get; set; }

		/// <summary>
		/// Gets/sets the colour of the box while it has the focus
		/// </summary>
		public Color MaskColor
		{
			get { return m_MaskColor; }
			set { m_MaskColor = value; }
		}

		/// <summary>
		/// Gets/sets the text colour. The native box draws it without its alpha, so a colour stored with none (a product
		/// type saved with no colour chosen) is drawn opaque here too, where Mono drew no text at all
		/// </summary>
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value.A == 0 && !value.IsEmpty ? Color.FromArgb(255, value) : value; }
		}

		/// <summary>
		/// Gets/sets the text. A number set with more decimals than a decimal mask takes, all of them zeros past the
		/// mask's (a decimal(38, 8) column reads as "15.00000000"), shows with the mask's decimals
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				int beyondMask = value != null && IsDecimalMask(m_Masked) ? DecimalsOf(value) - m_MaskedDecimalDigits : 0;
				if (beyondMask > 0 && value.Substring(value.Length - beyondMask).Trim('0').Length == 0)
					value = value.Substring(0, value.Length - beyondMask).TrimEnd(DecimalSeparator.ToCharArray());
				base.Text = value;
			}
		}

		/// <summary>
		/// Gets/sets whether the box must be filled
		/// </summary>
		public bool Required { get; set; }

		/// <summary>
		/// Gets/sets whether the error icon stands left of the box
		/// </summary>
		public bool ErrorIconOnLeft
		{
			get { return m_ErrorProvider.GetIconAlignment(this) == ErrorIconAlignment.MiddleLeft; }
			set { m_ErrorProvider.SetIconAlignment(this, value ? ErrorIconAlignment.MiddleLeft : ErrorIconAlignment.MiddleRight); }
		}

		/// <summary>
		/// Gets/sets whether the focus moves on to the next control once the box is full (MaxLength reached)
		/// </summary>
		public bool AutoFocus { get; set; }

		public Special SpecialType { get; set; }

		/// <summary>
		/// Gets whether the text fits the mask and a required box is filled
		/// </summary>
		[Browsable(false)]
		public bool HasValidInput
		{
			get
			{
				string text = Text.Trim();
				if (text.Length == 0)
					return !Required;
				if (IsDecimalMask(m_Masked))
				{
					decimal value;
					if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
						return false;
					if (value < 0 && !AllowsSign(m_Masked))
						return false;
					return DecimalsOf(text) <= m_MaskedDecimalDigits;
				}
				if (IsIntegerMask(m_Masked))
				{
					long value;
					return long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out value)
						&& (value >= 0 || AllowsSign(m_Masked));
				}
				if (m_Masked == Mask.AlphabeticOnly)
				{
					foreach (char c in text)
						if (!char.IsLetter(c) && c != ' ')
							return false;
				}
				return true;
			}
		}
		#endregion

		#region Information and errors
		/// <summary>
		/// Shows a short mark over the right end of the box (the mark stands beside the box in its parent, as the box
		/// holds no child controls that would hide it from the editors' input checks)
		/// </summary>
		public void SetInfo(string info, Color color)
		{
			m_Info.Text = info;
			m_Info.ForeColor = color;
			m_Info.BackColor = BackColor;
			if (Parent != null && m_Info.Parent != Parent)
				Parent.Controls.Add(m_Info);
			m_Info.Location = new Point(Right - m_Info.PreferredWidth - 3, Top + 3);
			m_Info.BringToFront();
			m_Info.Visible = true;
		}

		public void ClearInfo()
		{
			m_Info.Text = string.Empty;
			m_Info.Visible = false;
		}

		/// <summary>
		/// Shows the error icon with the given message
		/// </summary>
		public void SetErrorWithCustomMessage(string message)
		{
			m_CustomError = message;
			m_ErrorProvider.SetError(this, message);
		}

		public void ClearErrorCustomMessage()
		{
			m_CustomError = null;
			m_ErrorProvider.SetError(this, string.Empty);
		}

		/// <summary>
		/// Gets the colour the box shows when it doesn't have the focus
		/// </summary>
		protected Color GetBackColor()
		{
			return Required && !HasValidInput ? RequiredColor : m_NormalBackColor;
		}
		#endregion

		#region Input handling
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			m_NormalBackColor = BackColor;
			if (Required)
				BackColor = GetBackColor();
		}

		protected virtual void OnEnter(object sender, EventArgs e)
		{
			BackColor = m_MaskColor;
		}

		protected virtual void OnLeave(object sender, EventArgs e)
		{
			decimal value;
			if (!string.IsNullOrEmpty(DisplayMask) && (IsDecimalMask(m_Masked) || IsIntegerMask(m_Masked))
				&& decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
				Text = value.ToString(DisplayMask, CultureInfo.CurrentCulture);

			BackColor = GetBackColor();
			if (m_CustomError == null)
				m_ErrorProvider.SetError(this, HasValidInput ? string.Empty : " ");
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (AutoFocus && MaxLength > 0 && Text.Length >= MaxLength && Focused)
				Parent?.SelectNextControl(this, true, true, true, true);
		}

		/// <summary>
		/// Lets through only the keys the mask accepts
		/// </summary>
		protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar) || ReadOnly)
				return;
			e.Handled = !Accepts(e.KeyChar);
			if (!e.Handled && m_Masked == Mask.UpperCase)
				e.KeyChar = char.ToUpper(e.KeyChar);
		}

		private bool Accepts(char c)
		{
			if (m_Masked == Mask.AlphabeticOnly)
				return char.IsLetter(c) || c == ' ';
			if (!IsDecimalMask(m_Masked) && !IsIntegerMask(m_Masked))
				return true;

			// the text as it stands once the key replaces the selection
			string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, c.ToString());
			if (char.IsDigit(c))
				return !IsDecimalMask(m_Masked) || DecimalsOf(text) <= m_MaskedDecimalDigits;
			if (c == '-')
				return AllowsSign(m_Masked) && text.IndexOf('-') == 0 && text.LastIndexOf('-') == 0;
			if (DecimalSeparator.IndexOf(c) >= 0 || c == '.' || c == ',')
				return IsDecimalMask(m_Masked) && m_MaskedDecimalDigits > 0 && c.ToString() == DecimalSeparator
					&& text.IndexOf(DecimalSeparator, StringComparison.Ordinal) == text.LastIndexOf(DecimalSeparator, StringComparison.Ordinal);
			return false;
		}

		private static int DecimalsOf(string text)
		{
			int separator = text.IndexOf(DecimalSeparator, StringComparison.Ordinal);
			return separator < 0 ? 0 : text.Length - separator - DecimalSeparator.Length;
		}

		private static string DecimalSeparator
		{
			get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
		}

		private static bool IsDecimalMask(Mask mask)
		{
			switch (mask)
			{
				case Mask.Decimal: case Mask.DecimalNumeric: case Mask.MaskedFloat: case Mask.Currency:
				case Mask.AmountWithSeparator: case Mask.E2I2: case Mask.Signed: case Mask.Double:
					return true;
			}
			return false;
		}

		private static bool IsIntegerMask(Mask mask)
		{
			return mask >= Mask.Integer && mask <= Mask.POSITIVE;
		}

		private static bool AllowsSign(Mask mask)
		{
			return mask == Mask.Signed || mask == Mask.Double || (mask >= Mask.Integer && mask <= Mask.Numeric);
		}
		#endregion
	}
}
