/*
 * Exposes GUIChargeMonthCard.Cmd to Lua as FF.Game.GUIChargeMonthCard.Cmd, with CmdBase as its
 * base type and no fields. Lua can create instances through New and read the runtime type through
 * GetClassType.
 */
using System;
using LuaInterface;

public class FF_Game_GUIChargeMonthCard_CmdWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("New", _CreateFF_Game_GUIChargeMonthCard_Cmd),
		new LuaMethod("GetClassType", GetClassType),
	};

		LuaField[] fields = new LuaField[]{
	};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIChargeMonthCard.Cmd", typeof(CALTAVIA.Game.GUIChargeMonthCard.Cmd), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIChargeMonthCard_Cmd(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts only a call with nothing on the stack; a count of 1 or more raises a Lua
		// error and pushes nothing.
		if (count == 0)
		{
			CALTAVIA.Game.GUIChargeMonthCard.Cmd obj = new CALTAVIA.Game.GUIChargeMonthCard.Cmd();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIChargeMonthCard.Cmd.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	static Type classType = typeof(CALTAVIA.Game.GUIChargeMonthCard.Cmd);
}
