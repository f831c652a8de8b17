/*
 * Binds the server role id record to Lua in the same shape as the other wrappers. Register lists
 * four methods and two read-write fields and registers them with MarshalData as the base type.
 * Field callbacks take the target from stack slot 1, and setters take the value from slot 3.
 * roleId is read with GetLong, while serverId is cast from a Lua number to int.
 */
using LuaInterface;
using System;
using System.Text;


/// <summary>
/// Exposes LANRAREL.Realm.GServerRoleId to Lua: a role id paired with the id of the server it belongs
/// to.
/// </summary>
public class LANRAREL_Realm_GServerRoleIdWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GServerRoleId),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("roleId", get_roleId, set_roleId),
			new LuaField("serverId", get_serverId, set_serverId),
		};

		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GServerRoleId", typeof(LANRAREL.Realm.GServerRoleId), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GServerRoleId(IntPtr L)
	{
		// Only New() with no arguments builds an object; passing any argument sends the call to
		// luaL_error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GServerRoleId obj = new LANRAREL.Realm.GServerRoleId();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GServerRoleId.New");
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
	static int get_roleId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerRoleId o = (LANRAREL.Realm.GServerRoleId)obj;
		// A nil target in slot 1 casts to null and is reported through NilTargetError under the
		// field name.
		if(o == null) LuaScriptMgr.NilTargetError(L, "roleId");
		LuaScriptMgr.Push(L, o.roleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerRoleId o = (LANRAREL.Realm.GServerRoleId)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "serverId");
		LuaScriptMgr.Push(L, o.serverId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerRoleId o = (LANRAREL.Realm.GServerRoleId)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "roleId");
		// roleId is read through GetLong, unlike serverId below, so it is not cut down by an int
		// cast.
		o.roleId = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GServerRoleId o = (LANRAREL.Realm.GServerRoleId)obj;
		if(o == null) LuaScriptMgr.NilTargetError(L, "serverId");
		// serverId is cast to int, so a Lua value of 12.9 is stored as 12.
		o.serverId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// The object itself must be the only argument, as in id:GetDataType().
		LuaScriptMgr.CheckArgsCount(L, 1);
		LANRAREL.Realm.GServerRoleId obj = (LANRAREL.Realm.GServerRoleId)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GServerRoleId");
		Int32 o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Expects the object plus a StringBuilder, as in id:AppendTo(sb). The call is forwarded to
		// the record's AppendTo, and the builder it returns is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GServerRoleId obj = (LANRAREL.Realm.GServerRoleId)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GServerRoleId");
		StringBuilder arg0 = (StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(StringBuilder));
		StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	static Type classType = typeof(LANRAREL.Realm.GServerRoleId);
}
