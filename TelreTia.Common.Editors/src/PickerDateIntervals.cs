/*
 * Preset date ranges stored as short values, from 0 for Today to 4 for ThisYear.
 */
namespace TelreTia.Common.Editors
{
	public enum PickerDateIntervals : short
	{
		Today = 0,
		Yesterday,
		ThisWeek,
		ThisMonth,
		ThisYear
	}
}
