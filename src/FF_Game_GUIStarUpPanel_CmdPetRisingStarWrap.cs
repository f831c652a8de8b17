/*
 * Exposes the nested command type GUIStarUpPanel.CmdPetRisingStar to Lua as
 * FF.Game.GUIStarUpPanel.CmdPetRisingStar, with CmdUniversal as its base type. Lua can create an
 * instance with New() and then drive its preload, show and hide hooks. Each hook callback takes
 * the command from slot 1 as a plain .NET object and forwards any further argument unchanged.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using LuaInterface;
using CmdPetRisingStar = CALTAVIA.Game.GUIStarUpPanel.CmdPetRisingStar;

public class FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("OnHide", new LuaCSFunction(FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.OnHide)),
			new LuaMethod("OnPreloadBeforeShow", new LuaCSFunction(FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.OnPreloadBeforeShow)),
			new LuaMethod("OnShow", new LuaCSFunction(FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.OnShow)),
			new LuaMethod("OnFirstBeforeShow", new LuaCSFunction(FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.OnFirstBeforeShow)),
			new LuaMethod("New", new LuaCSFunction(FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap._CreateFF_Game_GUIStarUpPanel_CmdPetRisingStar)),
			new LuaMethod("GetClassType", new LuaCSFunction(FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.GetClassType))
		};
		// The field table is empty, so no member of the command is readable or writable from Lua
		// through this registration.
		LuaField[] array2 = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIStarUpPanel.CmdPetRisingStar", typeof(CmdPetRisingStar), array, array2, typeof(CmdUniversal));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFF_Game_GUIStarUpPanel_CmdPetRisingStar(IntPtr L)
	{
		// lua_gettop gives the number of arguments. Only New() with no arguments creates an
		// instance, and any argument makes the call raise an error naming the method.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CmdPetRisingStar obj = new CmdPetRisingStar();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIStarUpPanel.CmdPetRisingStar.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, FF_Game_GUIStarUpPanel_CmdPetRisingStarWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnHide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The receiver is fetched as a .NET object rather than a Unity object, since the command
		// is created with new.
		CmdPetRisingStar cmdPetRisingStar = (CmdPetRisingStar)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIStarUpPanel.CmdPetRisingStar");
		cmdPetRisingStar.OnHide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPreloadBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CmdPetRisingStar cmdPetRisingStar = (CmdPetRisingStar)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIStarUpPanel.CmdPetRisingStar");
		// Slot 2 must hold a wrapped IList<IBundleLoadOperation>, which is passed straight to the
		// command.
		IList<IBundleLoadOperation> op = (IList<IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 2, typeof(IList<IBundleLoadOperation>));
		cmdPetRisingStar.OnPreloadBeforeShow(op);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CmdPetRisingStar cmdPetRisingStar = (CmdPetRisingStar)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIStarUpPanel.CmdPetRisingStar");
		cmdPetRisingStar.OnShow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnFirstBeforeShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CmdPetRisingStar cmdPetRisingStar = (CmdPetRisingStar)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIStarUpPanel.CmdPetRisingStar");
		// Slot 2 is the parent window, read as a Unity object of type GUIWindow.
		GUIWindow parent = (GUIWindow)LuaScriptMgr.GetUnityObject(L, 2, typeof(GUIWindow));
		cmdPetRisingStar.OnFirstBeforeShow(parent);
		return 0;
	}

	private static Type classType = typeof(CmdPetRisingStar);
}
