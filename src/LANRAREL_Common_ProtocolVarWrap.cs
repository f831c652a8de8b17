/*
 * Binds ProtocolVar into a Lua state under its dotted name, exposing a no-argument New,
 * GetClassType, and read/write name and field properties. Getters take the instance from stack
 * index 1; setters take the new value from index 3 and push nothing back. The field property
 * carries a ProtocolComplexType, so a script can pair a name with a descriptor built through the
 * other binding.
 */
using System;
using LuaInterface;
using LANRAREL.Common;

public class LANRAREL_Common_ProtocolVarWrap
{
	private static Type classType = typeof(ProtocolVar);

	/// <summary>
	/// Has to run in a Lua state before scripts use LANRAREL.Common.ProtocolVar; the field setter
	/// expects objects of the ProtocolComplexType binding.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLANRAREL_Common_ProtocolVar),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", get_name, set_name),
			new LuaField("field", get_field, set_field),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.ProtocolVar", typeof(ProtocolVar), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLANRAREL_Common_ProtocolVar(IntPtr L)
	{
		int argCount = LuaDLL.lua_gettop(L);

		// Arguments are rejected rather than used: New('x') raises the error below.
		if (argCount == 0)
		{
			ProtocolVar created = new ProtocolVar();
			LuaScriptMgr.PushObject(L, created);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.ProtocolVar.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolVar target = (ProtocolVar)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "name");
		LuaScriptMgr.Push(L, target.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_field(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolVar target = (ProtocolVar)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "field");
		LuaScriptMgr.PushObject(L, target.field);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolVar target = (ProtocolVar)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "name");
		target.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_field(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolVar target = (ProtocolVar)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "field");
		// The value at index 3 is converted with GetNetObject as a ProtocolComplexType and stored
		// in field.
		target.field = (ProtocolComplexType)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtocolComplexType));
		return 0;
	}
}
