/*
 * Exposes the static members of CALTAVIA.TimeUtil to Lua under the library name "FF.TimeUtil".
 * Register builds a table of Lua-callable methods and a table of constant fields, then hands both
 * to LuaScriptMgr.RegisterLib. Every other method is a callback that reads its arguments from the
 * Lua stack of L, converts them to .NET types, calls the matching TimeUtil member, pushes the
 * result back and returns how many values it pushed. An overloaded C# method gets one entry that
 * picks an overload by argument count or type, plus separate entries, suffixed with parameter
 * types, that each call one overload directly. The only state kept is the cached classType.
 */
using System;
using LuaInterface;

public class FF_TimeUtilWrap
{
	/// <summary>
	/// Must run against a Lua state before any script calls FF.TimeUtil. The strings in reg are the
	/// names scripts call, so changing one breaks existing scripts even if the C# method keeps its
	/// name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Both "TimePeriod" and "TimePeriod__Int32_Int32_Int32" are listed. The plain name chooses
		// an overload at run time, while the suffixed names skip that choice and expect one exact
		// signature.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("DateToCTimeDoubleFloatingPoint", DateToCTimeDoubleFloatingPoint),
			new LuaMethod("DateToCTime", DateToCTime),
			new LuaMethod("CTimeToDate", CTimeToDate),
			new LuaMethod("ParseFormattedTimeSpan", ParseFormattedTimeSpan),
			new LuaMethod("AddDaysToTimePoint", AddDaysToTimePoint),
			new LuaMethod("AddHoursToTimePoint", AddHoursToTimePoint),
			new LuaMethod("AddMinutesToTimePoint", AddMinutesToTimePoint),
			new LuaMethod("SecondsToHours", SecondsToHours),
			new LuaMethod("TimePeriod", TimePeriod),
			new LuaMethod("DaysInTimeSpan", DaysInTimeSpan),
			new LuaMethod("HoursInTimeSpan", HoursInTimeSpan),
			new LuaMethod("MinutesInTimeSpan", MinutesInTimeSpan),
			new LuaMethod("SecondsInTimeSpan", SecondsInTimeSpan),
			new LuaMethod("GetDayOfWeekStr", GetDayOfWeekStr),
			new LuaMethod("GetDayOfWeek", GetDayOfWeek),
			new LuaMethod("TimeSpanToString", TimeSpanToString),
			new LuaMethod("FormatTimeSpanBrief", FormatTimeSpanBrief),
			new LuaMethod("FormatTimeSpanDetailByMS", FormatTimeSpanDetailByMS),
			new LuaMethod("FormatTimeSpanDetailByHMS", FormatTimeSpanDetailByHMS),
			new LuaMethod("FormatTimeSpanDetailByHM", FormatTimeSpanDetailByHM),
			new LuaMethod("FormatTimeSpanDetailSecondSignificant", FormatTimeSpanDetailSecondSignificant),
			new LuaMethod("FormatTimeSpanByPrecision", FormatTimeSpanByPrecision),
			new LuaMethod("ConvertSecondToHMS", ConvertSecondToHMS),
			new LuaMethod("LitsFormatTimePeriod", LitsFormatTimePeriod),
            new LuaMethod("GetShowTimeStr", GetShowTimeStr),
			new LuaMethod("TimePeriod__Int32_Int32_Int32", TimePeriod__Int32_Int32_Int32),
			new LuaMethod("TimePeriod__Int32_Int32_Int32_Int32", TimePeriod__Int32_Int32_Int32_Int32),
			new LuaMethod("FormatTimeSpanBrief__TimeSpan", FormatTimeSpanBrief__TimeSpan),
			new LuaMethod("FormatTimeSpanBrief__Int64", FormatTimeSpanBrief__Int64),
			new LuaMethod("FormatTimeSpanDetailByHMS__Int64", FormatTimeSpanDetailByHMS__Int64),
			new LuaMethod("FormatTimeSpanDetailByHMS__TimeSpan", FormatTimeSpanDetailByHMS__TimeSpan),
			new LuaMethod("New", _CreateFF_TimeUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field gets a getter and a null setter, so the binding offers scripts a way to read
		// these TimeUtil values but none to assign them. Names must match the script side exactly,
		// spelling included.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TotalSecondsPreMinute", get_TotalSecondsPreMinute, null),
			new LuaField("TotalSecondsPreHour", get_TotalSecondsPreHour, null),
			new LuaField("TotalSecondsPreDay", get_TotalSecondsPreDay, null),
			new LuaField("TotalSecondsPreWeek", get_TotalSecondsPreWeek, null),
			new LuaField("TotalSceondsPreMonth", get_TotalSceondsPreMonth, null),
		};

		// The last argument, the base type, is null here, whereas the TempList binding passes
		// typeof(object).
		LuaScriptMgr.RegisterLib(L, "FF.TimeUtil", typeof(CALTAVIA.TimeUtil), reg, fields, null);
	}

	/// <summary>
	/// Registered as "New", so calling New from Lua raises a Lua error with this message instead of
	/// creating an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TimeUtil(IntPtr L)
	{
		// luaL_error raises the error inside Lua, so the caller gets an error, not a nil result.
		LuaDLL.luaL_error(L, "FF.TimeUtil class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Lets scripts obtain the System.Type of TimeUtil, pushed from the cached classType field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.TimeUtil);

	/// <summary>
	/// Each field getter pushes one TimeUtil value and returns 1, the count of values Lua receives.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSecondsPreMinute(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.TimeUtil.TotalSecondsPreMinute);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSecondsPreHour(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.TimeUtil.TotalSecondsPreHour);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSecondsPreDay(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.TimeUtil.TotalSecondsPreDay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSecondsPreWeek(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.TimeUtil.TotalSecondsPreWeek);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSceondsPreMonth(IntPtr L)
	{
		LuaScriptMgr.Push(L, CALTAVIA.TimeUtil.TotalSceondsPreMonth);
		return 1;
	}

	/// <summary>
	/// Expects exactly one argument, fetched with GetNetObject as a DateTime object and unboxed by
	/// the cast. The double result goes back as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DateToCTimeDoubleFloatingPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DateTime arg0 = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
		double o = CALTAVIA.TimeUtil.DateToCTimeDoubleFloatingPoint(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DateToCTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DateTime arg0 = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
		long o = CALTAVIA.TimeUtil.DateToCTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The argument is read as a long, and the resulting DateTime is pushed with PushValue rather
	/// than the Push used for numbers and strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CTimeToDate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		DateTime o = CALTAVIA.TimeUtil.CTimeToDate(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseFormattedTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		long o = CALTAVIA.TimeUtil.ParseFormattedTimeSpan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Argument 1 is read as a long and argument 2 as a double, so a fractional count such as 1.5
	/// days reaches TimeUtil intact. The hour and minute wrappers below follow the same pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDaysToTimePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 2);
		long o = CALTAVIA.TimeUtil.AddDaysToTimePoint(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddHoursToTimePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 2);
		long o = CALTAVIA.TimeUtil.AddHoursToTimePoint(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMinutesToTimePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		double arg1 = (double)LuaScriptMgr.GetNumber(L, 2);
		long o = CALTAVIA.TimeUtil.AddMinutesToTimePoint(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SecondsToHours(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Casting the Lua double to int truncates toward zero: 7199.9 arrives as 7199 and -3.7 as
		// -3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int o = CALTAVIA.TimeUtil.SecondsToHours(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct entry for the three-int overload, with each Lua number truncated to int as in
	/// SecondsToHours.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimePeriod__Int32_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		long o = CALTAVIA.TimeUtil.TimePeriod(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimePeriod(IntPtr L)
	{
		// The argument count picks the overload: 3 calls TimePeriod(int, int, int), 4 calls the
		// four-int overload, and any other count, zero included, ends in a Lua error. No
		// CheckTypes call is made on this path; each argument is read with GetNumber and
		// truncated.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			long o = CALTAVIA.TimeUtil.TimePeriod(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			long o = CALTAVIA.TimeUtil.TimePeriod(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TimeUtil.TimePeriod");
			return 0;
		}
	}

	/// <summary>
	/// Direct entry for the four-int overload, bypassing the count-based choice in TimePeriod.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimePeriod__Int32_Int32_Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		long o = CALTAVIA.TimeUtil.TimePeriod(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The four *InTimeSpan wrappers share this shape: one argument read as a long, one int result
	/// pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DaysInTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int o = CALTAVIA.TimeUtil.DaysInTimeSpan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HoursInTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int o = CALTAVIA.TimeUtil.HoursInTimeSpan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MinutesInTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int o = CALTAVIA.TimeUtil.MinutesInTimeSpan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SecondsInTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		int o = CALTAVIA.TimeUtil.SecondsInTimeSpan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDayOfWeekStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated and cast straight to DayOfWeek, whose .NET values run from 0
		// for Sunday to 6 for Saturday. Scripts pass the number, not a day name.
		DayOfWeek arg0 = (DayOfWeek)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.TimeUtil.GetDayOfWeekStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDayOfWeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same conversion as GetDayOfWeekStr; what the returned int stands for is decided by
		// TimeUtil.GetDayOfWeek.
		DayOfWeek arg0 = (DayOfWeek)LuaScriptMgr.GetNumber(L, 1);
		int o = CALTAVIA.TimeUtil.GetDayOfWeek(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TimeSpanToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.TimeSpanToString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Direct entry for the TimeSpan overload; argument 1 must be a .NET TimeSpan object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanBrief__TimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		string o = CALTAVIA.TimeUtil.FormatTimeSpanBrief(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanBrief(IntPtr L)
	{
		// The long overload is tried before the TimeSpan one, so any argument that CheckTypes
		// accepts as long always takes the first branch. Only an argument rejected as long but
		// accepted as TimeSpan reaches the second.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(long)))
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			string o = CALTAVIA.TimeUtil.FormatTimeSpanBrief(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TimeSpan)))
		{
			// CheckTypes has already matched TimeSpan, so the raw object from GetLuaObject is cast
			// directly, without going through GetNetObject.
			TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetLuaObject(L, 1);
			string o = CALTAVIA.TimeUtil.FormatTimeSpanBrief(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TimeUtil.FormatTimeSpanBrief");
			return 0;
		}
	}

	/// <summary>
	/// Direct entry for the long overload of FormatTimeSpanBrief.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanBrief__Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.FormatTimeSpanBrief(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanDetailByMS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailByMS(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanDetailByHMS__Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailByHMS(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanDetailByHMS(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Unlike FormatTimeSpanBrief, this one tests TimeSpan before long. If CheckTypes accepted
		// one argument as both, the TimeSpan overload would win.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TimeSpan)))
		{
			TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetLuaObject(L, 1);
			string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailByHMS(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(long)))
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailByHMS(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TimeUtil.FormatTimeSpanDetailByHMS");
			return 0;
		}
	}

	/// <summary>
	/// Direct entry for the TimeSpan overload, the counterpart of FormatTimeSpanDetailByHMS__Int64.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int FormatTimeSpanDetailByHMS__TimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailByHMS(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Only a TimeSpan overload is bound under this name, so Lua has no long variant of it, unlike
	/// ByHMS.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanDetailByHM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailByHM(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanDetailSecondSignificant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.FormatTimeSpanDetailSecondSignificant(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanByPrecision(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		// The second argument is the numeric value of TimePeriodComponent, truncated and cast.
		// Scripts must pass the number, because no name lookup happens here.
		CALTAVIA.TimePeriodComponent arg1 = (CALTAVIA.TimePeriodComponent)LuaScriptMgr.GetNumber(L, 2);
		string o = CALTAVIA.TimeUtil.FormatTimeSpanByPrecision(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// ConvertSecondToHMS, LitsFormatTimePeriod and GetShowTimeStr each read one argument as a long
	/// and push back TimeUtil's string unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertSecondToHMS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.ConvertSecondToHMS(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LitsFormatTimePeriod(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.TimeUtil.LitsFormatTimePeriod(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetShowTimeStr(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        long arg0 = LuaScriptMgr.GetLong(L, 1);
        // The string from TimeUtil is returned to Lua as is; any formatting comes from TimeUtil,
        // not this wrapper.
        string o = CALTAVIA.TimeUtil.GetShowTimeStr(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
