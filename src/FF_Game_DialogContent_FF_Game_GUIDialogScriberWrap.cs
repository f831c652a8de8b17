/*
 * Makes DialogContent<GUIDialogScriber> reachable from Lua under an underscore library name, with
 * SetControl, GetClassType and getter-only ControlType and Control fields. Its New only raises an
 * error, so instances come from C#. Every callback returns the number of values it left on the Lua
 * stack.
 */
using System;
using LuaInterface;

public class FF_Game_DialogContent_FF_Game_GUIDialogScriberWrap
{
	/// <summary>
	/// Computed once so that each GetClassType call pushes the same closed generic Type.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber>);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SetControl", SetControl),
			new LuaMethod("New", _CreateFF_Game_DialogContent_FF_Game_GUIDialogScriber),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("ControlType", get_ControlType, null),
			new LuaField("Control", get_Control, null),
		};

		// The non-generic DialogContent is given as the final type argument. The dotted name in
		// the messages differs from this underscore name.
		LuaScriptMgr.RegisterLib(L, "FF_Game_DialogContent_FF_Game_GUIDialogScriber", typeof(CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber>), regs, fields, typeof(CALTAVIA.Game.DialogContent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_DialogContent_FF_Game_GUIDialogScriber(System.IntPtr L)
	{
		// Script construction is refused by raising this Lua error.
		LuaDLL.luaL_error(L, "FF.Game.DialogContent<FF.Game.GUIDialogScriber> class does not have a constructor function");
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ControlType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber> obj = (CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber>)o;

		// NilTargetError receives "ControlType" when the instance is null.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ControlType");

		LuaScriptMgr.Push(L, obj.ControlType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Control(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber> obj = (CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber>)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Control");

		// One value, the control, is pushed, so the getter returns 1.
		LuaScriptMgr.Push(L, obj.Control);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetControl(System.IntPtr L)
	{
		// Exactly two slots are expected: the instance, then the control.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber> obj = (CALTAVIA.Game.DialogContent<CALTAVIA.Game.GUIDialogScriber>)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.Game.DialogContent<FF.Game.GUIDialogScriber>");
		// The control is fetched as a Unity object of type GUIDialogControl.
		CALTAVIA.Game.GUIDialogControl arg0 = (CALTAVIA.Game.GUIDialogControl)LuaScriptMgr.GetUnityObject(L, 2, typeof(CALTAVIA.Game.GUIDialogControl));
		obj.SetControl(arg0);
		// Returns 0 since no result is pushed.
		return 0;
	}
}
