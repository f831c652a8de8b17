/*
 * Exposes the LANRAREL.Common.Octets class to Lua scripts. Register gives LuaScriptMgr.RegisterLib
 * a table that maps names to callbacks, filed under "LANRAREL.Common.Octets". Each callback reads
 * its arguments from the Lua stack, calls the matching Octets member, pushes any result and
 * returns how many values it pushed. Instance callbacks expect the Octets object in stack slot 1,
 * the receiver of a colon call, with further arguments from slot 2; the static ones (New, wrap,
 * setDefaultCharset, main) read from slot 1. Overloaded members have a dispatcher under the plain
 * name, which picks a branch by argument count and CheckTypes, plus one fixed-signature entry per
 * overload that checks only the count.
 */
using LuaInterface;

/// <summary>
/// Holds only static callbacks and the classType field; Lua reaches every callback through the
/// table built in Register.
/// </summary>
public class LANRAREL_Common_OctetsWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses the class. It builds the method
	/// table and registers it together with System.Object as the base type.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback below. Plain names such as replace,
		// wrap, insert, CompareTo, getBytes and getString go to dispatchers that resolve the
		// overload at call time. The name__Type_Type entries accept one signature only, e.g.
		// obj:replace__ByteArray(bytes) always targets replace(byte[]). New maps to the
		// constructor dispatcher, and __tostring sets the metamethod that Lua's tostring(obj)
		// uses.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("reserve", reserve),
			new LuaMethod("replace", replace),
			new LuaMethod("wrap", wrap),
			new LuaMethod("resize", resize),
			new LuaMethod("size", size),
			new LuaMethod("capacity", capacity),
			new LuaMethod("clear", clear),
			new LuaMethod("swap", swap),
			new LuaMethod("push_back", push_back),
			new LuaMethod("erase", erase),
			new LuaMethod("insert", insert),
			new LuaMethod("Clone", Clone),
			new LuaMethod("CompareTo", CompareTo),
			new LuaMethod("ToString", ToString),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("getBytes", getBytes),
			new LuaMethod("array", array),
			new LuaMethod("getByte", getByte),
			new LuaMethod("setByte", setByte),
			new LuaMethod("getString", getString),
			new LuaMethod("setString", setString),
			new LuaMethod("getUTF8String", getUTF8String),
			new LuaMethod("dump", dump),
			new LuaMethod("setDefaultCharset", setDefaultCharset),
			new LuaMethod("main", main),
			new LuaMethod("replace__ByteArray_Int32_Int32", replace__ByteArray_Int32_Int32),
			new LuaMethod("replace__Octets_Int32_Int32", replace__Octets_Int32_Int32),
			new LuaMethod("replace__ByteArray", replace__ByteArray),
			new LuaMethod("replace__Octets", replace__Octets),
			new LuaMethod("wrap__ByteArray_Int32", wrap__ByteArray_Int32),
			new LuaMethod("wrap__ByteArray", wrap__ByteArray),
			new LuaMethod("wrap__String_String", wrap__String_String),
			new LuaMethod("insert__Int32_ByteArray_Int32_Int32", insert__Int32_ByteArray_Int32_Int32),
			new LuaMethod("insert__Int32_Octets_Int32_Int32", insert__Int32_Octets_Int32_Int32),
			new LuaMethod("insert__Int32_ByteArray", insert__Int32_ByteArray),
			new LuaMethod("insert__Int32_Octets", insert__Int32_Octets),
			new LuaMethod("CompareTo__Octets", CompareTo__Octets),
			new LuaMethod("CompareTo__Object", CompareTo__Object),
			new LuaMethod("getBytes__Int32_Int32", getBytes__Int32_Int32),
			new LuaMethod("getString__Int32_Int32", getString__Int32_Int32),
			new LuaMethod("getString__Int32_Int32_String", getString__Int32_Int32_String),
			new LuaMethod("getString__String", getString__String),
			new LuaMethod("New", _CreateLANRAREL_Common_Octets),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Empty: no fields or properties of Octets are exposed to Lua, only the methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// The string is the name scripts use to reach the class, so changing it breaks every
		// script lookup. The C# callback names can change as long as the LuaMethod entries are
		// updated with them.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.Octets", typeof(LANRAREL.Common.Octets), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks each callback as a native LuaCSFunction entry point that the Lua runtime
	/// calls through a function pointer. Every callback here carries it and keeps the int(IntPtr)
	/// signature, returning the number of values pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLANRAREL_Common_Octets(System.IntPtr L)
	{
		// A constructor call has no self on the stack, so the count equals the constructor's
		// number of arguments.
		int count = LuaDLL.lua_gettop(L);

		// No arguments selects the parameterless constructor.
		if (count == 0)
		{
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(byte[])))
		{
			// Branch order matters: the byte[] test runs before the string, int and Octets tests,
			// so an argument that passes more than one CheckTypes takes the first match. The array
			// is unwrapped from the LuaStringBuffer, and a null wrapper becomes a null array that
			// is passed on unchanged.
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
			byte[] o = arg0 != null ? arg0.buffer : null;
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets(o);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// The Lua number is a double and the cast truncates it toward zero, e.g. 16.9 becomes
			// 16.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets)))
		{
			// Reached only when the single argument was not taken by the byte[], string or int
			// tests above.
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.Octets));
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(int), typeof(int)))
		{
			// Three arguments: an Octets and two numbers, each truncated to int. This test
			// precedes the byte[] form below, so the first signature that matches wins.
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.Octets));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(byte[]), typeof(int), typeof(int)))
		{
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
			byte[] o = arg0 != null ? arg0.buffer : null;
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			LANRAREL.Common.Octets obj = new LANRAREL.Common.Octets(o, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// No branch matched, which includes every count other than 0, 1 or 3; luaL_error
			// raises a Lua error with this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.New");
		}

		// Gives the method a return path after the error call; it reports no values.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached System.Type so Lua scripts can obtain the reflection type of Octets.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Used as the __tostring metamethod, so slot 1 holds whatever value tostring was applied
		// to.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// When slot 1 maps to a .NET object, that object's own ToString result is shown; otherwise
		// the fixed label is pushed, so a string is produced either way.
		if (o != null)
		{
			LuaScriptMgr.Push(L, o.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: LANRAREL.Common.Octets");
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int reserve(System.IntPtr L)
	{
		// CheckArgsCount includes self, so 2 means obj:reserve(n). GetNetObjectSelf fetches slot 1
		// as an Octets, using the type name for its checks. Nothing is pushed, so the Lua call
		// returns no values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.reserve(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int replace__ByteArray_Int32_Int32(System.IntPtr L)
	{
		// Four slots: self, a byte buffer and two numbers truncated to int. Unlike the replace
		// dispatcher, only the count is checked here, so the arguments are read by position.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
		byte[] o = arg0 != null ? arg0.buffer : null;
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The Octets that replace returns is pushed back, so Lua can chain another call on it.
		LANRAREL.Common.Octets o2 = obj.replace(o, arg1, arg2);
		LuaScriptMgr.PushObject(L, o2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int replace(System.IntPtr L)
	{
		// Self counts as an argument, so the 2- and 4-argument branches stand for one and three
		// method arguments.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starts at slot 1, so it also checks that self is an Octets. With two
		// arguments the byte[] overload is tried before the Octets one.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(byte[])))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
			byte[] o = arg0 != null ? arg0.buffer : null;
			LANRAREL.Common.Octets o2 = obj.replace(o);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(LANRAREL.Common.Octets)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			// GetLuaObject is untyped; the cast relies on this branch's CheckTypes test for the
			// type of slot 2.
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Common.Octets o = obj.replace(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(byte[]), typeof(int), typeof(int)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
			byte[] o = arg0 != null ? arg0.buffer : null;
			// After CheckTypes has accepted them as int, the numbers are read with lua_tonumber
			// directly, and the cast drops any fractional part.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			LANRAREL.Common.Octets o2 = obj.replace(o, arg1, arg2);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(LANRAREL.Common.Octets), typeof(int), typeof(int)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			LANRAREL.Common.Octets o = obj.replace(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other count or mix of types, e.g. three arguments, ends in a Lua error that
			// names replace.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.replace");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int replace__Octets_Int32_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// The fixed-signature entries have no CheckTypes step, so GetNetObject is given the
		// expected Octets type directly.
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		LANRAREL.Common.Octets o = obj.replace(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int replace__ByteArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
		byte[] o = arg0 != null ? arg0.buffer : null;
		LANRAREL.Common.Octets o2 = obj.replace(o);
		LuaScriptMgr.PushObject(L, o2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int replace__Octets(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		LANRAREL.Common.Octets o = obj.replace(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int wrap__ByteArray_Int32(System.IntPtr L)
	{
		// Static overload with no self: slot 1 is the byte buffer and slot 2 the number. It is
		// called as Octets.wrap__ByteArray_Int32(bytes, n), not with a colon.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
		byte[] o = arg0 != null ? arg0.buffer : null;
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.Octets o2 = LANRAREL.Common.Octets.wrap(o, arg1);
		LuaScriptMgr.PushObject(L, o2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int wrap(System.IntPtr L)
	{
		// Static dispatcher, so the count covers only the real arguments.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// With one argument no type check is made, and the argument is always read as a byte
			// buffer.
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
			byte[] o = arg0 != null ? arg0.buffer : null;
			LANRAREL.Common.Octets o2 = LANRAREL.Common.Octets.wrap(o);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			// The two-string test runs before the byte[]/int test, so two strings take
			// wrap(string, string). This path reads them with GetString, while wrap__String_String
			// uses GetLuaString.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			LANRAREL.Common.Octets o = LANRAREL.Common.Octets.wrap(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(byte[]), typeof(int)))
		{
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
			byte[] o = arg0 != null ? arg0.buffer : null;
			// Truncated toward zero like every other numeric argument in this file.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			LANRAREL.Common.Octets o2 = LANRAREL.Common.Octets.wrap(o, arg1);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		else
		{
			// Counts other than 1 or 2, or two arguments matching neither signature, raise a Lua
			// error.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.wrap");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int wrap__ByteArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
		byte[] o = arg0 != null ? arg0.buffer : null;
		LANRAREL.Common.Octets o2 = LANRAREL.Common.Octets.wrap(o);
		LuaScriptMgr.PushObject(L, o2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int wrap__String_String(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		LANRAREL.Common.Octets o = LANRAREL.Common.Octets.wrap(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int resize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The requested length is truncated first, e.g. 10.5 asks resize for 10, and the Octets
		// that resize returns is pushed.
		LANRAREL.Common.Octets o = obj.resize(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int size(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// The int result reaches Lua as a number.
		int o = obj.size();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int capacity(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int o = obj.capacity();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// clear returns an Octets, which is pushed so calls can be chained, e.g.
		// obj:clear():push_back(1).
		LANRAREL.Common.Octets o = obj.clear();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int swap(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// The other Octets comes from slot 2. The Octets that swap returns is pushed back.
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		LANRAREL.Common.Octets o = obj.swap(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int push_back(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// The Lua number is cast straight to byte, e.g. 65.7 becomes 65; no range check on 0 to
		// 255 is made here.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.Octets o = obj.push_back(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int erase(System.IntPtr L)
	{
		// Self plus two numbers, both truncated to int before erase receives them.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		LANRAREL.Common.Octets o = obj.erase(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int insert__Int32_ByteArray_Int32_Int32(System.IntPtr L)
	{
		// Five slots: self, a position, a byte buffer and two more numbers; every number is
		// truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 5);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
		byte[] o = arg1 != null ? arg1.buffer : null;
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		LANRAREL.Common.Octets o2 = obj.insert(arg0, o, arg2, arg3);
		LuaScriptMgr.PushObject(L, o2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int insert(System.IntPtr L)
	{
		// Branches are keyed on a count of 3 or 5, self included, and on whether slot 3 is a
		// byte[] or an Octets. At each count the byte[] form is tried first.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(int), typeof(byte[])))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
			byte[] o = arg1 != null ? arg1.buffer : null;
			LANRAREL.Common.Octets o2 = obj.insert(arg0, o);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(int), typeof(LANRAREL.Common.Octets)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// Slot 3 is fetched untyped and cast, relying on this branch's CheckTypes.
			LANRAREL.Common.Octets arg1 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 3);
			LANRAREL.Common.Octets o = obj.insert(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(int), typeof(byte[]), typeof(int), typeof(int)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
			byte[] o = arg1 != null ? arg1.buffer : null;
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			int arg3 = (int)LuaDLL.lua_tonumber(L, 5);
			LANRAREL.Common.Octets o2 = obj.insert(arg0, o, arg2, arg3);
			LuaScriptMgr.PushObject(L, o2);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(int), typeof(LANRAREL.Common.Octets), typeof(int), typeof(int)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			LANRAREL.Common.Octets arg1 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 3);
			int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			int arg3 = (int)LuaDLL.lua_tonumber(L, 5);
			LANRAREL.Common.Octets o = obj.insert(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other count or mix of types raises a Lua error that names insert.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.insert");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int insert__Int32_Octets_Int32_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.Octets arg1 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.Octets));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		LANRAREL.Common.Octets o = obj.insert(arg0, arg1, arg2, arg3);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int insert__Int32_ByteArray(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
		byte[] o = arg1 != null ? arg1.buffer : null;
		LANRAREL.Common.Octets o2 = obj.insert(arg0, o);
		LuaScriptMgr.PushObject(L, o2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int insert__Int32_Octets(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.Octets arg1 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.Octets));
		LANRAREL.Common.Octets o = obj.insert(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clone(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// Clone is typed as object, so PushVarObject pushes the result by its runtime type instead
		// of using PushObject.
		object o = obj.Clone();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CompareTo__Octets(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		// Pushes the int from CompareTo as a Lua number; the meaning of its sign is set by Octets.
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CompareTo(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The Octets test must stay first. The second branch checks slot 2 only against object,
		// the broader type, so swapping them would keep CompareTo(Octets) from being chosen.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(LANRAREL.Common.Octets)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 2);
			int o = obj.CompareTo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets), typeof(object)))
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			// GetVarObject converts the Lua value to a .NET object without a fixed target type.
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			int o = obj.CompareTo(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.CompareTo");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CompareTo__Object(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		int o = obj.CompareTo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// Called as obj:ToString(). Lua's tostring goes through Lua_ToString instead, and for a
		// live object that also ends in Octets.ToString.
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AppendTo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 2 must hold a System.Text.StringBuilder. The builder that AppendTo returns is
		// pushed back.
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getBytes(System.IntPtr L)
	{
		// Chooses by count alone: one slot calls getBytes() and three call getBytes(int, int). No
		// types are checked, so the two numbers are read as given and truncated.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			byte[] o = obj.getBytes();
			// The array goes to Lua through PushArray rather than as a Lua string.
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 3)
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			byte[] o = obj.getBytes(arg0, arg1);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.getBytes");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getBytes__Int32_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		byte[] o = obj.getBytes(arg0, arg1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int array(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// The result of array() is also pushed through PushArray, the same path getBytes uses.
		byte[] o = obj.array();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getByte(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// The index is truncated to int; no bounds check is made here, so what happens on an
		// out-of-range index is decided by Octets.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		byte o = obj.getByte(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setByte(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The value is cast from the Lua number to byte, e.g. 200.9 becomes 200. Nothing is
		// pushed, so the call returns no values.
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 3);
		obj.setByte(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getString__Int32_Int32(System.IntPtr L)
	{
		// Self and two numbers truncated to int; the resulting string is pushed as a Lua string.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.getString(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getString(System.IntPtr L)
	{
		// Dispatches on count alone, self included: 1 calls getString(), 2 getString(string), 3
		// getString(int, int) and 4 getString(int, int, string). A call such as obj:getString(5)
		// therefore goes to the string overload, with slot 2 read through GetLuaString.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			string o = obj.getString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.getString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string o = obj.getString(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string o = obj.getString(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Counts above 4 raise a Lua error that names getString.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.Octets.getString");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getString__Int32_Int32_String(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string o = obj.getString(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getString__String(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.getString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// Self plus one string read with GetLuaString. Nothing is pushed, so the call returns no
		// values.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.setString(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getUTF8String(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// Takes only self and pushes the string that getUTF8String returns.
		string o = obj.getUTF8String();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int dump(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.Octets obj = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.Octets");
		// Takes only self and pushes the string that dump returns.
		string o = obj.dump();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setDefaultCharset(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static, so there is no self: the single argument sits in slot 1, and Lua calls it as
		// Octets.setDefaultCharset(value). The call goes to the class, not to any instance.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LANRAREL.Common.Octets.setDefaultCharset(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int main(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static entry with one argument. GetArrayString turns slot 1 into a string[] that is
		// handed to Octets.main, and nothing is pushed.
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
		LANRAREL.Common.Octets.main(arg0);
		return 0;
	}

	/// <summary>
	/// Read by GetClassType on every call; it holds typeof(Octets) for the life of the program.
	/// </summary>
	static System.Type classType = typeof(LANRAREL.Common.Octets);
}
