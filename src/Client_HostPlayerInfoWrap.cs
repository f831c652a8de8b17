/*
 * Exposes Client.HostPlayerInfo to Lua as a subtype of Client.PlayerInfo, with Dispose, an
 * overloaded New and four read-only pet fields. The constructor wrapper picks one of three C#
 * constructors by argument count and, for a single argument, by its runtime type. Each getter
 * reads the instance from stack index 1 and pushes a single value.
 */
using System;
using LuaInterface;

public class Client_HostPlayerInfoWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("New", _CreateClient_HostPlayerInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so the pet fields are read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PetName", get_PetName, null),
			new LuaField("PetId", get_PetId, null),
			new LuaField("PetStar", get_PetStar, null),
			new LuaField("PetLevel", get_PetLevel, null),
		};

		LuaScriptMgr.RegisterLib(L, "Client.HostPlayerInfo", typeof(Client.HostPlayerInfo), regs, fields, typeof(Client.PlayerInfo));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClient_HostPlayerInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The branches are tested in order, so a single FightRoleInfo object always takes the
		// first constructor.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FightRoleInfo)))
		{
			CALTAVIA.FightRoleInfo arg0 = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.FightRoleInfo));
			Client.HostPlayerInfo obj = new Client.HostPlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaInterface.LuaTable)))
		{
			CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
			Client.HostPlayerInfo obj = new Client.HostPlayerInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.DataRoleRun arg0 = (CALTAVIA.DataRoleRun)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataRoleRun));
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			Client.HostPlayerInfo obj = new Client.HostPlayerInfo(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any count other than 1 or 3, or a single argument matching neither type, raises this Lua
		// error.
		LuaDLL.luaL_error(L, "invalid arguments to method: Client.HostPlayerInfo.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.HostPlayerInfo obj = (Client.HostPlayerInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "PetName");

		// The Push overload is chosen by the property's static type; PetId, PetStar and PetLevel
		// follow the same pattern.
		LuaScriptMgr.Push(L, obj.PetName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.HostPlayerInfo obj = (Client.HostPlayerInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "PetId");

		LuaScriptMgr.Push(L, obj.PetId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetStar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.HostPlayerInfo obj = (Client.HostPlayerInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "PetStar");

		LuaScriptMgr.Push(L, obj.PetStar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Client.HostPlayerInfo obj = (Client.HostPlayerInfo)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "PetLevel");

		LuaScriptMgr.Push(L, obj.PetLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Only the instance is expected, so scripts call info:Dispose() with no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Client.HostPlayerInfo obj = (Client.HostPlayerInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "Client.HostPlayerInfo");
		obj.Dispose();
		return 0;
	}

	static Type classType = typeof(Client.HostPlayerInfo);
}
