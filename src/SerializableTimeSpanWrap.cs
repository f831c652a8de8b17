/*
 * Exposes CALTAVIA.SerializableTimeSpan to Lua scripts through LuaInterface. Register passes a
 * method table and a read-only field table to LuaScriptMgr.RegisterLib under the Lua name
 * "SerializableTimeSpan". Each callback then reads its arguments from the Lua stack at L, calls
 * the matching member and pushes any result. It returns how many values it pushed. Instance
 * methods expect the object in stack slot 1 and check the total argument count first.
 */
using System;
using LuaInterface;
using CALTAVIA;

public class SerializableTimeSpanWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ToTimeSpan", ToTimeSpan),
			new LuaMethod("GetSchema", GetSchema),
			new LuaMethod("ReadXml", ReadXml),
			new LuaMethod("WriteXml", WriteXml),
			new LuaMethod("New", _CreateSerializableTimeSpan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Ticks", get_Ticks, null),
			new LuaField("Seconds", get_Seconds, null),
		};

		LuaScriptMgr.RegisterLib(L, "SerializableTimeSpan", typeof(CALTAVIA.SerializableTimeSpan), methods, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSerializableTimeSpan(IntPtr L)
	{
		// Picks the constructor by argument count. One argument is read as a long and passed to
		// the one-argument constructor. Zero arguments give the parameterless value. Any other
		// count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			long arg0 = LuaScriptMgr.GetLong(L, 1);
			CALTAVIA.SerializableTimeSpan obj = new CALTAVIA.SerializableTimeSpan(arg0);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 0)
		{
			LuaScriptMgr.PushValue(L, new CALTAVIA.SerializableTimeSpan());
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SerializableTimeSpan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ticks(IntPtr L)
	{
		// Slot 1 holds the instance whose property is read; a missing instance is reported through
		// NilTargetError.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaScriptMgr.NilTargetError(L, "Ticks");
		}

		CALTAVIA.SerializableTimeSpan obj = (CALTAVIA.SerializableTimeSpan)o;
		LuaScriptMgr.Push(L, obj.Ticks);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Seconds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaScriptMgr.NilTargetError(L, "Seconds");
		}

		CALTAVIA.SerializableTimeSpan obj = (CALTAVIA.SerializableTimeSpan)o;
		LuaScriptMgr.Push(L, obj.Seconds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToTimeSpan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SerializableTimeSpan obj = (CALTAVIA.SerializableTimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "SerializableTimeSpan");
		System.TimeSpan o = obj.ToTimeSpan();
		// The converted System.TimeSpan is pushed with PushValue, as the constructor's result is.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSchema(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.SerializableTimeSpan obj = (CALTAVIA.SerializableTimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "SerializableTimeSpan");
		System.Xml.Schema.XmlSchema o = obj.GetSchema();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadXml(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SerializableTimeSpan obj = (CALTAVIA.SerializableTimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "SerializableTimeSpan");
		// Slot 2 must hold an XmlReader wrapped as a .NET object; GetNetObject fetches it with
		// that type.
		System.Xml.XmlReader arg0 = (System.Xml.XmlReader)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Xml.XmlReader));
		obj.ReadXml(arg0);
		// Writes obj back into slot 1 after ReadXml has changed it, so the Lua-side value holds
		// what was read.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteXml(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.SerializableTimeSpan obj = (CALTAVIA.SerializableTimeSpan)LuaScriptMgr.GetNetObjectSelf(L, 1, "SerializableTimeSpan");
		System.Xml.XmlWriter arg0 = (System.Xml.XmlWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Xml.XmlWriter));
		obj.WriteXml(arg0);
		// Written back the same way as in ReadXml; nothing is pushed, so the call returns 0.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Returned to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.SerializableTimeSpan);
}
