/*
 * Binds ProtocolComplexType into a Lua state: Register builds tables of static callbacks and
 * installs them under the class's dotted name, after which scripts can create descriptors and use
 * their fields. Every getter takes the target object from stack index 1, every setter reads the
 * assigned value from index 3, and each callback returns the number of results it leaves for Lua.
 * The three nested fields take other descriptors, so a script can build list and map type trees.
 */
using System;
using LuaInterface;
using LANRAREL.Common;

public class LANRAREL_Common_ProtocolComplexTypeWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes so a script can get the reflected type of the bound
	/// class.
	/// </summary>
	private static Type classType = typeof(ProtocolComplexType);

	/// <summary>
	/// Exposes the descriptor to Lua as LANRAREL.Common.ProtocolComplexType, with each public field as
	/// a read/write property.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateLANRAREL_Common_ProtocolComplexType),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("type", get_type, set_type),
			new LuaField("marshal", get_marshal, set_marshal),
			new LuaField("list_elem_type", get_list_elem_type, set_list_elem_type),
			new LuaField("map_key_type", get_map_key_type, set_map_key_type),
			new LuaField("map_value_type", get_map_value_type, set_map_value_type),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Common.ProtocolComplexType", typeof(ProtocolComplexType), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLANRAREL_Common_ProtocolComplexType(IntPtr L)
	{
		// Only a call with no arguments builds an instance; New(5), for example, gives argCount 1
		// and reaches the error below.
		int argCount = LuaDLL.lua_gettop(L);

		if (argCount == 0)
		{
			ProtocolComplexType created = new ProtocolComplexType();
			// Returns 1 because exactly one value, the new descriptor, is left on the stack.
			LuaScriptMgr.PushObject(L, created);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Common.ProtocolComplexType.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast runs before the null check; a null result is reported through NilTargetError,
		// naming the field.
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "type");
		LuaScriptMgr.Push(L, target.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_marshal(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "marshal");
		LuaScriptMgr.Push(L, target.marshal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_list_elem_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "list_elem_type");
		// The nested descriptors go through PushObject, the object overload, unlike the number and
		// string fields, which use Push.
		LuaScriptMgr.PushObject(L, target.list_elem_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_map_key_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "map_key_type");
		LuaScriptMgr.PushObject(L, target.map_key_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_map_value_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "map_value_type");
		LuaScriptMgr.PushObject(L, target.map_value_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "type");
		// Index 3 is the assigned value; the int cast truncates the Lua number toward zero, so 7.9
		// becomes 7 and -7.9 becomes -7.
		target.type = (int)LuaScriptMgr.GetNumber(L, 3);
		// Setters return 0 because an assignment yields no values to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_marshal(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "marshal");
		target.marshal = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_list_elem_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "list_elem_type");
		// The value is converted with GetNetObject as a ProtocolComplexType, so a descriptor made
		// by New can be attached as a child and descriptors can nest to any depth.
		target.list_elem_type = (ProtocolComplexType)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtocolComplexType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_map_key_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "map_key_type");
		target.map_key_type = (ProtocolComplexType)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtocolComplexType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_map_value_type(IntPtr L)
	{
		object self = LuaScriptMgr.GetLuaObject(L, 1);
		ProtocolComplexType target = (ProtocolComplexType)self;
		if (target == null) LuaScriptMgr.NilTargetError(L, "map_value_type");
		target.map_value_type = (ProtocolComplexType)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtocolComplexType));
		return 0;
	}
}
