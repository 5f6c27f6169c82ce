/*
 * Formats integer second counts. `Date` divides the count by 86400 and passes the day count to
 * `sdate`, which returns the date as a yyyymmdd number. `Time` renders the seconds within the day
 * as hh:mm:ss. `ToDateTime` adds the seconds to 1980-01-01.
 */
using System;
using System.Windows.Forms;
using Strings;

namespace Core
{
	public class DTConverter
	{
		private const int jan1_1980 = 2444240;
    
		/// <summary>
		/// Day 0 traces to year 1980, month 1, day 1, giving 19800101, because the result packs
		/// year*10000 + month*100 + day.
		/// </summary>
		private static int sdate(int j)
		{
			int j1 = j + jan1_1980;
			int i1, i2, l, n;
			i1 = j1 + 68569;
			i2 = 4*i1/146097;
			i1 = i1 - (146097*i2 + 3)/4;
			l = 4000*(i1 + 1)/1461001;
			i1 = i1 - 1461*l/4 + 31;
			n = 80*i1/2447;
			return (100*(i2 - 49) + l + n/11)*100*100 + (n + 2 - 12*(n/11))*100 + i1 - 2447*n/80;
		}

		private static string Time(int time)
		{
			// For example, 3725 gives "01:02:05"; whole days are dropped by the modulo.
			int time2 = time%86400;
			int hour = time2/3600;
			var h = hour.ToString();
			if (h != null && h.Length < 2) h = "0" + h;
			int time3 = time2%3600;
			int minute = time3/60;
			var m = minute.ToString();
			if (m != null && m.Length < 2) m = "0" + m;
			int second = time3%60;
			var s = second.ToString();
			if (s != null && s.Length < 2) s = "0" + s;
			return h + ":" + m + ":" + s;
		}

		private static string Date(int time)
		{
			return sdate(time/86400).ToString() ?? "";
		}

		public static string TimeFromJulian(int dateTime)
		{
			return Time(dateTime);
		}

		public static string DateFromJulian(int dateTime)
		{
			return Date(dateTime);
		}

		public static string DateTimeFromJulian(int dateTime)
		{
			return Date(dateTime) + " " + Time(dateTime);
		}

    public static DateTime ToDateTime(int dateTime){
      return new DateTime(1980, 01, 01).AddSeconds(dateTime);
    }

        
		public static string TradeTime(int t)
		{
			return Time(t);
		}
	}
}
