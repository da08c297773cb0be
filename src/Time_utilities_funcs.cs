/*
 * Converts two 12-hour clock strings to minutes since midnight and returns stop minus start.
 */
using System;

namespace POSRest
{
	class Time_utilities_funcs
	{
		public int compute_nminutes_different(string startTime, string stopTime)
		{


			// Removing the marker and splitting turns "1:30 PM" into "1" and "30 ", hence the
			// later Trim.
			var temp = startTime.Replace("AM", "").Replace("PM", "").Split(':');
			int hours = Convert.ToInt16(temp[0]);
			if (startTime.Contains("PM"))
			{
				// 12 PM is reset so adding 12 keeps it at 12, while 1 PM becomes 13.
				if (hours == 12)
				{
					hours = 0;
				}
				hours += 12;
			}
			else if (hours == 12 && startTime.Contains("AM"))
			{
				hours = 0;
			}
			TimeSpan ob1 = TimeSpan.Parse((hours).ToString() + ":" + temp[1].Trim());
			var ob1_min = ob1.Hours * 60 + ob1.Minutes;

			temp = stopTime.Replace("AM", "").Replace("PM", "").Split(':');
			hours = Convert.ToInt16(temp[0]);
			if (stopTime.Contains("PM"))
			{
				if (hours == 12)
				{
					hours = 0;
				}
				hours += 12;
			}
			else if (hours == 12 && stopTime.Contains("AM"))
			{
				hours = 0;
			}
			TimeSpan ob2 = TimeSpan.Parse((hours).ToString() + ":" + temp[1].Trim());
			var ob2_min = ob2.Hours * 60 + ob2.Minutes;

			// There is no wrap past midnight, so 11:00 PM to 1:00 AM gives 60 - 1380 = -1320.
			return ob2_min - ob1_min;
		}
	}
}
