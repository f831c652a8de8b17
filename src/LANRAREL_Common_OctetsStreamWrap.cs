/*
 * Exposes the stream type LANRAREL.Common.OctetsStream to Lua scripts. Register builds a table of
 * Lua names paired with static callbacks and hands it to LuaScriptMgr.RegisterLib. Each callback
 * reads the stream from stack slot 1 and any arguments from the slots after it, calls the matching
 * stream member, pushes the result and returns how many values it pushed. Overloaded stream
 * members are exposed twice: under a plain name that picks an overload at run time from the
 * argument count and types, and under a suffixed name tied to one overload. Register must run
 * before scripts use these names.
 */
using System;
using LuaInterface;

public class LANRAREL_Common_OctetsStreamWrap
{
	/// <summary>
	/// Builds the name-to-callback table and the empty field table, then registers both in one
	/// call. The Lua keys are the strings in the table, not the C# method names, so renaming a
	/// callback here does not change the script API. Renaming a string does.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The generic entries (position, push, marshal, unmarshal, unmarshal_String) are listed
		// before their suffixed variants. Order in this array does not affect dispatch; each Lua
		// name is bound to exactly one callback. "New" is bound to the constructor wrapper, not to
		// a stream member.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("wrap", wrap),
			new LuaMethod("Clone", Clone),
			new LuaMethod("eos", eos),
			new LuaMethod("position", position),
			new LuaMethod("remain", remain),
			new LuaMethod("push", push),
			new LuaMethod("marshal", marshal),
			new LuaMethod("compact_uint32", compact_uint32),
			new LuaMethod("compact_sint32", compact_sint32),
			new LuaMethod("Begin", Begin),
			new LuaMethod("Rollback", Rollback),
			new LuaMethod("Commit", Commit),
			new LuaMethod("unmarshal_byte", unmarshal_byte),
			new LuaMethod("unmarshal_sbyte", unmarshal_sbyte),
			new LuaMethod("unmarshal_bool", unmarshal_bool),
			new LuaMethod("unmarshal_short", unmarshal_short),
			new LuaMethod("unmarshal_ushort", unmarshal_ushort),
			new LuaMethod("unmarshal_int", unmarshal_int),
			new LuaMethod("unmarshal_uint", unmarshal_uint),
			new LuaMethod("unmarshal_long", unmarshal_long),
			new LuaMethod("unmarshal_ulong", unmarshal_ulong),
			new LuaMethod("unmarshal_float", unmarshal_float),
			new LuaMethod("unmarshal_double", unmarshal_double),
			new LuaMethod("uncompact_uint32", uncompact_uint32),
			new LuaMethod("uncompact_sint32", uncompact_sint32),
			new LuaMethod("unmarshal_Octets", unmarshal_Octets),
			new LuaMethod("unmarshal_MarshalData", unmarshal_MarshalData),
			new LuaMethod("unmarshal_Protocol", unmarshal_Protocol),
			new LuaMethod("unmarshal", unmarshal),
			new LuaMethod("unmarshal_String", unmarshal_String),
			new LuaMethod("position__Int32", position__Int32),
			new LuaMethod("push__Octets", push__Octets),
			new LuaMethod("push__ByteArray", push__ByteArray),
			new LuaMethod("marshal__SByte", marshal__SByte),
			new LuaMethod("marshal__Byte", marshal__Byte),
			new LuaMethod("marshal__Boolean", marshal__Boolean),
			new LuaMethod("marshal__Int16", marshal__Int16),
			new LuaMethod("marshal__UInt16", marshal__UInt16),
			new LuaMethod("marshal__Int32", marshal__Int32),
			new LuaMethod("marshal__UInt32", marshal__UInt32),
			new LuaMethod("marshal__Int64", marshal__Int64),
			new LuaMethod("marshal__UInt64", marshal__UInt64),
			new LuaMethod("marshal__Single", marshal__Single),
			new LuaMethod("marshal__Double", marshal__Double),
			new LuaMethod("marshal__Octets", marshal__Octets),
			new LuaMethod("marshal__String", marshal__String),
			new LuaMethod("marshal__String_String", marshal__String_String),
			new LuaMethod("marshal__MarshalData", marshal__MarshalData),
			new LuaMethod("marshal__Protocol", marshal__Protocol),
			new LuaMethod("unmarshal__Octets", unmarshal__Octets),
			new LuaMethod("unmarshal_String__String", unmarshal_String__String),
			new LuaMethod("unmarshal__Protocol", unmarshal__Protocol),
			new LuaMethod("unmarshal__MarshalData", unmarshal__MarshalData),
			new LuaMethod("New", _CreateLANRAREL_Common_OctetsStream),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Nothing is exposed as a Lua field or property, so scripts reach the stream only through
		// the methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// Registers the library under the dotted name with OctetsStream as its C# type. Octets is
		// passed as the base type, so this binding is registered as derived from the Octets
		// binding.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.OctetsStream", typeof(LANRAREL.Common.OctetsStream), regs, fields, typeof(LANRAREL.Common.Octets));
	}

	/// <summary>
	/// Mono needs this attribute to turn a static method into a native callback that Lua can call,
	/// for example under ahead-of-time compilation. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Common_OctetsStream(IntPtr L)
	{
		// The number of values on the Lua stack chooses the constructor. A script calling New()
		// gets count 0, and New(x) gets count 1.
		int count = LuaDLL.lua_gettop(L);

		// No arguments means the parameterless constructor.
		if (count == 0)
		{
			LANRAREL.Common.OctetsStream obj = new LANRAREL.Common.OctetsStream();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.Octets)))
		{
			// A single Octets argument is checked before the numeric case, so an Octets value
			// never reaches the int branch.
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.Octets));
			LANRAREL.Common.OctetsStream obj = new LANRAREL.Common.OctetsStream(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// A Lua number is a double, so the cast truncates toward zero. For example, New(16.9)
			// calls the int constructor with 16.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			LANRAREL.Common.OctetsStream obj = new LANRAREL.Common.OctetsStream(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other shape, such as two arguments or one string, is reported as a Lua error.
			// The 0 means no results were pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.OctetsStream.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type held in classType rather than looking it up on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int wrap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// wrap is static on the stream type, so slot 1 holds the Octets argument, not a stream,
		// and no self lookup happens.
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Common.Octets));
		LANRAREL.Common.OctetsStream obj = LANRAREL.Common.OctetsStream.wrap(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 and checks it against the type name string, so
		// `s:Clone()` and `OctetsStream.Clone(s)` both work.
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		object o = obj.Clone();
		// Clone's declared result is object, so PushVarObject is used to pick the Lua
		// representation from the value's runtime type.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int eos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The bool result is pushed as a Lua boolean.
		bool o = obj.eos();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int position__Int32(IntPtr L)
	{
		// Exactly two arguments are required, so this name always reaches the int-parameter
		// overload of position.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The new position is truncated toward zero from the Lua number. For example, 7.8 becomes
		// 7. The stream member decides how out-of-range positions are handled.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.position(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int position(IntPtr L)
	{
		// The count alone separates the two position overloads; no type check is made on slot 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// With only self present, the parameterless overload is called and its int result is
			// pushed.
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			int o = obj.position();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			// With two values, slot 2 is read as a number and passed to the int overload. The
			// result of that call is pushed back.
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.position(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.OctetsStream.position");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int remain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The int returned by remain is pushed as a Lua number.
		int o = obj.remain();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int push__Octets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The argument is fetched by expected type rather than checked first. Nothing here picks
		// between overloads, because this name is bound to the Octets overload.
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		LANRAREL.Common.OctetsStream o = obj.push(arg0);
		// The returned stream is pushed, so script calls can be chained on it.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int push(IntPtr L)
	{
		// Dispatch is by count plus CheckTypes over slots 1 and 2. The byte[] branch is tried
		// before the Octets branch, so the first match wins.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(byte[])))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			// A byte array arrives from Lua as a string buffer. Its buffer field supplies the
			// bytes.
			LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
			// If no buffer object is obtained, null is passed on to push unchanged rather than
			// stopping here.
			byte[] arg1 = arg0 != null ? arg0.buffer : null;
			LANRAREL.Common.OctetsStream o = obj.push(arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.Common.Octets)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			// CheckTypes has already matched slot 2, so the value is fetched without a further
			// type argument.
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Common.OctetsStream o = obj.push(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Anything other than two arguments of the listed types ends here.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.OctetsStream.push");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int push__ByteArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// Same conversion as the byte[] branch of push: bytes come from the Lua string buffer, or
		// null when none is returned.
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
		byte[] arg1 = arg0 != null ? arg0.buffer : null;
		LANRAREL.Common.OctetsStream o = obj.push(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__SByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The Lua number is truncated toward zero into an sbyte. For example, -3.9 becomes -3.
		// Values outside -128..127 are not preserved.
		sbyte arg0 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal(IntPtr L)
	{
		// The generic marshal checks, in order, MarshalData, Protocol, string, double and Octets
		// for two arguments, then any three arguments. The first matching branch wins, so
		// reordering these branches changes which overload a script reaches.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.Common.MarshalData)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			// The type was verified by CheckTypes, so GetLuaObject suffices here.
			LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.IO.Protocol)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(string)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			// GetString is used here, while the suffixed string entries use GetLuaString.
			string arg0 = LuaScriptMgr.GetString(L, 2);
			LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(double)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			// A Lua number that reaches this branch is written through the double overload. A
			// script that needs a particular integer width calls the suffixed entries instead, for
			// example marshal__Int32.
			double arg0 = (double)LuaDLL.lua_tonumber(L, 2);
			LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.Common.Octets)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Any three arguments land here without a type check. Both slots 2 and 3 are read as
			// strings for the two-string overload.
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			LANRAREL.Common.OctetsStream o = obj.marshal(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// One, four or more arguments, or two of an unlisted type, raise a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.OctetsStream.marshal");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Byte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated into a byte. For example, 65.7 becomes 65. It is only preserved
		// within 0..255.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Boolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The Lua value is converted to bool by GetBoolean before the bool overload is called.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Int16(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated into a short. For example, 1000.5 becomes 1000. It is only
		// preserved within -32768..32767.
		short arg0 = (short)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__UInt16(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated into a ushort. It is only preserved within 0..65535.
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated toward zero into an int. For example, -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__UInt32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated into a uint. Negative numbers are outside its range and are not
		// preserved.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The 64-bit value is read with GetLong instead of a double cast.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__UInt64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The unsigned 64-bit value is read with GetULong instead of a double cast.
		ulong arg0 = LuaScriptMgr.GetULong(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Single(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The double is narrowed to float. For example, 0.1 is stored as the nearest float rather
		// than the exact double.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Double(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// Lua numbers are already doubles, so only the cast to double applies before the double
		// overload is called.
		double arg0 = (double)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int compact_uint32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated into a uint before compact_uint32 is called. The encoding itself
		// belongs to the stream type.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.compact_uint32(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int compact_sint32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The value is truncated into an int before compact_sint32 is called. Negative values keep
		// their sign.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LANRAREL.Common.OctetsStream o = obj.compact_sint32(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Octets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// This entry is bound to the Octets overload, with the argument fetched by expected type.
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The string is read with GetLuaString and passed to the single-string overload.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__String_String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The two strings from slots 2 and 3 are passed in the same order to the two-string
		// overload.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__MarshalData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// This entry is bound to the MarshalData overload, with the argument fetched by expected
		// type.
		LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.MarshalData));
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int marshal__Protocol(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// This entry is bound to the Protocol overload, with the argument fetched by expected
		// type.
		LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		LANRAREL.Common.OctetsStream o = obj.marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Begin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// Only self is taken. The stream returned by Begin is pushed back to the script.
		LANRAREL.Common.OctetsStream o = obj.Begin();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Rollback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// Only self is taken. The stream returned by Rollback is pushed back to the script.
		LANRAREL.Common.OctetsStream o = obj.Rollback();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Commit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// Only self is taken. The stream returned by Commit is pushed back to the script.
		LANRAREL.Common.OctetsStream o = obj.Commit();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_byte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The readers from here on take only self, call one stream reader and push its typed
		// result. How bytes are read and what happens at the end of data is decided by the stream
		// type.
		byte o = obj.unmarshal_byte();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_sbyte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The sbyte result is pushed as a Lua number, with its sign kept.
		sbyte o = obj.unmarshal_sbyte();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_bool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The bool result is pushed as a Lua boolean.
		bool o = obj.unmarshal_bool();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_short(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		short o = obj.unmarshal_short();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_ushort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		ushort o = obj.unmarshal_ushort();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_int(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		int o = obj.unmarshal_int();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_uint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		uint o = obj.unmarshal_uint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_long(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The long result is pushed through the long Push overload.
		long o = obj.unmarshal_long();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_ulong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The ulong result is pushed through the ulong Push overload.
		ulong o = obj.unmarshal_ulong();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_float(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		float o = obj.unmarshal_float();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_double(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		double o = obj.unmarshal_double();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int uncompact_uint32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// uncompact_uint32 returns a uint, which is pushed as a Lua number.
		uint o = obj.uncompact_uint32();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int uncompact_sint32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// uncompact_sint32 returns an int, which is pushed as a Lua number.
		int o = obj.uncompact_sint32();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_Octets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The Octets result is pushed as an object reference, not as a Lua string.
		LANRAREL.Common.Octets o = obj.unmarshal_Octets();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_MarshalData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		LANRAREL.Common.MarshalData o = obj.unmarshal_MarshalData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_Protocol(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		// The Protocol result is pushed as an object reference.
		LANRAREL.IO.Protocol o = obj.unmarshal_Protocol();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal__Octets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.Octets));
		// The Octets overload of unmarshal returns the stream itself, so the push yields a stream,
		// not the Octets argument.
		LANRAREL.Common.OctetsStream o = obj.unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal(IntPtr L)
	{
		// The generic unmarshal tries MarshalData, then Protocol, then Octets for two arguments.
		// The pushed type follows the branch: MarshalData or Protocol for the first two, and the
		// stream for the Octets branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.Common.MarshalData)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetLuaObject(L, 2);
			// The MarshalData that unmarshal returns is pushed, not the stream.
			LANRAREL.Common.MarshalData o = obj.unmarshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.IO.Protocol)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetLuaObject(L, 2);
			// The Protocol that unmarshal returns is pushed, not the stream.
			LANRAREL.IO.Protocol o = obj.unmarshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LANRAREL.Common.OctetsStream), typeof(LANRAREL.Common.Octets)))
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			LANRAREL.Common.Octets arg0 = (LANRAREL.Common.Octets)LuaScriptMgr.GetLuaObject(L, 2);
			LANRAREL.Common.OctetsStream o = obj.unmarshal(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.OctetsStream.unmarshal");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_String(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With only self, the parameterless string reader is called.
		if (count == 1)
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			string o = obj.unmarshal_String();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
			// With two values, slot 2 is read as a string and passed through unchanged. The count
			// alone decides the branch.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.unmarshal_String(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.OctetsStream.unmarshal_String");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal_String__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Exactly two arguments are required, so this name always reaches the string-parameter
		// overload.
		string o = obj.unmarshal_String(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal__Protocol(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		LANRAREL.IO.Protocol arg0 = (LANRAREL.IO.Protocol)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.IO.Protocol));
		// This entry is bound to the Protocol overload. The Protocol it returns is pushed.
		LANRAREL.IO.Protocol o = obj.unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int unmarshal__MarshalData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Common.OctetsStream obj = (LANRAREL.Common.OctetsStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Common.OctetsStream");
		LANRAREL.Common.MarshalData arg0 = (LANRAREL.Common.MarshalData)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Common.MarshalData));
		// This entry is bound to the MarshalData overload. The MarshalData it returns is pushed.
		LANRAREL.Common.MarshalData o = obj.unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Cached once when the class is initialized and returned by GetClassType on each call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Common.OctetsStream);
}
