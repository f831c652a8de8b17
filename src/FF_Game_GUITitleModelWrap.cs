/*
 * Exposes the GUITitleModel component to Lua. Register lists two instance methods (Show and
 * Destroy), five field accessors and an __eq handler, then registers them under
 * FF.Game.GUITitleModel with GUIView as the base type. New only raises an error, so scripts work
 * with objects handed to them from C#. Getters and setters read the target from stack index 1, and
 * setters take the new value from index 3, converting it to the field's Unity type. Method
 * wrappers check the exact argument count first and then fetch self through GetUnityObjectSelf.
 */
using System;
using LuaInterface;
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

public class FF_Game_GUITitleModelWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Show", Show),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("New", _CreateFF_Game_GUITitleModel),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("root", get_root, set_root),
			new LuaField("titleShowLow", get_titleShowLow, set_titleShowLow),
			new LuaField("titleLabel", get_titleLabel, set_titleLabel),
			new LuaField("titleBgSprites", get_titleBgSprites, set_titleBgSprites),
			new LuaField("animTitleRoot", get_animTitleRoot, set_animTitleRoot),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUITitleModel", typeof(CALTAVIA.Game.GUITitleModel), regs, fields, typeof(CALTAVIA.Unity.GUIView));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUITitleModel(IntPtr L)
	{
		// luaL_error raises a Lua error, so a script calling New stops here.
		LuaDLL.luaL_error(L, "FF.Game.GUITitleModel class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
	    LuaScriptMgr.Push(L, classType);
	    return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "root");
		}

        LuaScriptMgr.Push(L, obj.root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleShowLow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleShowLow");
		}

        LuaScriptMgr.Push(L, obj.titleShowLow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleLabel");
		}

        LuaScriptMgr.Push(L, obj.titleLabel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_titleBgSprites(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleBgSprites");
		}

        // titleBgSprites is an array, so it goes through PushArray instead of Push, and its setter
        // reads it back with GetArrayObject<GameObject>.
        LuaScriptMgr.PushArray(L, obj.titleBgSprites);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animTitleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "animTitleRoot");
		}

        LuaScriptMgr.Push(L, obj.animTitleRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "root");
		}

        // GetUnityObject is given the expected type, GameObject here and UILabel for titleLabel,
        // and the result is cast to that type.
        obj.root = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleShowLow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleShowLow");
		}

        obj.titleShowLow = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleLabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleLabel");
		}

        obj.titleLabel = (UILabel)LuaScriptMgr.GetUnityObject(L, 3, typeof(UILabel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_titleBgSprites(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "titleBgSprites");
		}

        obj.titleBgSprites = LuaScriptMgr.GetArrayObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animTitleRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)o;

		if(obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "animTitleRoot");
		}

        obj.animTitleRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Show(IntPtr L)
    {
        // Four stack values are required: self at 1, then two numbers and one boolean. Any other
        // count is rejected before the object is read.
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITitleModel");
        // The numbers are cast to int, truncating toward zero, so 2.9 becomes 2.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.Show(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Destroy(IntPtr L)
    {
        // Only self is expected, because Destroy takes no further arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.Game.GUITitleModel obj = (CALTAVIA.Game.GUITitleModel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FF.Game.GUITitleModel");
        obj.Destroy();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both operands pass through an as cast, so anything that is not a UnityEngine.Object
        // becomes null, and two such values compare equal. Unity overloads == for
        // UnityEngine.Object, so a destroyed component also compares equal to null.
        UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = arg0 == arg1;
        // The boolean is pushed and 1 returned, giving the comparison its single result.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

	static Type classType = typeof(CALTAVIA.Game.GUITitleModel);
}
