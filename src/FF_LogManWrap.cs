/*
 * Exposes the static logging class CALTAVIA.LogMan to Lua scripts as the library FF.LogMan.
 * Register builds a table of named entry points and four fields, then hands them to
 * LuaScriptMgr.RegisterLib. Each entry point is a static callback that reads its arguments off the
 * Lua stack, converts them to CLR types, calls the matching LogMan member, and returns how many
 * values it pushed back. Plain names such as Net or Log count the arguments and test their types
 * to choose an overload. Names with a double-underscore suffix bind one fixed overload. No state
 * is held here apart from the cached classType; every setting read or written lives in LogMan.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and is not instantiated by this code; Lua's New creates a
/// CALTAVIA.LogMan, not this wrapper.
/// </summary>
public class FF_LogManWrap {
	/// <summary>
	/// Must run against a live Lua state before any script indexes FF.LogMan. Only the callbacks
	/// listed in regs and fields become reachable from Lua, so a method added below without an
	/// entry here stays invisible to scripts.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// Overloaded LogMan methods are registered twice. The plain name chooses an overload at
		// run time. Each suffixed name, such as Net__String_Int32, goes straight to one signature,
		// so a script can bypass the choice when the run-time type tests would pick a different
		// overload. Profile, StackDebugLog, Info, WarningOnce, ErrorOnce, CrashOnce and
		// LogWithLevel have only a single entry each.
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("Profile", Profile), 
		new LuaMethod("NetVerbose", NetVerbose), 
		new LuaMethod("BattleVerbose", BattleVerbose), 
		new LuaMethod("Verbose", Verbose), 
		new LuaMethod("Net", Net), 
		new LuaMethod("Log", Log), 
		new LuaMethod("DebugLog", DebugLog), 
		new LuaMethod("StackDebugLog", StackDebugLog), 
		new LuaMethod("Info", Info), 
		new LuaMethod("Warning", Warning), 
		new LuaMethod("WarningOnce", WarningOnce), 
		new LuaMethod("Error", Error), 
		new LuaMethod("ErrorOnce", ErrorOnce), 
		new LuaMethod("Crash", Crash), 
		new LuaMethod("CrashOnce", CrashOnce), 
		new LuaMethod("LogWithLevel", LogWithLevel), 
		new LuaMethod("CopyCurrentMemoryLog", CopyCurrentMemoryLog), 
		new LuaMethod("Clear", Clear), 
		new LuaMethod("SetLogLevel", SetLogLevel), 
		new LuaMethod("GetLogLevel", GetLogLevel), 
		new LuaMethod("CloseMemoryLog", CloseMemoryLog), 
		new LuaMethod("NetVerbose__String", NetVerbose__String), 
		new LuaMethod("NetVerbose__String_Protocol", NetVerbose__String_Protocol), 
		new LuaMethod("NetVerbose__String_Int32_Int32", NetVerbose__String_Int32_Int32), 
		new LuaMethod("NetVerbose__String_Int32_Int32_Int32", NetVerbose__String_Int32_Int32_Int32), 
		new LuaMethod("NetVerbose__String_Int32_String", NetVerbose__String_Int32_String), 
		new LuaMethod("BattleVerbose__String", BattleVerbose__String), 
		new LuaMethod("BattleVerbose__String_String", BattleVerbose__String_String), 
		new LuaMethod("BattleVerbose__String_Int64", BattleVerbose__String_Int64), 
		new LuaMethod("BattleVerbose__String_Int64_Int64", BattleVerbose__String_Int64_Int64), 
		new LuaMethod("BattleVerbose__String_Single", BattleVerbose__String_Single), 
		new LuaMethod("BattleVerbose__String_String_Int64_Int64_Int64", BattleVerbose__String_String_Int64_Int64_Int64), 
		new LuaMethod("Verbose__String", Verbose__String), 
		new LuaMethod("Verbose__String_Int64", Verbose__String_Int64), 
		new LuaMethod("Verbose__String_Single_Single_Single", Verbose__String_Single_Single_Single), 
		new LuaMethod("Net__String", Net__String), 
		new LuaMethod("Net__String_Type", Net__String_Type), 
		new LuaMethod("Net__String_Protocol", Net__String_Protocol), 
		new LuaMethod("Net__String_CloseCode", Net__String_CloseCode), 
		new LuaMethod("Net__String_RejectReason", Net__String_RejectReason), 
		new LuaMethod("Net__String_String", Net__String_String), 
		new LuaMethod("Net__String_String_Int32", Net__String_String_Int32), 
		new LuaMethod("Net__String_String_Int32_Int32", Net__String_String_Int32_Int32), 
		new LuaMethod("Net__String_Int32_Int32", Net__String_Int32_Int32), 
		new LuaMethod("Net__String_String_String", Net__String_String_String), 
		new LuaMethod("Net__String_Int32", Net__String_Int32), 
		new LuaMethod("Log__String", Log__String), 
		new LuaMethod("Log__String_String", Log__String_String), 
		new LuaMethod("Log__String_String_String", Log__String_String_String), 
		new LuaMethod("Log__String_Int64", Log__String_Int64), 
		new LuaMethod("Log__String_Int64_Int64", Log__String_Int64_Int64), 
		new LuaMethod("Log__String_Int64_Int64_Int64", Log__String_Int64_Int64_Int64), 
		new LuaMethod("Log__String_Boolean", Log__String_Boolean), 
		new LuaMethod("Log__String_Exception", Log__String_Exception), 
		new LuaMethod("Log__String_ObjectArray", Log__String_ObjectArray), 
		new LuaMethod("DebugLog__String", DebugLog__String), 
		new LuaMethod("DebugLog__String_Int64", DebugLog__String_Int64), 
		new LuaMethod("DebugLog__String_Int64_Int64", DebugLog__String_Int64_Int64), 
		new LuaMethod("DebugLog__String_String", DebugLog__String_String), 
		new LuaMethod("DebugLog__String_ObjectArray", DebugLog__String_ObjectArray), 
		new LuaMethod("Warning__String_ObjectArray", Warning__String_ObjectArray), 
		new LuaMethod("Warning__String_Exception", Warning__String_Exception), 
		new LuaMethod("Error__String_ObjectArray", Error__String_ObjectArray), 
		new LuaMethod("Error__String_Exception", Error__String_Exception), 
		new LuaMethod("Crash__String_ObjectArray", Crash__String_ObjectArray), 
		new LuaMethod("Crash__String_Exception", Crash__String_Exception), 
		new LuaMethod("New", _CreateFF_LogMan), 
		new LuaMethod("GetClassType", GetClassType), 
	};

		// Each field pairs a getter with a setter. Crashed passes null for its setter, so Lua can
		// read it but has no callback through which to assign it.
		LuaField[] fields = new LuaField[]{
		new LuaField("ShowAllNetLog", get_ShowAllNetLog, set_ShowAllNetLog), 
		new LuaField("EnableLog", get_EnableLog, set_EnableLog), 
		new LuaField("EnableVerbose", get_EnableVerbose, set_EnableVerbose), 
		new LuaField("Crashed", get_Crashed, null), 
	};

		// The string FF.LogMan is the name scripts use; the CALTAVIA.LogMan type, both tables and
		// typeof(object) as the base type are handed over together in one call.
		LuaScriptMgr.RegisterLib(L, "FF.LogMan", typeof(CALTAVIA.LogMan), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code calls into managed
	/// code, which Mono ahead-of-time builds need for delegates passed to native code; every
	/// callback below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_LogMan(System.IntPtr L) {
		// lua_gettop gives the number of arguments Lua passed, since the stack holds only this
		// call's arguments when the callback starts.
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds a LogMan. FF.LogMan.New(x) with any argument raises
		// the error below rather than ignoring the extra values.
		if (count == 0)
		{
			CALTAVIA.LogMan obj = new CALTAVIA.LogMan();
			// The new instance is pushed as the call's single result, matching the return value of
			// 1 that tells Lua how many results are on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message, which names the method so the
			// script sees which call was rejected.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Pushes the Type cached in classType at the end of the class, so every call hands back
		// the same Type object for CALTAVIA.LogMan.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowAllNetLog(System.IntPtr L) {
		// Getters read the static LogMan value at call time, so Lua sees the current setting
		// rather than a copy taken during Register.
		LuaScriptMgr.Push(L, CALTAVIA.LogMan.ShowAllNetLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableLog(System.IntPtr L) {
		LuaScriptMgr.Push(L, CALTAVIA.LogMan.EnableLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableVerbose(System.IntPtr L) {
		LuaScriptMgr.Push(L, CALTAVIA.LogMan.EnableVerbose);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Crashed(System.IntPtr L) {
		// Reachable only as a read, since Register gives Crashed no setter callback.
		LuaScriptMgr.Push(L, CALTAVIA.LogMan.Crashed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowAllNetLog(System.IntPtr L) {
		// The assigned value is read from stack slot 3 because, in Lua's __newindex convention,
		// slots 1 and 2 hold the table and the key. The callback returns 0 because an assignment
		// yields nothing to Lua.
		CALTAVIA.LogMan.ShowAllNetLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableLog(System.IntPtr L) {
		// Writes straight to the static LogMan field, so the change is shared with C# code that
		// reads the same field and is not limited to the calling script.
		CALTAVIA.LogMan.EnableLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableVerbose(System.IntPtr L) {
		// Same pattern as the other setters: slot 3 holds the new value, converted by GetBoolean.
		CALTAVIA.LogMan.EnableVerbose = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Profile(System.IntPtr L) {
		// Profile has no count check. It takes the first argument as the message and gathers
		// everything after it.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The params array is built from count - 1 values starting at slot 2. For Profile("msg",
		// 5, 6), count is 3, so the array holds 5 and 6. With only the message, count - 1 is 0 and
		// the array is empty.
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.Profile(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetVerbose__String(System.IntPtr L) {
		// Fixed-signature entry: it checks for exactly one argument before reading it, and no
		// type-based dispatch happens.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.LogMan.NetVerbose(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetVerbose(System.IntPtr L) {
		// Chooses an overload by argument count first. Types are tested only where two overloads
		// share a count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.LogMan.NetVerbose(arg0);
			return 0;
		}
		else if (count == 2)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// Any two-argument call goes to the Protocol overload without a type test.
			// GetNetObject converts slot 2 as a LANRAREL.IO.Protocol.
			LANRAREL.IO.Protocol arg1 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
			CALTAVIA.LogMan.NetVerbose(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// lua_tonumber returns a double, and the cast to int truncates toward zero: 7.9
			// becomes 7 and -2.5 becomes -2.
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			System.String arg2 = LuaScriptMgr.GetString(L, 3);
			CALTAVIA.LogMan.NetVerbose(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int), typeof(int)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 3);
			CALTAVIA.LogMan.NetVerbose(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4)
		{
			// Four arguments are read with no type test. The three numbers are read through
			// GetNumber and truncated to int the same way.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			CALTAVIA.LogMan.NetVerbose(arg0,arg1,arg2,arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.NetVerbose");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetVerbose__String_Protocol(System.IntPtr L) {
		// Fixed entry for the Protocol overload; it reads slot 2 exactly as the dispatcher's
		// two-argument branch does.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LANRAREL.IO.Protocol arg1 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		CALTAVIA.LogMan.NetVerbose(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetVerbose__String_Int32_Int32(System.IntPtr L) {
		// Fixed entry for (string, int, int). Through the plain NetVerbose a three-argument call
		// might land in the (string, int, string) overload, but here the overload is fixed.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.LogMan.NetVerbose(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetVerbose__String_Int32_Int32_Int32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.LogMan.NetVerbose(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetVerbose__String_Int32_String(System.IntPtr L) {
		// Fixed entry for (string, int, string). The third argument is read as a Lua string even
		// if the type tests in the dispatcher would route it elsewhere.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.LogMan.NetVerbose(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose__String(System.IntPtr L) {
		// One-argument fixed entry; it behaves like the dispatcher's count 1 branch.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.LogMan.BattleVerbose(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose(System.IntPtr L) {
		// For two arguments, (string, long) is tested before (string, string), so a second
		// argument that passes the long check is logged as a number. Counts 3 and 5 are read
		// without type tests. Count 4 has no overload and reaches the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.LogMan.BattleVerbose(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(long)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// GetLong reads slot 2 as a 64-bit integer for the Int64 overload.
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			CALTAVIA.LogMan.BattleVerbose(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			CALTAVIA.LogMan.BattleVerbose(arg0,arg1);
			return 0;
		}
		else if (count == 3)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			CALTAVIA.LogMan.BattleVerbose(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5)
		{
			// Five arguments map to (string, string, long, long, long), read in stack order from
			// slot 1 to slot 5.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			System.Int64 arg3 = LuaScriptMgr.GetLong(L, 4);
			System.Int64 arg4 = LuaScriptMgr.GetLong(L, 5);
			CALTAVIA.LogMan.BattleVerbose(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.BattleVerbose");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose__String_String(System.IntPtr L) {
		// Fixed entry that always treats the second argument as a string, even where the
		// dispatcher's long test would have matched first.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.LogMan.BattleVerbose(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose__String_Int64(System.IntPtr L) {
		// Fixed entry for the Int64 overload; it reads slot 2 through GetLong.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.LogMan.BattleVerbose(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose__String_Int64_Int64(System.IntPtr L) {
		// Fixed entry for (string, long, long), the same overload the dispatcher picks for any
		// three-argument call.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
		CALTAVIA.LogMan.BattleVerbose(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose__String_Single(System.IntPtr L) {
		// Reachable only by this suffixed name, because the plain BattleVerbose dispatcher has no
		// float branch and sends two-argument calls to the long or string overloads.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The cast narrows Lua's double to single precision, so a value such as 0.1 is stored as
		// the nearest float.
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.LogMan.BattleVerbose(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BattleVerbose__String_String_Int64_Int64_Int64(System.IntPtr L) {
		// Fixed entry for the five-argument overload; the argument count must be exactly 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
		System.Int64 arg3 = LuaScriptMgr.GetLong(L, 4);
		System.Int64 arg4 = LuaScriptMgr.GetLong(L, 5);
		CALTAVIA.LogMan.BattleVerbose(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Verbose__String(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.LogMan.Verbose(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Verbose(System.IntPtr L) {
		// No type tests here. Counts 1, 2 and 4 each map to one overload, so any two-argument call
		// goes to the Int64 overload, and counts 3 or 5 and above raise the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.LogMan.Verbose(arg0);
			return 0;
		}
		else if (count == 2)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			CALTAVIA.LogMan.Verbose(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// Each of the three numbers is narrowed from double to float before the Single
			// overload is called.
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			CALTAVIA.LogMan.Verbose(arg0,arg1,arg2,arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.Verbose");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Verbose__String_Int64(System.IntPtr L) {
		// Fixed entry for (string, long); it behaves like the dispatcher's count 2 branch.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.LogMan.Verbose(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Verbose__String_Single_Single_Single(System.IntPtr L) {
		// Fixed entry for the three-float overload, which needs exactly four arguments.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.LogMan.Verbose(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String(System.IntPtr L) {
		// One-argument fixed entry for Net.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.LogMan.Net(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net(System.IntPtr L) {
		// Six two-argument overloads are tried in the order RejectReason, string, int, Type,
		// Protocol, CloseCode. The first CheckTypes that passes wins, so reordering these branches
		// changes which overload receives a value that satisfies more than one check.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.LogMan.Net(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(CALTAVIA.RejectReason)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// After the type test, the dispatcher fetches slot 2 with GetLuaObject and casts it.
			// The fixed entry Net__String_RejectReason reads the same slot with GetNetObject.
			CALTAVIA.RejectReason arg1 = (CALTAVIA.RejectReason)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.LogMan.Net(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			CALTAVIA.LogMan.Net(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// The int is obtained with the same double-to-int truncation used elsewhere: 3.7
			// becomes 3.
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			CALTAVIA.LogMan.Net(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Type)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// GetTypeObject converts slot 2 into a System.Type for the Type overload.
			System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
			CALTAVIA.LogMan.Net(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(LANRAREL.IO.Protocol)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			LANRAREL.IO.Protocol arg1 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.LogMan.Net(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(LANRAREL.IO.CloseCode)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// CloseCode is read as a number and cast through int to the enum, unlike the object
			// reads in the branches above. C# accepts any int in this cast, including values that
			// name no CloseCode member.
			LANRAREL.IO.CloseCode arg1 = (LANRAREL.IO.CloseCode)(int)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.LogMan.Net(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			System.String arg2 = LuaScriptMgr.GetString(L, 3);
			CALTAVIA.LogMan.Net(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int), typeof(int)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 3);
			CALTAVIA.LogMan.Net(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(int)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 3);
			CALTAVIA.LogMan.Net(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4)
		{
			// Four arguments map to (string, string, int, int) without a type test.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			CALTAVIA.LogMan.Net(arg0,arg1,arg2,arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.Net");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_Type(System.IntPtr L) {
		// Fixed entry for the Type overload, using the same GetTypeObject conversion as the
		// dispatcher.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Type arg1 = LuaScriptMgr.GetTypeObject(L, 2);
		CALTAVIA.LogMan.Net(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_Protocol(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Fixed entry that converts slot 2 as a Protocol with GetNetObject, skipping the
		// dispatcher's ordered type tests.
		LANRAREL.IO.Protocol arg1 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		CALTAVIA.LogMan.Net(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_CloseCode(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Same number-to-int-to-enum cast as the dispatcher's CloseCode branch. It is the only way
		// to force this overload when an earlier two-argument test in Net would also match.
		LANRAREL.IO.CloseCode arg1 = (LANRAREL.IO.CloseCode)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.LogMan.Net(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_RejectReason(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Fixed entry for RejectReason; GetNetObject is given the expected type for slot 2.
		CALTAVIA.RejectReason arg1 = (CALTAVIA.RejectReason)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.RejectReason));
		CALTAVIA.LogMan.Net(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_String(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Fixed entry that always reads the second argument as a string.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.LogMan.Net(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_String_Int32(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Fixed entry for (string, string, int). A fractional third argument such as 2.9 is
		// truncated to 2.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.LogMan.Net(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_String_Int32_Int32(System.IntPtr L) {
		// Fixed entry for (string, string, int, int), the same overload the dispatcher uses for
		// every four-argument call.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		CALTAVIA.LogMan.Net(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_Int32_Int32(System.IntPtr L) {
		// Fixed entry for (string, int, int); both numbers are truncated toward zero.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.LogMan.Net(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_String_String(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Fixed entry for three strings.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.LogMan.Net(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Net__String_Int32(System.IntPtr L) {
		// Fixed entry for (string, int). It avoids the dispatcher, where an earlier RejectReason
		// or string test could claim the call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.LogMan.Net(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String(System.IntPtr L) {
		// One-argument fixed entry for Log.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.LogMan.Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(System.IntPtr L) {
		// For two arguments, the types are tested in the order long, Exception, string. For three
		// arguments, the order is (long, long) then (string, string, string). Four arguments must
		// all be longs after the string. Anything else reaches the params branch, which needs only
		// a string first. Examples are Log("a", "b", 3), four arguments that are not all numbers,
		// or five or more arguments.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.LogMan.Log(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(long)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			CALTAVIA.LogMan.Log(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Exception)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// The Exception is fetched with GetLuaObject and cast after CheckTypes has matched
			// System.Exception.
			System.Exception arg1 = (Exception)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.LogMan.Log(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			CALTAVIA.LogMan.Log(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(long), typeof(long)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			CALTAVIA.LogMan.Log(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			System.String arg2 = LuaScriptMgr.GetString(L, 3);
			CALTAVIA.LogMan.Log(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(long), typeof(long), typeof(long)))
		{
			// The four-long branch is chosen only when all three trailing values pass the long
			// test. Otherwise the call continues to the params branch.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			System.Int64 arg3 = LuaScriptMgr.GetLong(L, 4);
			CALTAVIA.LogMan.Log(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			CALTAVIA.LogMan.Log(arg0,arg1);
			return 0;
		}
		else
		{
			// Reached only when the first argument fails the string test or the trailing values
			// fail the params check.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.Log");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_String(System.IntPtr L) {
		// Fixed entry for (string, string).
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.LogMan.Log(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_String_String(System.IntPtr L) {
		// Fixed entry for three strings.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.LogMan.Log(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_Int64(System.IntPtr L) {
		// Fixed entry for (string, long), the dispatcher's first two-argument choice.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.LogMan.Log(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_Int64_Int64(System.IntPtr L) {
		// Fixed entry for (string, long, long).
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
		CALTAVIA.LogMan.Log(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_Int64_Int64_Int64(System.IntPtr L) {
		// Fixed entry for (string, long, long, long). Here a non-numeric value is converted by
		// GetLong instead of sending the call to the params overload.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
		System.Int64 arg3 = LuaScriptMgr.GetLong(L, 4);
		CALTAVIA.LogMan.Log(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_Boolean(System.IntPtr L) {
		// Only this suffixed name reaches the Boolean overload. The plain Log dispatcher has no
		// boolean branch, so a (string, boolean) call there can only land in another overload or
		// the error.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.LogMan.Log(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_Exception(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Fixed entry for the Exception overload; slot 2 is converted with GetNetObject as
		// System.Exception.
		System.Exception arg1 = (Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(Exception));
		CALTAVIA.LogMan.Log(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log__String_ObjectArray(System.IntPtr L) {
		// No count or type check. Everything after the message, count - 1 values, is packed into
		// the params array, even a single number that the dispatcher would have sent to the Int64
		// overload.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.Log(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugLog__String(System.IntPtr L) {
		// One-argument fixed entry for DebugLog.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.LogMan.DebugLog(arg0);
		return 0;
	}

	/// <summary>
	/// Dispatcher for DebugLog. Unlike Log, it tries string before long for two arguments. Three
	/// arguments of type (string, long, long) take the long overload, and every other call falls to
	/// the params branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugLog(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.LogMan.DebugLog(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			CALTAVIA.LogMan.DebugLog(arg0,arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(long)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			CALTAVIA.LogMan.DebugLog(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(long), typeof(long)))
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			CALTAVIA.LogMan.DebugLog(arg0,arg1,arg2);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			CALTAVIA.LogMan.DebugLog(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.DebugLog");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugLog__String_Int64(System.IntPtr L) {
		// Fixed entry for (string, long). Through the plain DebugLog dispatcher the string test
		// runs first and could claim the call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.LogMan.DebugLog(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugLog__String_Int64_Int64(System.IntPtr L) {
		// Fixed entry for (string, long, long).
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
		System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
		CALTAVIA.LogMan.DebugLog(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugLog__String_String(System.IntPtr L) {
		// Fixed entry for (string, string).
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.LogMan.DebugLog(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DebugLog__String_ObjectArray(System.IntPtr L) {
		// Packs every argument after the message into the params array without the dispatcher's
		// type tests.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.DebugLog(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StackDebugLog(System.IntPtr L) {
		// Single-entry method: message from slot 1, then count - 1 values from slot 2 as params,
		// with no dispatch.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.StackDebugLog(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Info(System.IntPtr L) {
		// Same params packing as Profile. Info("m") passes an empty array, because count - 1 is 0.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.Info(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Warning__String_ObjectArray(System.IntPtr L) {
		// Fixed params entry for Warning. Here an Exception argument is packed into the array
		// rather than given to the Exception overload.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.Warning(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Warning(System.IntPtr L) {
		// Two arguments of type (string, Exception) go to the Exception overload. Every other call
		// is tested for the params branch. With no count-only branch, Warning("msg") is checked
		// there with count - 1 equal to 0.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Exception)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Exception arg1 = (Exception)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.LogMan.Warning(arg0,arg1);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			CALTAVIA.LogMan.Warning(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.Warning");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Warning__String_Exception(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Fixed entry for the Exception overload; GetNetObject converts slot 2 as
		// System.Exception.
		System.Exception arg1 = (Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(Exception));
		CALTAVIA.LogMan.Warning(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WarningOnce(System.IntPtr L) {
		// Single-entry method with the same params packing as Info; which repeated calls are
		// suppressed is decided inside LogMan.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.WarningOnce(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Error__String_ObjectArray(System.IntPtr L) {
		// Fixed params entry for Error. It bypasses the Exception test, so an Exception argument
		// ends up inside the array.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.Error(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Error(System.IntPtr L) {
		// Same two-step choice as Warning: (string, Exception) first, then a string followed by
		// any values as params.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Exception)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Exception arg1 = (Exception)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.LogMan.Error(arg0,arg1);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			CALTAVIA.LogMan.Error(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.Error");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Error__String_Exception(System.IntPtr L) {
		// Fixed entry for Error with an Exception.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Exception arg1 = (Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(Exception));
		CALTAVIA.LogMan.Error(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ErrorOnce(System.IntPtr L) {
		// Single-entry method with the same params packing as the other Once variants.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.ErrorOnce(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Crash__String_ObjectArray(System.IntPtr L) {
		// Fixed params entry for Crash, skipping the Exception test.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.Crash(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Crash(System.IntPtr L) {
		// Same two-step choice as Warning and Error, but it calls LogMan.Crash. What that call
		// changes, such as the Crashed field readable from Lua, is LogMan's concern.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Exception)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Exception arg1 = (Exception)LuaScriptMgr.GetLuaObject(L, 2);
			CALTAVIA.LogMan.Crash(arg0,arg1);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			CALTAVIA.LogMan.Crash(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.LogMan.Crash");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Crash__String_Exception(System.IntPtr L) {
		// Fixed entry for Crash with an Exception.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Exception arg1 = (Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(Exception));
		CALTAVIA.LogMan.Crash(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CrashOnce(System.IntPtr L) {
		// Single-entry method; slot 1 is the message and the rest are params.
		int count = LuaDLL.lua_gettop(L);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.LogMan.CrashOnce(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWithLevel(System.IntPtr L) {
		// The layout is fixed: slot 1 is the level, slot 2 the message and slot 3 a boolean. The
		// remaining count - 3 values from slot 4 form the params array. For LogWithLevel(n, "m",
		// true, x), count is 4, giving a one-element array. With only three arguments, the array
		// is empty.
		int count = LuaDLL.lua_gettop(L);
		// The number is truncated to int and cast to the Tag enum, and C# accepts any int in that
		// cast.
		CALTAVIA.LogMan.Tag arg0 = (CALTAVIA.LogMan.Tag)(int)LuaScriptMgr.GetNumber(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
		object[] arg3 = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
		CALTAVIA.LogMan.LogWithLevel(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyCurrentMemoryLog(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The array returned by LogMan is pushed whole as one Lua value, so the callback reports a
		// single result.
		CALTAVIA.LogLine[] o = CALTAVIA.LogMan.CopyCurrentMemoryLog();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(System.IntPtr L) {
		// Takes no arguments; the count check rejects any extras.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.LogMan.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLogLevel(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The level arrives as a number, is truncated to int and cast to Tag. This matches how
		// LogWithLevel reads its first argument.
		CALTAVIA.LogMan.Tag arg0 = (CALTAVIA.LogMan.Tag)(int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.LogMan.SetLogLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLogLevel(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.LogMan.Tag o = CALTAVIA.LogMan.GetLogLevel();
		// The cast to System.Enum selects the Push overload that takes an enum, and that value is
		// returned as the single result.
		LuaScriptMgr.Push(L, (System.Enum)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseMemoryLog(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments, like Clear and CopyCurrentMemoryLog.
		CALTAVIA.LogMan.CloseMemoryLog();
		return 0;
	}

	/// <summary>
	/// Set by the static initializer before first use of the class, and read by GetClassType on
	/// each call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.LogMan);
}
