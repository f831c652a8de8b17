/*
 * Exposes the command class CmdFurnaceReborn, nested in GUIFurnace, to Lua with only a constructor
 * and a type query and no fields, registered with CmdFurnace as its base.
 */
using System;
using LuaInterface;

public class FF_Game_GUIFurnace_CmdFurnaceRebornWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIFurnace_CmdFurnaceReborn),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIFurnace.CmdFurnaceReborn", typeof(CALTAVIA.Game.GUIFurnace.CmdFurnaceReborn), regs, fields, typeof(CALTAVIA.Game.GUIFurnace.CmdFurnace));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIFurnace_CmdFurnaceReborn(IntPtr L)
	{
		// New accepts no arguments: FF.Game.GUIFurnace.CmdFurnaceReborn.New() pushes a fresh
		// command, while any argument raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.GUIFurnace.CmdFurnaceReborn obj = new CALTAVIA.Game.GUIFurnace.CmdFurnaceReborn();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIFurnace.CmdFurnaceReborn.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(CALTAVIA.Game.GUIFurnace.CmdFurnaceReborn);
}
