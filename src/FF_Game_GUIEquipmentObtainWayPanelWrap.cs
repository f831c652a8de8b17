/*
 * Exposes GUIEquipmentObtainWayPanel to Lua as FF.Game.GUIEquipmentObtainWayPanel, with GUIView as
 * the parent type. Register lists the methods and the two fields, empty and list. Each callback
 * reads the component from stack index 1, converts the remaining arguments and calls the matching
 * C# member. SetObtainWay chooses among four overloads by testing the second argument's type,
 * while the suffixed entries go straight to one overload. GetButton and DoTutorialStep pass
 * through a name with an index or a step, and New always raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_Game_GUIEquipmentObtainWayPanelWrap
{
	static Type classType = typeof(CALTAVIA.Game.GUIEquipmentObtainWayPanel);

	public static void Register(IntPtr L)
	{
		// The SetObtainWay__ names carry the parameter type, so Lua can call one overload
		// directly.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetObtainWay", SetObtainWay),
			new LuaMethod("GetButton", GetButton),
			new LuaMethod("DoTutorialStep", DoTutorialStep),
			new LuaMethod("SetObtainWay__DataItemEquipment", SetObtainWay__DataItemEquipment),
			new LuaMethod("SetObtainWay__ConfItemEquipment", SetObtainWay__ConfItemEquipment),
			new LuaMethod("SetObtainWay__ConfItem", SetObtainWay__ConfItem),
			new LuaMethod("SetObtainWay__Int32", SetObtainWay__Int32),
			new LuaMethod("New", _CreateFF_Game_GUIEquipmentObtainWayPanel),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Only the public fields are exposed; the private GuideArrow helper is not registered.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("empty", get_empty, set_empty),
			new LuaField("list", get_list, set_list),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIEquipmentObtainWayPanel", typeof(CALTAVIA.Game.GUIEquipmentObtainWayPanel), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIEquipmentObtainWayPanel(IntPtr L)
	{
		// Raises a Lua error, so the component cannot be created from Lua through New.
		LuaDLL.luaL_error(L, "FF.Game.GUIEquipmentObtainWayPanel class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_empty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "empty");
		}

		// Pushes the placeholder that the panel shows when the list has no rows.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.empty);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_list(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "list");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.list);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_empty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "empty");
		}

		// The value comes from index 3, after the target and the key.
		obj.empty = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_list(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "list");
		}

		// Replacing list changes which UIList the SetObtainWay overloads size and which one
		// GetButton searches.
		obj.list = (CALTAVIA.Unity.UIList)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Unity.UIList));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetObtainWay__DataItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
		// DataItemEquipment is read with GetNetObject and the expected type, rather than with the
		// Unity object lookup used for the component.
		CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataItemEquipment));
		obj.SetObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetObtainWay(IntPtr L)
	{
		// Four overloads share one Lua name, so the argument count and the second argument's type
		// decide which one runs.
		int count = LuaDLL.lua_gettop(L);

		// ConfItem is tested first, then int, DataItemEquipment and ConfItemEquipment. A value
		// accepted by an earlier test never reaches a later branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentObtainWayPanel), typeof(CALTAVIA.ConfItem)))
		{
			CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
			// Once CheckTypes has passed, the object is cast without a second type check.
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SetObtainWay(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentObtainWayPanel), typeof(int)))
		{
			CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
			// The number is truncated to an int config id (1001.0 becomes 1001) and then looked up
			// through ConfItem.Get.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetObtainWay(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentObtainWayPanel), typeof(CALTAVIA.DataItemEquipment)))
		{
			CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
			CALTAVIA.DataItemEquipment arg0 = (CALTAVIA.DataItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SetObtainWay(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentObtainWayPanel), typeof(CALTAVIA.ConfItemEquipment)))
		{
			CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
			// This overload forwards the equipment config's id to the int overload.
			CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SetObtainWay(arg0);
			return 0;
		}
		else
		{
			// Raised for a wrong argument count, or for an argument that matches none of the four
			// types.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIEquipmentObtainWayPanel.SetObtainWay");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetObtainWay__ConfItemEquipment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
		CALTAVIA.ConfItemEquipment arg0 = (CALTAVIA.ConfItemEquipment)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItemEquipment));
		obj.SetObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetObtainWay__ConfItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfItem));
		obj.SetObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetObtainWay__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
		// An item config id; the panel sizes the list from that item's obtainWay array.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetButton(IntPtr L)
	{
		// Three stack entries: the component, the child name to find and the row index.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		GameObject result = obj.GetButton(arg0, arg1);
		// The found button object is pushed as a Unity object, giving one return value.
		LuaScriptMgr.Push(L, (UnityEngine.Object)result);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DoTutorialStep(IntPtr L)
	{
		// The title is compared with each row's Name label, and the step number picks the Button
		// child whose arrow is shown.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.Game.GUIEquipmentObtainWayPanel obj = (CALTAVIA.Game.GUIEquipmentObtainWayPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentObtainWayPanel");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DoTutorialStep(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses Unity's Object equality, so a destroyed component compares equal to null.
		bool result = arg0 == arg1;
		LuaScriptMgr.Push(L, result);
		return 1;
	}
}
