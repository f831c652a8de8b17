/*
 * Exposes CmdPetRename to Lua as FF.Game.GUIRename.CmdPetRename, with CmdUniversal as its base
 * type. Lua creates the command with New and no arguments. It can read ShowRandomName, fetch the
 * rename cost, test a candidate name and then commit it. Because the command is a plain .NET
 * object and not a Unity component, the methods fetch it with GetNetObjectSelf.
 */
using System;
using LuaInterface;

public class FF_Game_GUIRename_CmdPetRenameWrap
{
	public static void Register(System.IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetCost", GetCost),
			new LuaMethod("CheckNameValidate", CheckNameValidate),
			new LuaMethod("CommitRename", CommitRename),
			new LuaMethod("New", _CreateFF_Game_GUIRename_CmdPetRename),
			new LuaMethod("GetClassType", GetClassType),
		};

		// ShowRandomName is registered with a null setter, so it is read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ShowRandomName", get_ShowRandomName, null),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIRename.CmdPetRename", typeof(CALTAVIA.Game.GUIRename.CmdPetRename), regs, fields, typeof(CALTAVIA.Unity.CmdUniversal));
	}

	/// <summary>
	/// Only a call with no arguments builds a command. Any arguments at all, even one, raise a Lua
	/// error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIRename_CmdPetRename(IntPtr L)
    {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.GUIRename.CmdPetRename obj = new CALTAVIA.Game.GUIRename.CmdPetRename();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{ 
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIRename.CmdPetRename.New");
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
	static int get_ShowRandomName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIRename.CmdPetRename obj = (CALTAVIA.Game.GUIRename.CmdPetRename)o;
		if(obj == null) LuaScriptMgr.NilTargetError(L, "ShowRandomName");
		LuaScriptMgr.Push(L, obj.ShowRandomName);
		return 1;
	}

	/// <summary>
	/// The whole ConfCost array is pushed as a single return value, so Lua receives one array
	/// object and not one value per entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIRename.CmdPetRename obj = (CALTAVIA.Game.GUIRename.CmdPetRename)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIRename.CmdPetRename");
		CALTAVIA.ConfCost[] o = obj.GetCost();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the name straight to the command and returns its boolean verdict. The caller can use
	/// this before CommitRename, which returns nothing to report rejection.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckNameValidate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIRename.CmdPetRename obj = (CALTAVIA.Game.GUIRename.CmdPetRename)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIRename.CmdPetRename");
		string newName = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.CheckNameValidate(newName);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the instance and the new name and pushes no result back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRename(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIRename.CmdPetRename obj = (CALTAVIA.Game.GUIRename.CmdPetRename)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIRename.CmdPetRename");
		string newName = LuaScriptMgr.GetLuaString(L, 2);
		obj.CommitRename(newName);
		return 0;
	}

	static System.Type classType = typeof(CALTAVIA.Game.GUIRename.CmdPetRename);
}
