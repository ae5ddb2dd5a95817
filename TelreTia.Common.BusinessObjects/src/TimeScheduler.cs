/*
 * Decides whether a scheduled object is valid at a moment, using an optional date range, a daily
 * time window and an optional weekday bitmask. It also checks that a Card's schedule does not
 * overlap the schedule of any non-deleted card with the same RefNo. For that check, each card's
 * schedule is expanded into per-day DateRange intervals and the two sets are compared pair by
 * pair.
 */
using TelreTia.Common.DBEngine;
using System.Collections;

namespace TelreTia.Common.BusinessObjects
{
	public interface ITimeScheduler
	{
		System.DateTime ValidFromDate { get; set; }
		System.DateTime ValidToDate { get; set; }
		int ValidDays { get; set; }
		string ValidFromTime { get; set; }
		string ValidToTime { get; set; }
		/// <summary>Is this object valid?</summary>
		bool IsValidOnDate(System.DateTime onDate);
	}

	/// <summary>
	/// Timescheduler
	/// </summary>
	public class TimeScheduler
	{
		/// <summary>Is this object valid</summary>
		public static bool IsValidOnDate(object obj, System.DateTime onDate)
		{
			try
			{
				// An unsaved object throws here, but the catch below turns that into false, as it
				// does for bad casts and unparsable times.
				if (((PersistentObject)obj).IsNew) 
					throw new System.Exception("Please save object before checking validity!");

				var timeS = (ITimeScheduler)obj;
				// With no start time the object counts as valid on every date and weekday, because
				// the date and day checks below are never reached.
				if (string.IsNullOrEmpty(timeS.ValidFromTime)) 
					return true; // if no time set, just return true as always valid

				var validFromTime = System.Convert.ToDateTime(timeS.ValidFromTime);
				var validToTime = System.Convert.ToDateTime(timeS.ValidToTime);

				// The range applies only when both dates are set. The upper bound is midnight
				// after ValidToDate: with ValidToDate on the 10th, 11th 00:00 still passes.
				if (timeS.ValidFromDate.Date != System.DateTime.MinValue && timeS.ValidToDate.Date != System.DateTime.MinValue &&
				    (onDate < timeS.ValidFromDate.Date || onDate > timeS.ValidToDate.Date.AddHours(24)))
					return false;

				// A window whose start is later than its end crosses midnight. For 22:00–06:00,
				// 23:00 and 05:00 pass but 12:00 fails.
				if (onDate.Date.Add(validFromTime.TimeOfDay) > onDate.Date.Add(validToTime.TimeOfDay))
				{
					if ((((onDate >= onDate.Date.Add(validFromTime.TimeOfDay)) && (onDate <= onDate.Date.AddDays(1)))
					 || ((onDate >= onDate.Date) && (onDate <= onDate.Date.Add(validToTime.TimeOfDay)))) == false)
						return false;
				}
				else if ((onDate < onDate.Date.Add(validFromTime.TimeOfDay)) || (onDate > onDate.Date.Add(validToTime.TimeOfDay)))
					return false;

				// Values up to 127 skip the weekday check. Above that, bit 2^DayOfWeek must be set
				// (Sunday is 0). For example, 129 = 128 + 1 allows only Sunday.
				if (timeS.ValidDays > 127)
				{
					var dayFlag = ((int)onDate.DayOfWeek);
					var valid = (timeS.ValidDays & System.Convert.ToInt32(System.Math.Pow(2, dayFlag)));
					if (valid == 0)
						return false;
				}
				return true;
			}
			catch { return false; }
		}

		/// <summary>
		/// Checks that the card's scheduled intervals don't overlap those of other cards with the same reference number
		/// </summary>
		public static bool IsValidScheduled(object obj)
		{
			if (obj is Card)
			{
				var card = obj as Card;
				var scheduledIntervals = GetScheduledIntervals(card);
				// Excludes this card itself and deleted records.
				var cards = new GenericCollection(@"Cards");
				cards.Criteria = "RecordDeleted = 0 AND RefNo = "
					+ card.RefNo.ToString() + " AND ID <> " + card.ID.ToString();
				cards.ReadCollection();
				foreach (Card otherCard in cards)
				{
					var otherScheduledIntervals = GetScheduledIntervals(otherCard);
					foreach (DateRange interval in scheduledIntervals)
						foreach (DateRange otherInterval in otherScheduledIntervals)
							if (interval.Intersects(otherInterval))
								return false;
				}
			}
			return true;
		}

		private static Queue GetScheduledIntervals(Card card)
		{
			var q = new Queue();
			// With no start date but a weekday mask, the schedule becomes 366 daily intervals
			// starting today, one for each allowed weekday.
			if ((card.ValidFromDate == System.DateTime.MinValue ) && (card.ValidDays > 127))
			{
				var validFromTime = string.IsNullOrEmpty(card.ValidFromTime) ? System.DateTime.MinValue : System.Convert.ToDateTime(card.ValidFromTime);
				// This tests ValidFromTime, not ValidToTime. When it is empty, each interval spans
				// the whole day up to its last tick.
				var validToTime = string.IsNullOrEmpty(card.ValidFromTime) ? System.DateTime.MinValue.AddDays(1).AddTicks(-1) : System.Convert.ToDateTime(card.ValidToTime);
				for (int i = 0; i <= 365; i++)
				{
					var periodFrom = System.DateTime.Now.Date.AddDays(i).Add(validFromTime.TimeOfDay);
					var periodTo = System.DateTime.Now.Date.AddDays(i).Add(validToTime.TimeOfDay);
					var dayFlag = ((int)periodFrom.DayOfWeek);
					var valid = (card.ValidDays & System.Convert.ToInt32(System.Math.Pow(2, dayFlag)));
					if ( valid != 0)
						q.Enqueue(new DateRange(periodFrom, periodTo));
				}
				return q;
			}
			else if (card.ValidFromDate != System.DateTime.MinValue)
			{
				var validFromTime = string.IsNullOrEmpty(card.ValidFromTime) ? System.DateTime.MinValue : System.Convert.ToDateTime(card.ValidFromTime);
				var validToTime = string.IsNullOrEmpty(card.ValidFromTime) ? System.DateTime.MinValue.AddDays(1).AddTicks(-1) : System.Convert.ToDateTime(card.ValidToTime);
				// Expands up to 3651 days from ValidFromDate and stops after ValidToDate. If
				// ValidToDate is unset, the first day already breaks and nothing is added.
				for (int i = 0; i <= 3650; i++)
				{
					var periodFrom = card.ValidFromDate.Date.AddDays(i).Add(validFromTime.TimeOfDay);
					var periodTo = card.ValidFromDate.Date.AddDays(i).Add(validToTime.TimeOfDay);
					if (periodFrom.Date > card.ValidToDate.Date)
						break;
					if (card.ValidDays > 127)
					{
						var dayFlag = ((int)periodFrom.DayOfWeek);
						var valid = (card.ValidDays & System.Convert.ToInt32(System.Math.Pow(2, dayFlag)));
						if (valid != 0)
							q.Enqueue(new DateRange(periodFrom, periodTo));
					}
					else
						q.Enqueue(new DateRange(periodFrom, periodTo));
				}
			}

			// A card with no start date and ValidDays at or below 127 yields an empty queue, so it
			// never conflicts with another card.
			return q;
		}
	}
}
