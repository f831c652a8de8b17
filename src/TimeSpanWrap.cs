/*
 * Exposes System.TimeSpan to Lua scripts as a library of C# callbacks: constructors, static
 * factories, parsing, comparison, arithmetic metamethods, and read-only constant and property
 * fields. Each callback follows the Lua C API convention: it reads its arguments from the Lua
 * stack, converts them to .NET values through LuaScriptMgr, calls the matching TimeSpan member,
 * pushes the results and returns how many it pushed. Instance callbacks treat stack slot 1 as the
 * TimeSpan receiver, so Lua calls them with method syntax or pass the value first. Register must
 * run against a Lua state before any of these functions can be reached from script.
 */
using System;
using LuaInterface;

public class TimeSpanWrap
{
	public static void Register(IntPtr L)
	{
		// Method names map to the callbacks below. "New" is the constructor entry, and the
		// double-underscore names are Lua metamethods, so `a + b`, `a - b`, `a == b`, `-a` and
		// tostring(a) on wrapped values route here.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Add", Add),
			new LuaMethod("Compare", Compare),
			new LuaMethod("CompareTo", CompareTo),
			new LuaMethod("Equals", Equals),
			new LuaMethod("Duration", Duration),
			new LuaMethod("FromDays", FromDays),
			new LuaMethod("FromHours", FromHours),
			new LuaMethod("FromMinutes", FromMinutes),
			new LuaMethod("FromSeconds", FromSeconds),
			new LuaMethod("FromMilliseconds", FromMilliseconds),
			new LuaMethod("FromTicks", FromTicks),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("Negate", Negate),
			new LuaMethod("Parse", Parse),
			new LuaMethod("TryParse", TryParse),
			new LuaMethod("Subtract", Subtract),
			new LuaMethod("ToString", ToString),
			new LuaMethod("CompareTo__Object", CompareTo__Object),
			new LuaMethod("CompareTo__TimeSpan", CompareTo__TimeSpan),
			new LuaMethod("New", _CreateTimeSpan),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__add", Lua_Add),
			new LuaMethod("__sub", Lua_Sub),
			new LuaMethod("__eq", Lua_Eq),
			new LuaMethod("__unm", Lua_Neg),
		};

		// Every field passes a null setter, so all of them are read-only from Lua. The first eight
		// read static TimeSpan constants; the rest read properties of the instance in stack slot
		// 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TicksPerDay", get_TicksPerDay, null),
			new LuaField("TicksPerHour", get_TicksPerHour, null),
			new LuaField("TicksPerMillisecond", get_TicksPerMillisecond, null),
			new LuaField("TicksPerMinute", get_TicksPerMinute, null),
			new LuaField("TicksPerSecond", get_TicksPerSecond, null),
			new LuaField("MaxValue", get_MaxValue, null),
			new LuaField("MinValue", get_MinValue, null),
			new LuaField("Zero", get_Zero, null),
			new LuaField("Days", get_Days, null),
			new LuaField("Hours", get_Hours, null),
			new LuaField("Milliseconds", get_Milliseconds, null),
			new LuaField("Minutes", get_Minutes, null),
			new LuaField("Seconds", get_Seconds, null),
			new LuaField("Ticks", get_Ticks, null),
			new LuaField("TotalDays", get_TotalDays, null),
			new LuaField("TotalHours", get_TotalHours, null),
			new LuaField("TotalMilliseconds", get_TotalMilliseconds, null),
			new LuaField("TotalMinutes", get_TotalMinutes, null),
			new LuaField("TotalSeconds", get_TotalSeconds, null),
		};

		// Publishes both tables under the global path "System.TimeSpan" and binds them to the
		// TimeSpan type.
		LuaScriptMgr.RegisterLib(L, "System.TimeSpan", typeof(TimeSpan), regs, fields, null);
	}

	/// <summary>
	/// Chooses a constructor overload by argument count alone: 0, 1, 3, 4 or 5 arguments are
	/// accepted, and 2 or more than 5 raise a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTimeSpan(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack, so the count is the overload
		// selector.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// A single argument is a tick count of 100-nanosecond units, so New(10000000) is one
			// second.
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			TimeSpan obj = new TimeSpan (arg0);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// Three arguments are hours, minutes and seconds. The double-to-int casts truncate
			// toward zero, so New(1, 30, 2.9) is 1:30:02. Out-of-range totals throw
			// ArgumentOutOfRangeException from the TimeSpan constructor.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			TimeSpan obj = new TimeSpan (arg0, arg1, arg2);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			// Four arguments are days, hours, minutes and seconds. Components may exceed their
			// usual range, so New(0, 25, 0, 0) is 1.01:00:00.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			TimeSpan obj = new TimeSpan (arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 5)
		{
			// Five arguments add milliseconds after seconds.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			TimeSpan obj = new TimeSpan (arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
        else if (count == 0)
        {
            // With no arguments the result equals TimeSpan.Zero.
            LuaScriptMgr.PushValue(L, new TimeSpan());
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error and does not return normally, so the return after it
            // only satisfies the C# compiler.
            LuaDLL.luaL_error(L, "invalid arguments to method: TimeSpan.New");
        }
		
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object held in classType, letting scripts get at typeof(TimeSpan).
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TicksPerDay(IntPtr L)
	{
		// One tick is 100 ns, so this pushes 864,000,000,000 ticks per day.
		LuaScriptMgr.Push(L, TimeSpan.TicksPerDay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TicksPerHour(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerHour);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TicksPerMillisecond(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerMillisecond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TicksPerMinute(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerMinute);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TicksPerSecond(IntPtr L)
	{
		LuaScriptMgr.Push(L, TimeSpan.TicksPerSecond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxValue(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeSpan.MaxValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MinValue(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeSpan.MinValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Zero(IntPtr L)
	{
		LuaScriptMgr.PushValue(L, TimeSpan.Zero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Days(IntPtr L)
	{
		// Reads the receiver from slot 1. A nil receiver is reported through NilTargetError before
		// the unboxing cast is reached.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "Days");
		TimeSpan obj = (TimeSpan)o;
		// Days is the whole-day component only. For 1.12:00:00 it is 1, and TotalDays is 1.5.
		LuaScriptMgr.Push(L, obj.Days);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Hours(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "Hours");
		TimeSpan obj = (TimeSpan)o;
		// Hours is the 0–23 component after whole days are removed. For 1.5 hours it is 1, and
		// Minutes is 30.
		LuaScriptMgr.Push(L, obj.Hours);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Milliseconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "Milliseconds");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.Milliseconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Minutes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "Minutes");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.Minutes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Seconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "Seconds");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.Seconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ticks(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "Ticks");
		TimeSpan obj = (TimeSpan)o;
		// Ticks is the full signed length in 100 ns units, a long. Large values can lose precision
		// once they become Lua numbers, if those are doubles.
		LuaScriptMgr.Push(L, obj.Ticks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalDays(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "TotalDays");
		TimeSpan obj = (TimeSpan)o;
		// The Total* getters return the whole span as a fractional double in the named unit. For
		// 90 minutes, TotalHours is 1.5 and TotalMinutes is 90.
		LuaScriptMgr.Push(L, obj.TotalDays);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalHours(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "TotalHours");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.TotalHours);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalMilliseconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "TotalMilliseconds");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.TotalMilliseconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalMinutes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "TotalMinutes");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.TotalMinutes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSeconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) LuaScriptMgr.NilTargetError(L, "TotalSeconds");
		TimeSpan obj = (TimeSpan)o;
		LuaScriptMgr.Push(L, obj.TotalSeconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Backs the __tostring metamethod. It tolerates a missing object and prints a fixed label
		// instead of raising an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// TimeSpan.ToString gives the constant "c" format, for example "1.02:03:04.5000000".
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: System.TimeSpan");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		// Exactly two arguments: the receiver and the span to add. The sum throws
		// OverflowException if it exceeds MaxValue.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		TimeSpan o = obj.Add(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Compare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(System.TimeSpan));
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(System.TimeSpan));
		// Static comparison with no receiver. It returns -1, 0 or 1 for shorter, equal or longer.
		// Compare(1 hour, 90 minutes) is -1.
		int o = System.TimeSpan.Compare(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTo__Object(IntPtr L)
	{
		// The argument is taken untyped. TimeSpan.CompareTo(object) treats null as smaller
		// (returns 1) and throws ArgumentException for a non-TimeSpan.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The TimeSpan-typed test comes first, so a TimeSpan argument reaches the strongly typed
		// overload before the general object branch is tried.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.TimeSpan), typeof(System.TimeSpan)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
			TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetLuaObject(L, 2);
			int o = obj.CompareTo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.TimeSpan), typeof(object)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			int o = obj.CompareTo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: TimeSpan.CompareTo");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareTo__TimeSpan(IntPtr L)
	{
		// Calls the typed overload directly and skips the runtime type dispatch done by CompareTo.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(System.TimeSpan));
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same dispatch order as CompareTo. Here the receiver is read with GetVarObject rather
		// than GetNetObjectSelf.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.TimeSpan), typeof(System.TimeSpan)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetVarObject(L, 1);
			TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.TimeSpan), typeof(object)))
		{
			TimeSpan obj = (TimeSpan)LuaScriptMgr.GetVarObject(L, 1);
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			// Equals(object) returns false, rather than throwing, when the argument is not a
			// TimeSpan of equal length.
			bool o = obj.Equals(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: TimeSpan.Equals");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Duration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// Duration returns the absolute value: -00:05:00 becomes 00:05:00. It throws
		// OverflowException for MinValue, which has no positive counterpart.
		TimeSpan o = obj.Duration();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromDays(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The From* factories take a double, so fractions work: FromHours(1.5) is 01:30:00. Values
		// beyond the TimeSpan range throw OverflowException.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromDays(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromHours(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromHours(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromMinutes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromMinutes(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromSeconds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromSeconds(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromMilliseconds(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 1);
		TimeSpan o = TimeSpan.FromMilliseconds(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FromTicks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Reads the argument as a long tick count, so no fractional part is carried.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		TimeSpan o = TimeSpan.FromTicks(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Negate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// Negation of MinValue throws OverflowException, because its positive value does not fit.
		TimeSpan o = obj.Negate();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parse(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// TimeSpan.Parse throws FormatException or OverflowException on bad input, and either
		// surfaces as a .NET exception inside this callback.
		TimeSpan o = TimeSpan.Parse(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryParse(IntPtr L)
	{
		// Two arguments are required, but only the first, the string, is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		TimeSpan arg1;
		// On failure TryParse returns false and leaves arg1 as TimeSpan.Zero.
		bool o = System.TimeSpan.TryParse(arg0, out arg1);
		// Returns two values to Lua in order: the success flag, then the parsed span. For
		// "01:30:00" the results are true and 01:30:00.
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushValue(L, arg1);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Subtract(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(System.TimeSpan));
		// Throws OverflowException if the difference falls outside MinValue..MaxValue.
		TimeSpan o = obj.Subtract(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan obj = (TimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "TimeSpan");
		// Unlike Lua_ToString, this requires a TimeSpan receiver and fails on nil.
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Backs the __add metamethod. Both operands must convert to TimeSpan, so adding a plain
		// Lua number to a span is rejected here rather than treated as ticks.
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		TimeSpan o = arg0 + arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Backs __eq. Both operands are unboxed with a direct cast, so a non-TimeSpan operand
		// throws InvalidCastException.
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetVarObject(L, 1);
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetVarObject(L, 2);
		// The == operator compares tick counts, so FromMinutes(60) equals FromHours(1).
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Sub(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		TimeSpan arg1 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 2, typeof(TimeSpan));
		// Backs __sub. Operand order matters: a - b subtracts slot 2 from slot 1.
		TimeSpan o = arg0 - arg1;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Neg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TimeSpan arg0 = (TimeSpan)LuaScriptMgr.GetNetObject(L, 1, typeof(TimeSpan));
		// Backs __unm and uses the unary minus operator, which has the same MinValue overflow rule
		// as Negate.
		TimeSpan o = -arg0;
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Static initializers run before the class is first used, so GetClassType always sees this
	/// value set.
	/// </summary>
	static Type classType = typeof(TimeSpan);
}
