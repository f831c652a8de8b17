/*
 * Exposes the .NET class CALTAVIA.Game.GUIComposeAndTransformMain.Cmd to Lua under the name
 * FF.Game.GUIComposeAndTransformMain.Cmd. Register builds a table of callable methods and a table
 * of get/set field pairs, then hands both to LuaScriptMgr.RegisterLib with CmdBase as the
 * registered base type. Each callback takes the Lua state, reads its arguments from stack slots
 * and converts them to .NET values. It then calls the wrapped member and returns the number of
 * results it pushed.
 */
using System;
using LuaInterface;

public class FF_Game_GUIComposeAndTransformMain_CmdWrap
{
	public static void Register(IntPtr L)
	{
		// Each Lua-visible name maps to a static callback here; New acts as the constructor and
		// GetClassType hands back the System.Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CmdIDRequiredOnShow", CmdIDRequiredOnShow),
			new LuaMethod("CreateRequiredCmd", CreateRequiredCmd),
			new LuaMethod("New", _CreateFF_Game_GUIComposeAndTransformMain_Cmd),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter, so all three are readable and writable from
		// Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gemCmd", get_gemCmd, set_gemCmd),
			new LuaField("superweaponTransformCmd", get_superweaponTransformCmd, set_superweaponTransformCmd),
			new LuaField("currentTab", get_currentTab, set_currentTab),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIComposeAndTransformMain.Cmd", typeof(CALTAVIA.Game.GUIComposeAndTransformMain.Cmd), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFF_Game_GUIComposeAndTransformMain_Cmd(IntPtr L)
	{
		// lua_gettop gives the argument count; only a call with no arguments builds an object, and
		// any argument makes it raise a Lua error that names the method.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = new CALTAVIA.Game.GUIComposeAndTransformMain.Cmd();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIComposeAndTransformMain.Cmd.New");
		}

		return 0;
	}

	/// <summary>
	/// The Type is stored once in a static field, so every GetClassType call pushes the same
	/// object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIComposeAndTransformMain.Cmd);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gemCmd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)o;

		// A nil target is reported through NilTargetError, naming the field being read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "gemCmd");
		LuaScriptMgr.PushObject(L, obj.gemCmd);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_superweaponTransformCmd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "superweaponTransformCmd");
		LuaScriptMgr.PushObject(L, obj.superweaponTransformCmd);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentTab(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "currentTab");
		// The enum travels to Lua as its integer value, so scripts compare it against numbers, not
		// member names.
		LuaScriptMgr.Push(L, (int)obj.currentTab);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemCmd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "gemCmd");
		// Setters take the target from slot 1 and the new value from slot 3; slot 2 is not read.
		// Here the value is fetched as a GUIGemCompose.Cmd and cast.
		obj.gemCmd = (CALTAVIA.Game.GUIGemCompose.Cmd)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Game.GUIGemCompose.Cmd));

        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_superweaponTransformCmd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "superweaponTransformCmd");
		obj.superweaponTransformCmd = (CALTAVIA.Unity.CmdUniversal)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.Unity.CmdUniversal));

        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentTab(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)o;

		if (obj == null) LuaScriptMgr.NilTargetError(L, "currentTab");
		// The Lua number is truncated to int before it becomes a Tab, so 2.9 gives 2, and any
		// integer is accepted even if Tab names no such member.
		obj.currentTab = (CALTAVIA.Game.GUIComposeAndTransformMain.Tab)(int)LuaScriptMgr.GetNumber(L, 3);

        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CmdIDRequiredOnShow(IntPtr L)
	{
		// The count includes self, so this method takes no arguments beyond the object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIComposeAndTransformMain.Cmd");
		// The whole enumerable is pushed as a single result rather than spread into separate Lua
		// values.
		System.Collections.Generic.IEnumerable<CALTAVIA.CmdID> o = obj.CmdIDRequiredOnShow();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateRequiredCmd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIComposeAndTransformMain.Cmd obj = (CALTAVIA.Game.GUIComposeAndTransformMain.Cmd)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.GUIComposeAndTransformMain.Cmd");
		// The CmdID is built from a Lua number truncated to int, so a script passes the ID's
		// numeric value.
		CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Unity.CmdBase o = obj.CreateRequiredCmd(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
