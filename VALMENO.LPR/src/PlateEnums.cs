namespace VALMENO.LPR
{
	/// <summary>
	/// Recognition accuracy level
	/// </summary>
	public enum AccuracyLevelEnum
	{
		/// <summary>
		/// Passed to the native side as numbers, so the values must stay as numbered.
		/// </summary>
		Automatic = 0,
		Ultra = 1,
		High = 2,
		Medium = 3,
		Low = 4,
		VeryLow = 5
	}

	/// <summary>
	/// Confidence level
	/// </summary>
	public enum ConfidenceLevelEnum
	{
		/// <summary>
		/// LicensePlate casts native integers straight into this enum.
		/// </summary>
		Unknown = 0,
		Excellent = 1,
		Good = 2,
		Moderate = 3,
		Fair = 4,
		Poor = 5
	}
}
