/*
 * Exposes the GUITopBarItem component to Lua under FF.Game.GUITopBarItem, with UILayoutViewItem as
 * the base type. Register lists two instance methods (IsRightItemForData and RefreshFightPower),
 * six field accessors and an __eq handler. New raises an error, so scripts only reach instances
 * created on the C# side. Field getters push the component references the item holds, and setters
 * read a Unity object from stack index 3 and cast it to the field's type. Method wrappers check
 * the argument count, fetch self from index 1 and forward the call, pushing a result only when the
 * method returns one.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

public class FF_Game_GUITopBarItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsRightItemForData", IsRightItemForData),
			new LuaMethod("RefreshFightPower", RefreshFightPower),
			new LuaMethod("New", _CreateFF_Game_GUITopBarItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// These names are the keys Lua uses to read and assign fields, and each is tied to the
		// get_ and set_ pair beside it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("fightPowerIndicator", get_fightPowerIndicator, set_fightPowerIndicator),
			new LuaField("icon", get_icon, set_icon),
			new LuaField("valueLabel", get_valueLabel, set_valueLabel),
			new LuaField("addBtn", get_addBtn, set_addBtn),
			new LuaField("cashEffect", get_cashEffect, set_cashEffect),
			new LuaField("moneyEffect", get_moneyEffect, set_moneyEffect),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUITopBarItem", typeof(CALTAVIA.Game.GUITopBarItem), regs, fields, typeof(CALTAVIA.Unity.UILayoutViewItem));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUITopBarItem(IntPtr L)
	{
		// Any call to New raises a Lua error, so instances have to come from C#.
		LuaDLL.luaL_error(L, "FF.Game.GUITopBarItem class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
	    LuaScriptMgr.Push(L, classType);
	    return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightPowerIndicator(IntPtr L)
	{
		// The getter's target comes from index 1. Nil gives a null obj, which goes to
		// NilTargetError with the field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "fightPowerIndicator");
		}

        LuaScriptMgr.Push(L, obj.fightPowerIndicator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "icon");
		}

        LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_valueLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "valueLabel");
		}

        LuaScriptMgr.Push(L, obj.valueLabel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_addBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "addBtn");
		}

        LuaScriptMgr.Push(L, obj.addBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cashEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "cashEffect");
		}

        LuaScriptMgr.Push(L, obj.cashEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_moneyEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "moneyEffect");
		}

        LuaScriptMgr.Push(L, obj.moneyEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightPowerIndicator(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "fightPowerIndicator");
		}

        // GetUnityObject is told to expect GUIHeroFightPowerIndicator, and the result is cast to
        // that type before it is stored.
        obj.fightPowerIndicator = (CALTAVIA.Game.GUIHeroFightPowerIndicator)LuaScriptMgr.GetUnityObject(L, 3, typeof(CALTAVIA.Game.GUIHeroFightPowerIndicator));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "icon");
		}

        obj.icon = (UISprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UISprite));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_valueLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "valueLabel");
		}

        obj.valueLabel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_addBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "addBtn");
		}

        // addBtn is read and cast as a Collider rather than a GameObject.
        obj.addBtn = (UnityEngine.Collider)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Collider));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cashEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "cashEffect");
		}

        obj.cashEffect = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_moneyEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "moneyEffect");
		}

        obj.moneyEffect = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsRightItemForData(IntPtr L)
    {
        // Three stack values are required: self, then a value of any type and a number. A
        // different count is rejected before anything is read.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopBarItem");
        // GetVarObject does not restrict the type, and the value is handed to IsRightItemForData
        // as a plain object.
        object arg0 = LuaScriptMgr.GetVarObject(L, 2);
        // The number is cast to int, so both 4.0 and 4.6 arrive as 4.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        bool o = obj.IsRightItemForData(arg0, arg1);
        // The boolean answer is pushed, and 1 is returned so the Lua caller receives it.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RefreshFightPower(IntPtr L)
    {
        // Only self is expected. RefreshFightPower returns nothing, so the wrapper pushes nothing
        // and returns 0.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUITopBarItem obj = (CALTAVIA.Game.GUITopBarItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITopBarItem");
        obj.RefreshFightPower();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Operands that are not UnityEngine.Object become null through the as cast. Unity's
        // overloaded == treats a destroyed object as null, so a destroyed item equals any operand
        // that is not a UnityEngine.Object.
        UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = arg0 == arg1;
        LuaScriptMgr.Push(L, o);
        return 1;
    }

	/// <summary>
	/// Set with the class's other statics and returned by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUITopBarItem);
}
