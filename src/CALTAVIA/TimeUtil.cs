/*
 * Converts between DateTime and whole-second timestamps counted from 1970-01-01, shifts those
 * timestamps, and turns second counts into display strings, mostly through Locale keys.
 * Conversions map 0 to the default DateTime and back, and report inputs earlier than 1970 through
 * LogMan.Crash before clamping them to 0. FormatTimeSpanByPrecision is the most involved path. It
 * clears components below the requested precision and finds the largest and smallest nonzero
 * components. From that pair it picks a template in a triangular key table and fills a reused
 * argument array from ParamsPatterns.
 */
using System;
using System.Text;

namespace CALTAVIA
{
	public static class TimeUtil
	{
		/// <summary>
		/// Fixed second counts; a month is taken as 30 days (30 × 86400 = 2592000), which
		/// GetShowTimeStr relies on.
		/// </summary>
		public const int TotalSecondsPreMinute = 60;
		public const int TotalSecondsPreHour = 3600;
		public const int TotalSecondsPreDay = 86400;
		public const int TotalSecondsPreWeek = 604800;
		public const int TotalSceondsPreMonth = 2592000;

		/// <summary>
		/// Marked Local, but DateTime subtraction ignores Kind, so timestamps are measured from
		/// midnight 1970-01-01 on whatever clock the input uses, with no time-zone conversion.
		/// </summary>
		private static readonly DateTime CTIME_BEGIN = DateTime.SpecifyKind(new DateTime(1970, 1, 1), DateTimeKind.Local);
		/// <summary>
		/// Ordered from least to most significant; the code indexes this array with a component's
		/// integer value and compares components with &gt;=, so the enum values are taken to match
		/// these positions.
		/// </summary>
		private static readonly TimePeriodComponent[] TimePeriodComponents =
		{
			TimePeriodComponent.Millisecond,
			TimePeriodComponent.Second,
			TimePeriodComponent.Minute,
			TimePeriodComponent.Hour,
			TimePeriodComponent.Day,
		};

		/// <summary>
		/// ParamsPatterns[n] is a shared object array of length n, one per argument count;
		/// FormatTimeSpanByPrecision fills one in place instead of allocating.
		/// </summary>
		private static readonly object[][] ParamsPatterns;
		private static readonly string[] TimePeriodTemplates;

		static TimeUtil()
		{
			int count = Enum.GetValues(typeof(TimePeriodComponent)).GetLength(0);
			ParamsPatterns = new object[count][];
			for (int iLen = 0; iLen < count; ++iLen)
			{
				ParamsPatterns[iLen] = new object[iLen];
			}
			TimePeriodTemplates = InitTimePeriodTemplates();
		}

		/// <summary> 将C#中DateTime时间转换为C时间戳 </summary>
		public static double DateToCTimeDoubleFloatingPoint(DateTime time)
		{
			// A default DateTime (zero ticks) stands for an unset time and maps to 0, matching
			// CTimeToDate(0).
			if(time.Ticks == 0) return 0;

			TimeSpan ts = time.Subtract(CTIME_BEGIN);
			
			// Keeps fractional seconds, whereas DateToCTime truncates them with its long cast.
			double result = ts.TotalSeconds;
			if(result < 0)
			{
				LogMan.Crash("试图转换一个早于1970年1月1日的时间：" + time.ToString("yyyy-MM-dd HH:mm:ss"));
				result = 0;
			}

			return result;
		}

		public static long DateToCTime(DateTime time)
		{
			if(time.Ticks == 0L) return 0L;

			TimeSpan ts = time.Subtract(CTIME_BEGIN);
			
			long result = (long)ts.TotalSeconds;
			if(result < 0)
			{
				LogMan.Crash("试图转换一个早于1970年1月1日的时间：" + time.ToString("yyyy-MM-dd HH:mm:ss"));
				result = 0;
			}

			return result;
		}

		/// <summary> 将C时间戳转换为C#中DateTime时间 </summary>
		public static DateTime CTimeToDate(long time)
		{
			// 0 gives the default DateTime, which DateToCTime turns back into 0.
			if(time == 0L) return new DateTime();

			// A negative stamp is logged and clamped; because the zero check has already run, it
			// yields 1970-01-01 itself rather than the default DateTime.
			if(time < 0L)
			{
				LogMan.Crash("请找张三： time < 0");
				time = 0;
			}
			return CTIME_BEGIN + new TimeSpan(time * TimeSpan.TicksPerSecond);
		}

		public static long ParseFormattedTimeSpan(string text)
		{
			long result = 0;
			TimeSpan ts;
			// Accepts TimeSpan's standard text forms: "01:30:00" gives 5400. Text that fails to
			// parse gives 0, and fractional seconds are truncated.
			if(TimeSpan.TryParse(text, out ts))
			{
				result = (long)(ts.TotalSeconds);
			}

			return result;
		}
		
		/// <summary> 加减C时间戳的天数 </summary>
		public static long AddDaysToTimePoint(long t, double days)
		{
			return AddTimeSpanToTimePoint(t, TimeSpan.FromDays(days));
		}

		/// <summary> 加减C时间戳的小时数</summary>
		public static long AddHoursToTimePoint(long t, double hours)
		{
			return AddTimeSpanToTimePoint(t, TimeSpan.FromHours(hours));
		}

		/// <summary> 加减C时间戳的分钟数</summary>
		public static long AddMinutesToTimePoint(long t, double minutes)
		{
			return AddTimeSpanToTimePoint(t, TimeSpan.FromMinutes(minutes));
		}

		/// <summary> 加减C时间戳的TimeSpan </summary>
		static long AddTimeSpanToTimePoint(long t, TimeSpan ts)
		{
			// Round-trips through DateTime so the span is added with DateTime arithmetic. A t of 0
			// becomes the default year-1 DateTime, so adding a short span gives a pre-1970 time,
			// which DateToCTime logs and returns as 0.
			DateTime beforeTime = CTimeToDate(t);
			return DateToCTime(beforeTime + ts);
		}

		public static int SecondsToHours(int seconds)
		{
			return seconds / TotalSecondsPreHour;
		}

		public static long TimePeriod(int hours, int minutes, int seconds)
		{
			// TimeSpan normalises out-of-range parts, so TimePeriod(0, 90, 0) returns 5400.
			return (long)(new TimeSpan(hours, minutes, seconds).TotalSeconds);
		}

		public static long TimePeriod(int days, int hours, int minutes, int seconds)
		{
			return (long)(new TimeSpan(days, hours, minutes, seconds).TotalSeconds);
		}

		public static int DaysInTimeSpan(long t)
		{
			// These four return one component of the span, not a total: 90061 seconds (1 day 1
			// hour 1 minute 1 second) gives 1 from each.
			return TimeSpan.FromSeconds(t).Days;
		}

		public static int HoursInTimeSpan(long t)
		{
			return TimeSpan.FromSeconds(t).Hours;
		}

		public static int MinutesInTimeSpan(long t)
		{
			return TimeSpan.FromSeconds(t).Minutes;
		}

		public static int SecondsInTimeSpan(long t)
		{
			return TimeSpan.FromSeconds(t).Seconds;
		}

		public static string GetDayOfWeekStr(DayOfWeek dayOfWeek)
		{
			switch(dayOfWeek)
			{
			case DayOfWeek.Monday:
				return Locale.L("ui.common.text.day.monday");
			case DayOfWeek.Tuesday:
				return Locale.L("ui.common.text.day.tuesday");
			case DayOfWeek.Wednesday:
				return Locale.L("ui.common.text.day.wednesday");
			case DayOfWeek.Thursday:
				return Locale.L("ui.common.text.day.thursday");
			case DayOfWeek.Friday:
				return Locale.L("ui.common.text.day.friday");
			case DayOfWeek.Saturday:
				return Locale.L("ui.common.text.day.saturday");
			case DayOfWeek.Sunday:
				return Locale.L("ui.common.text.day.sunday");
			default:
				return "";
			}
		}

		/// <summary> 获取星期几 对应服务器星期枚举 周一1 ...周日7 </summary>
		static public int GetDayOfWeek(DayOfWeek day)
		{
			// Maps Sunday-first numbering (Sunday 0 to Saturday 6) onto Monday 1 to Sunday 7:
			// Sunday gives (0 + 6) % 7 + 1 = 7, and Monday gives (1 + 6) % 7 + 1 = 1.
			return ((int)day + 6) % 7 + 1;
		}

		public static string TimeSpanToString(long t)
		{
			return TimeSpan.FromSeconds(t).ToString();
		}

		/// <summary> 获取时间跨度简表文本，精确到小时或分钟和秒。若小于一小时，精确到分钟和秒 </summary>
		public static string FormatTimeSpanBrief(TimeSpan span)
		{
			if(span >= TimeSpan.FromHours(1))
			{
				// Hours round up when minutes remain: 2 h 30 min shows 3, while 2 h 0 min 59 s
				// shows 2 because seconds are not considered.
				return Locale.L("ui.common.countdown.hours", (int)span.TotalHours + (span.Minutes > 0 ? 1 : 0));
			}
			else
			{
				return Locale.L("ui.common.countdown.time", span.Minutes, span.Seconds);
			}
		}

        public static string FormatTimeSpanBrief(long spanInSecs)
        {
            // Floors to the largest unit that fits, with a minimum of 1: 30 seconds shows 1
            // minute, 5400 shows 1 hour, and 172800 shows 2 days.
            if (spanInSecs < TimeUtil.TotalSecondsPreHour)
            {
                return Locale.L("ui.common.timespan.less.one.hour", (int)FFMathf.Max(1, spanInSecs / TimeUtil.TotalSecondsPreMinute));
            }
            else if (spanInSecs < TimeUtil.TotalSecondsPreDay)
            {
                return Locale.L("ui.common.timespan.less.one.day", (int)FFMathf.Max(1, spanInSecs / TimeUtil.TotalSecondsPreHour));
            }
            else
            {
                return Locale.L("ui.common.timespan.more.one.day", (int)FFMathf.Max(1, spanInSecs / TimeUtil.TotalSecondsPreDay));
            }
        }
		
		public static string FormatTimeSpanDetailByMS(long t)
		{
			TimeSpan ts = TimeSpan.FromSeconds(t);
			if(ts.Ticks > 0)
			{
				// Minutes are total minutes, not wrapped at the hour, and are not zero-padded:
				// 3725 gives "62:05" and 45 gives "0:45". Zero or negative input gives "00:00".
				return string.Format("{0}:{1}", (int)ts.TotalMinutes, ts.Seconds.ToString("00"));
			}
			else
			{
				return "00:00";
			}
		}

		public static string FormatTimeSpanDetailByHMS(long t)
		{
			TimeSpan ts = TimeSpan.FromSeconds(t);
			return FormatTimeSpanDetailByHMS(ts);
		}

        public static string FormatTimeSpanDetailByHMS(TimeSpan ts)
        {
            if (ts.Ticks > 0)
            {
                // Hours are total hours, so days fold in: 90061 gives "25:01:01".
                return string.Format("{0}:{1}:{2}", (int)ts.TotalHours, ts.Minutes.ToString("00"), ts.Seconds.ToString("00"));
            }
            else
            {
                return "00:00:00";
            }
        }

		/// <summary> 时分 </summary>
		public static string FormatTimeSpanDetailByHM(TimeSpan span)
		{
			if(span.Ticks > 0)
			{
				return string.Format("{0}:{1}", (int)span.TotalHours, span.Minutes.ToString("00"));
			}
			else
			{
				return "00:00";
			}
		}

        /// <summary>
        /// Picks the largest nonzero unit and passes it with the next unit down: 90061 seconds uses
        /// the day template with 1 and 1. Under a minute, only seconds are passed. The
        /// StringBuilder is borrowed from ObjectPool and returned once the string is taken.
        /// </summary>
        public static string FormatTimeSpanDetailSecondSignificant(long t)
        {
            TimeSpan ts = TimeSpan.FromSeconds(t);
            var builder = ObjectPool<StringBuilder>.Alloc();
            builder.Length = 0;

            if (ts.Days != 0)
            {
                builder.AppendFormat(Locale.L("ui.common.countdown.day"), ts.Days, ts.Hours);
            }
            else if (ts.Hours != 0)
            {
                builder.AppendFormat(Locale.L("ui.common.countdown.hour"), ts.Hours, ts.Minutes);
            }
            else if (ts.Minutes != 0)
            {
                builder.AppendFormat(Locale.L("ui.common.countdown.minute"), ts.Minutes, ts.Seconds);
            }
            else
            {
                builder.AppendFormat(Locale.L("ui.common.countdown.second"), ts.Seconds);
            }
            string ret = builder.ToString();
            ObjectPool<StringBuilder>.Dealloc(builder);
            return ret;
        }

		public static string FormatTimeSpanByPrecision(long t, TimePeriodComponent precision)
		{
			TimeSpan ts = TimeSpan.FromSeconds(t);

			int count = TimePeriodComponents.Length;
			for(int iComp = 0; iComp < count; ++iComp)
			{
				TimePeriodComponent comp = TimePeriodComponents[iComp];
				// Clears every component smaller than precision by relying on the array's
				// ascending order; with precision Minute, milliseconds and seconds are removed.
				if(comp >= precision) break;

				ClearTimePeriodComponent(ref ts, comp);
			}

			TimePeriodComponent mostSignificantComponent = FindMostSignificantValidComponent(ts);
			TimePeriodComponent leastSignificantComponent = FindLeastSignificantValidComponent(ts);

			string template;
			object[] pattern;
			// This happens only when every remaining component is zero: the most-significant
			// search then falls back to Millisecond and the least-significant search to Day. The
			// precision-to-precision template is used with a single 0.
			if(leastSignificantComponent > mostSignificantComponent)
			{
				template = FindTimePeriodTemplate((int)precision, (int)precision);
				pattern = ParamsPatterns[1];
				pattern[0] = 0;
			}
			else
			{
				int from = (int)mostSignificantComponent;
				int to = (int)leastSignificantComponent;
				template = FindTimePeriodTemplate(from, to);

				// Worked case: t = 3725 with precision Minute leaves 1 h 2 min. That gives from =
				// Hour (3) and to = Minute (2), so the template index is 2 + 3·4/2 = 8 ("h_to_m").
				// The length is 2 and the arguments become [1, 2], largest unit first.
				int length = (from - to + 1);
				pattern = ParamsPatterns[length];
				int iGap = 0;
				for(int i = from; i >= to; --i, ++iGap)
				{
					pattern[iGap] = ReadTimePeriodComponent(ts, TimePeriodComponents[i]);
				}
			}

			StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
			builder.Length = 0;
			// The arguments sit in a shared ParamsPatterns array, so the string is produced here
			// before another call can overwrite them.
			builder.AppendFormat(Locale.L(template), pattern);
			string text = builder.ToString();
			ObjectPool<StringBuilder>.Dealloc(builder);
			return text;
		}

		/// <summary> 秒换时分秒 </summary>
		public static string ConvertSecondToHMS(long seconds)
		{
			// Hours are not wrapped at 24 and each field is padded to two digits: 3725 gives
			// "01:02:05", and 125 gives "02:05" with hours omitted.
			int hours = (int)(seconds / TimeUtil.TotalSecondsPreHour);
			int minutes = (int)((seconds - hours * TimeUtil.TotalSecondsPreHour) / TimeUtil.TotalSecondsPreMinute);
			int sconds = (int)(seconds % TimeUtil.TotalSecondsPreMinute);

			if(hours > 0)
			{
				return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, sconds);
			}
			else
                return string.Format("{0:D2}:{1:D2}", minutes, sconds);
		}

		/// <summary>  列表用时间格式 例：[02:30]</summary>
		public static string LitsFormatTimePeriod(long t)
		{
			TimeSpan ts = TimeSpan.FromSeconds(t);
			// Only the Hours and Minutes components are shown, so whole days drop out: 90000
			// seconds (1 day 1 hour) gives "[01:00]".
			return string.Format("[{0:D2}:{1:D2}]", ts.Hours, ts.Minutes);
		}

		public static string GetShowTimeStr(long offset)
		{
			string timeFormattedString;
			int timeValue;
			// Each branch floors the offset to the largest unit it reaches: 200000 seconds (over
			// two days, under a week) shows 2 days. Under 60 seconds the text carries no number.
			if(offset >= TimeUtil.TotalSceondsPreMonth) //> 1月
			{
				timeValue = (int)(offset / TimeUtil.TotalSceondsPreMonth);
				timeFormattedString = Locale.L("ui_trial_arena_fight_history_time_month", timeValue);
				return timeFormattedString;
			}
			else if(offset >= TimeUtil.TotalSecondsPreWeek)
			{
				timeValue = (int)(offset / TimeUtil.TotalSecondsPreWeek);
				timeFormattedString = Locale.L("ui_trial_arena_fight_history_time_week", timeValue);
				return timeFormattedString;
			}
			else if(offset >= TimeUtil.TotalSecondsPreDay)
			{
				timeValue = (int)(offset / TimeUtil.TotalSecondsPreDay);
				timeFormattedString = Locale.L("ui_trial_arena_fight_history_time_day", timeValue);
				return timeFormattedString;
			}
			else if(offset >= TimeUtil.TotalSecondsPreHour)
			{
				timeValue = (int)(offset / TimeUtil.TotalSecondsPreHour);
				timeFormattedString = Locale.L("ui_trial_arena_fight_history_time_hour", timeValue);
				return timeFormattedString;
			}
			else if(offset >= TimeUtil.TotalSecondsPreMinute)
			{
				timeValue = (int)(offset / TimeUtil.TotalSecondsPreMinute);
				timeFormattedString = Locale.L("ui_trial_arena_fight_history_time_minute", timeValue);
				return timeFormattedString;
			}
			else
			{
				timeFormattedString = Locale.L("ui_trial_arena_fight_history_time_second");
				return timeFormattedString;
			}
		}

		static TimePeriodComponent FindMostSignificantValidComponent(TimeSpan ts)
		{
			// from is clamped to Day and to to Millisecond, so this scans Day, Hour, Minute and
			// Second and falls back to Millisecond.
			return FindFirstNonZeroComponent(ts, int.MaxValue, 0);
		}

		static TimePeriodComponent FindLeastSignificantValidComponent(TimeSpan ts)
		{
			return FindFirstNonZeroComponent(ts, 0, int.MaxValue);
		}

		/// <summary>
		/// <para>从指定的TimePeriodComponent数组中，找到第一个非0的元素</para>
		/// <para>如果数组中所有元素都为0，则返回TimePeriodComponents的最后一个元素</para>
		/// </summary>
		static TimePeriodComponent FindFirstNonZeroComponent(TimeSpan ts, int from, int to)
		{
			// Indexes are clamped into the array first, so int.MaxValue stands for the last
			// element. The loop stops before to, which is returned without being read, so the
			// fallback is to whether it is zero or not.
			int length = TimePeriodComponents.Length;
			if(from < 0)
				from = 0;
			
			if(from >= length)
				from = length - 1;

			if(to < 0)
				to = 0;
			
			if(to >= length)
				to = length - 1;

			if(from == to)
			{
				return TimePeriodComponents[to];
			}

			int step = (to > from ? 1 : -1);
			TimePeriodComponent comp;
			int value;
			for(int i = from; i != to; i += step)
			{
				comp = TimePeriodComponents[i];
				value = ReadTimePeriodComponent(ts, comp);
				if(value != 0)
				{
					return comp;
				}
			}
			
			return TimePeriodComponents[to];
		}

		/// <summary>
		/// Days is unbounded, while each other component stays within its unit (0-23, 0-59, 0-999).
		/// </summary>
		static int ReadTimePeriodComponent(TimeSpan ts, TimePeriodComponent component)
		{
			switch(component)
			{
			case TimePeriodComponent.Day:
				return ts.Days;
			case TimePeriodComponent.Hour:
				return ts.Hours;
			case TimePeriodComponent.Minute:
				return ts.Minutes;
			case TimePeriodComponent.Second:
				return ts.Seconds;
			case TimePeriodComponent.Millisecond:
				return ts.Milliseconds;
			default:
				return 0;
			}
		}

		/// <summary>
		/// Subtracts only that component's amount: clearing Second on 1 min 5 s leaves 1 min.
		/// </summary>
		static void ClearTimePeriodComponent(ref TimeSpan ts, TimePeriodComponent component)
		{
			switch(component)
			{
			case TimePeriodComponent.Day:
				ts = ts.Subtract(TimeSpan.FromDays(ts.Days));
				break;
			case TimePeriodComponent.Hour:
				ts = ts.Subtract(TimeSpan.FromHours(ts.Hours));
				break;
			case TimePeriodComponent.Minute:
				ts = ts.Subtract(TimeSpan.FromMinutes(ts.Minutes));
				break;
			case TimePeriodComponent.Second:
				ts = ts.Subtract(TimeSpan.FromSeconds(ts.Seconds));
				break;
			case TimePeriodComponent.Millisecond:
				ts = ts.Subtract(TimeSpan.FromMilliseconds(ts.Milliseconds));
				break;
			}
		}

		static string FindTimePeriodTemplate(int high, int low)
		{
			// Templates form a triangle in which row high holds entries for low = 0 to high, so
			// the index is low + high(high + 1)/2. Day to Second gives 1 + 4·5/2 = 11, "d_to_s".
			// An index outside the table gives an empty key.
			int index = (low + ((high * (high + 1)) >> 1));
			if(index < 0 || index >= TimePeriodTemplates.Length)
			{
				return string.Empty;
			}
			return TimePeriodTemplates[index];
		}

		static string[] InitTimePeriodTemplates()
		{
			return new string[]
			{
				"ui.common.time_period.ms_to_ms", // 0
				"ui.common.time_period.s_to_ms", // 1
				"ui.common.time_period.s_to_s", // 2
				"ui.common.time_period.m_to_ms",
				"ui.common.time_period.m_to_s",
				"ui.common.time_period.m_to_m",
				"ui.common.time_period.h_to_ms",
				"ui.common.time_period.h_to_s",
				"ui.common.time_period.h_to_m",
				"ui.common.time_period.h_to_h",
				"ui.common.time_period.d_to_ms",
				"ui.common.time_period.d_to_s",
				"ui.common.time_period.d_to_m",
				"ui.common.time_period.d_to_h",
				"ui.common.time_period.d_to_d",
			};
		}
	}
}
