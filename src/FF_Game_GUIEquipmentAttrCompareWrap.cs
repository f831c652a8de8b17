/*
 * Exposes GUIEquipmentAttrCompare to Lua under the name FF.Game.GUIEquipmentAttrCompare. Register
 * builds a method table and a field table and hands both to LuaScriptMgr.RegisterLib, with GUIView
 * as the parent type. Each entry is a static callback that reads its arguments from the Lua stack,
 * calls the component and returns how many values it pushed. The plain SetOldVal and SetNewVal
 * entries pick an overload at run time from the argument types, while the __Int32 and __String
 * entries call one overload directly. New only raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_Game_GUIEquipmentAttrCompareWrap
{
	/// <summary>
	/// The value that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUIEquipmentAttrCompare);

	public static void Register(IntPtr L)
	{
		// These are the method names as Lua sees them. The suffixed names skip the run-time type
		// test of SetOldVal and SetNewVal, and __eq is the metamethod Lua uses for ==.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetTitle", SetTitle),
			new LuaMethod("SetOldVal", SetOldVal),
			new LuaMethod("SetNewVal", SetNewVal),
			new LuaMethod("SetArrowAndNewValueVisible", SetArrowAndNewValueVisible),
			new LuaMethod("SetEffectActive", SetEffectActive),
			new LuaMethod("SetOldVal__Int32", SetOldVal__Int32),
			new LuaMethod("SetOldVal__String", SetOldVal__String),
			new LuaMethod("SetNewVal__Int32", SetNewVal__Int32),
			new LuaMethod("SetNewVal__String", SetNewVal__String),
			new LuaMethod("New", _CreateFF_Game_GUIEquipmentAttrCompare),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so Lua can read and replace the serialized
		// references title, oldVal, arrow, newVal and effect.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("title", get_title, set_title),
			new LuaField("oldVal", get_oldVal, set_oldVal),
			new LuaField("arrow", get_arrow, set_arrow),
			new LuaField("newVal", get_newVal, set_newVal),
			new LuaField("effect", get_effect, set_effect),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIEquipmentAttrCompare", typeof(CALTAVIA.Game.GUIEquipmentAttrCompare), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIEquipmentAttrCompare(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so Lua never sees the return value
		// below.
		LuaDLL.luaL_error(L, "FF.Game.GUIEquipmentAttrCompare class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, the Type of the wrapped component, which is why this returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_title(IntPtr L)
	{
		// Index 1 holds the object whose field is read, and a null target is reported by field
		// name through NilTargetError.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "title");
		}

		// The cast to UnityEngine.Object selects the Push overload that takes a Unity object.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.title);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_oldVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "oldVal");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.oldVal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_arrow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "arrow");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.arrow);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_newVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "newVal");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.newVal);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_effect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "effect");
		}

		// effect is a GameObject rather than a widget, but it is pushed the same way as the
		// labels.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.effect);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_title(IntPtr L)
	{
		// A Lua field assignment passes the target, the key and the new value, so the value sits
		// at index 3, not 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "title");
		}

		// Reads index 3 as a UILabel. Replacing it changes which label SetTitle writes to.
		obj.title = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_oldVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "oldVal");
		}

		obj.oldVal = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "arrow");
		}

		// arrow is a UISprite, so the value is requested with that type rather than UILabel.
		// SetArrowAndNewValueVisible changes this sprite's alpha.
		obj.arrow = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_newVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "newVal");
		}

		obj.newVal = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_effect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "effect");
		}

		// effect takes a whole GameObject, the object that SetEffectActive turns on and off.
		obj.effect = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTitle(IntPtr L)
	{
		// Expects exactly two stack entries: the component at index 1 and the text at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Reads index 1 as the component, passing the Lua type name with the index.
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetTitle(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOldVal__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		// The int cast truncates the Lua number toward zero, so 3.7 becomes 3 before it is
		// formatted as text.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetOldVal(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOldVal(IntPtr L)
	{
		// lua_gettop gives the number of arguments, including the component itself.
		int count = LuaDLL.lua_gettop(L);

		// The string test comes first, so an argument that passes both tests is handled by the
		// string overload.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentAttrCompare), typeof(string)))
		{
			CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.SetOldVal(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentAttrCompare), typeof(int)))
		{
			CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
			// Reads the number directly once CheckTypes has accepted it as an int.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetOldVal(arg0);
			return 0;
		}
		else
		{
			// Reached for any count other than two, or for a second argument that is neither a
			// string nor an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIEquipmentAttrCompare.SetOldVal");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOldVal__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		// Calls the string overload without the type test that SetOldVal performs.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetOldVal(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewVal__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		// Truncates the same way as SetOldVal__Int32, so the new value label shows 12 for 12.9.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetNewVal(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewVal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Dispatches the same way as SetOldVal: the string test first, then int, and anything else
		// raises an error.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentAttrCompare), typeof(string)))
		{
			CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.SetNewVal(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUIEquipmentAttrCompare), typeof(int)))
		{
			CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetNewVal(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIEquipmentAttrCompare.SetNewVal");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewVal__String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetNewVal(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetArrowAndNewValueVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		// true sets both the arrow and the new value to full alpha, and false sets both to zero.
		// The objects stay active either way.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetArrowAndNewValueVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEffectActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.GUIEquipmentAttrCompare obj = (CALTAVIA.Game.GUIEquipmentAttrCompare)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUIEquipmentAttrCompare");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Passes the flag to GameObject.SetActive on the effect object.
		obj.SetEffectActive(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts yield null for values that are not Unity objects.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses Unity's == for Object, which treats a destroyed object as equal to null.
		bool result = arg0 == arg1;
		LuaScriptMgr.Push(L, result);
		return 1;
	}
}
