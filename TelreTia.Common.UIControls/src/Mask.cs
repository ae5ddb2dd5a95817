namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// What an InputTextBox accepts. Several names stand for the same rule (the designers use them all).
	/// </summary>
	public enum Mask
	{
		None, NONE, NoMask, No, Disabled, Default, Normal, Text, TextAll, Simple, TextDigitNum, US, Ci25,
		UpperCase, AlphabeticOnly,
		Integer, INTEGER, IntegerNumber, MaskedInt, Number, Numeric,
		Digit, DigitOnly, PositiveInteger, IntegerPositive, NonNegativeInteger, UnsingedInteger, WholeNumeric, POSITIVE,
		Decimal, DecimalNumeric, MaskedFloat, Currency, AmountWithSeparator, E2I2,
		Signed, Double
	}

	/// <summary>
	/// Special behaviour of an InputTextBox
	/// </summary>
	public enum Special
	{
		None,
		Text
	}
}
