namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// Whether a scale's weight is steady
	/// </summary>
	public enum Stability
	{
		Motion,
		NoMotion
	}

	/// <summary>
	/// The card brand stored with a client's credit card (0 = none)
	/// </summary>
	public enum TypeOfCreditCard
	{
		Visa = 1,
		MasterCard,
		Discover,
		AmericanEx
	}
}
