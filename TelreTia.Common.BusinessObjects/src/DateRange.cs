namespace TelreTia.Common.BusinessObjects
{
	/// <summary>
	/// A period from Start up to End, used to compare the scheduled intervals of cards.
	/// </summary>
	public class DateRange
	{
		public DateRange(System.DateTime start, System.DateTime end)
		{
			Start = start;
			End = end;
		}

		public System.DateTime Start { get; private set; }

		public System.DateTime End { get; private set; }

		/// <summary>
		/// True when the two periods share time; a period that ends when the other starts does not
		/// intersect it.
		/// </summary>
		public bool Intersects(DateRange other)
		{
			return Start < other.End && other.Start < End;
		}
	}
}
