/*
 * Binds CALTAVIA.Unity.GUIWindow to Lua as FF.Unity.GUIWindow, registered with GUIView as its base
 * type. Register lists instance methods for command IDs, tutorial steps, button lookup, scale
 * animation, UI panel bookkeeping and teardown, plus one static panel comparer. It also lists four
 * fields, of which IsVisible and IsNodeActive are read-only. Field accessors fetch the target with
 * GetLuaObject and a plain cast, while method callbacks use GetUnityObjectSelf on slot 1. Every
 * callback returns the count of values it pushed: 1 when there is a result, and 0 for void calls
 * and setters.
 */
using System;
using LuaInterface;

public class EvdeDor_GUIWindowWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetNode", GetNode),
			new LuaMethod("GetParentCmd", GetParentCmd),
			new LuaMethod("SetCmdID", SetCmdID),
			new LuaMethod("GetCmdID", GetCmdID),
			new LuaMethod("PlayWindowScaleAnimation", PlayWindowScaleAnimation),
			new LuaMethod("OnClickLockBack", OnClickLockBack),
			new LuaMethod("GetButton", GetButton),
			new LuaMethod("StartTutorialStep", StartTutorialStep),
			new LuaMethod("FinishTutorialStep", FinishTutorialStep),
			new LuaMethod("DoTutorialStep", DoTutorialStep),
			new LuaMethod("FinishParent", FinishParent),
			new LuaMethod("HideCurrentSceneLight", HideCurrentSceneLight),
			new LuaMethod("PrepareToDestroy", PrepareToDestroy),
			new LuaMethod("AddUIPanel", AddUIPanel),
			new LuaMethod("RemoveUIPanel", RemoveUIPanel),
			new LuaMethod("SortUIPanels", SortUIPanels),
			new LuaMethod("PanelCompareFunc", PanelCompareFunc),
			new LuaMethod("ChangeRenderQueue", ChangeRenderQueue),
			new LuaMethod("New", _CreateEvdeDor_GUIWindow),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null setter leaves IsVisible and IsNodeActive read-only from Lua, while Bundle and ID
		// get both accessors.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsVisible", get_IsVisible, null),
			new LuaField("IsNodeActive", get_IsNodeActive, null),
			new LuaField("Bundle", get_Bundle, set_Bundle),
			new LuaField("ID", get_ID, set_ID),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Unity.GUIWindow", typeof(CALTAVIA.Unity.GUIWindow), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvdeDor_GUIWindow(IntPtr L)
	{
		// New always raises a Lua error, so scripts can only use GUIWindow instances handed over
		// from C#.
		LuaDLL.luaL_error(L, "FF.Unity.GUIWindow class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsVisible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A plain cast is used, so a different .NET type in slot 1 throws InvalidCastException,
		// while a null reaches the NilTargetError check.
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsVisible");
		LuaScriptMgr.Push(L, obj.IsVisible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNodeActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsNodeActive");
		LuaScriptMgr.Push(L, obj.IsNodeActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Bundle");
		LuaScriptMgr.Push(L, obj.Bundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ID");
		// ID is pushed as its int value, so Lua sees a plain number; set_ID converts it back.
		LuaScriptMgr.Push(L, (int)obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Bundle");
		// Setters read the value from slot 3, because a Lua field assignment puts the target in
		// slot 1 and the field name in slot 2.
		obj.Bundle = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ID");
		// The number is truncated to int before it becomes a WindowID, so 7.8 stores 7, and values
		// with no named WindowID member are still stored.
		obj.ID = (CALTAVIA.WindowID)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// CheckArgsCount counts the window in slot 1, so a count of 1 means GetNode takes no
		// further arguments.
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		CALTAVIA.Unity.UINode o = obj.GetNode();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetParentCmd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		CALTAVIA.Unity.CmdBase o = obj.GetParentCmd();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCmdID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCmdID(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCmdID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		// The CmdID is handed to Push as the enum itself, unlike get_ID, which casts to int first.
		CALTAVIA.CmdID o = obj.GetCmdID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayWindowScaleAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		// Slot 2 is read as a Vector3 and slot 3 as a bool, and the AnimationBase result is pushed
		// with PushObject so Lua receives a reference to it.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Unity.AnimationBase o = obj.PlayWindowScaleAnimation(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClickLockBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		obj.OnClickLockBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The index in slot 3 is truncated to int, so 1.5 becomes 1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = obj.GetButton(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTutorialStep(IntPtr L)
	{
		// StartTutorialStep, FinishTutorialStep and DoTutorialStep all take the same slots: the
		// window, a string in slot 2 and a truncated int in slot 3, and none of them pushes a
		// result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.StartTutorialStep(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FinishTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.FinishTutorialStep(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoTutorialStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTutorialStep(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FinishParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		// GetVarObject accepts any Lua value, so the first argument of FinishParent has no fixed
		// type at this boundary.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.FinishParent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideCurrentSceneLight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		bool o = obj.HideCurrentSceneLight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrepareToDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		obj.PrepareToDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddUIPanel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		// The panel in slot 2 is fetched with GetUnityObject typed as UIPanel, and RemoveUIPanel
		// reads its argument the same way.
		UIPanel arg0 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIPanel));
		obj.AddUIPanel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveUIPanel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		UIPanel arg0 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIPanel));
		obj.RemoveUIPanel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortUIPanels(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		obj.SortUIPanels();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PanelCompareFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// PanelCompareFunc is static on GUIWindow, so no window is read and both counted slots are
		// UIPanels.
		UIPanel arg0 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIPanel));
		UIPanel arg1 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIPanel));
		int o = CALTAVIA.Unity.GUIWindow.PanelCompareFunc(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeRenderQueue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Unity.GUIWindow obj = (CALTAVIA.Unity.GUIWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Unity.GUIWindow");
		// The render-queue value is truncated to int before ChangeRenderQueue receives it.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeRenderQueue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This callback is registered as __eq and decides Lua equality between two wrapped values
		// by UnityEngine.Object equality, so a destroyed window compares equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Set once when the wrapper type is initialized, and GetClassType pushes this same Type on
	/// every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Unity.GUIWindow);
}
