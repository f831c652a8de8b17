/*
 * Exposes the GUICommonCurrency command class to Lua as FF.Game.GUICommonCurrency.Cmd, with
 * CmdBase registered as its base type. Register hands RegisterLib a method table (a constructor
 * and a type query) and a field table that pairs each field name with a getter and a setter. Every
 * accessor follows the same path: it takes the target from stack index 1 and reports an error
 * naming the field if that target is null. Getters then push the field value and return 1 result.
 * Setters read the new value from index 3, store it and return 0. Register must run against a Lua
 * state before scripts can call New or touch these fields.
 */
using System;
using LuaInterface;

public class FF_Game_GUICommonCurrency_CmdWrap
{
	public static void Register(IntPtr L)
	{
		// Methods callable from Lua: New maps to the constructor wrapper below, and GetClassType
		// returns the cached Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUICommonCurrency_Cmd),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds a Lua field name to its getter and setter. The string is the name Lua
		// scripts index by, and the same name is passed to NilTargetError inside each accessor.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("regulationCallBack", get_regulationCallBack, set_regulationCallBack),
			new LuaField("info", get_info, set_info),
			new LuaField("title", get_title, set_title),
			new LuaField("regulationIconName", get_regulationIconName, set_regulationIconName),
			new LuaField("onClickBack", get_onClickBack, set_onClickBack),
			new LuaField("showTitleAndCurrency", get_showTitleAndCurrency, set_showTitleAndCurrency),
			new LuaField("skipAnimation", get_skipAnimation, set_skipAnimation),
			new LuaField("forbidClosing", get_forbidClosing, set_forbidClosing),
		};

		// The last argument names CmdBase as the parent type registered for this library.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUICommonCurrency.Cmd", typeof(CALTAVIA.Game.GUICommonCurrency.Cmd), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUICommonCurrency.Cmd);
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUICommonCurrency_Cmd(IntPtr L)
	{
		// The argument count picks the constructor, and only the one-argument form exists.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The number at index 1 is cast straight to CmdID with no type check, so any Lua
			// number is accepted. A fractional value such as 2.5 is truncated to 2 by the
			// conversion.
			CALTAVIA.CmdID arg0 = (CALTAVIA.CmdID)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUICommonCurrency.Cmd obj = new CALTAVIA.Game.GUICommonCurrency.Cmd(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count, including zero, raises a Lua error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUICommonCurrency.Cmd.New");
		}

		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_regulationCallBack(IntPtr L)
	{
		// Index 1 holds the object the field is read from. The getters below share this lookup and
		// null check.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "regulationCallBack");
		LuaScriptMgr.Push(L, o.regulationCallBack);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_info(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "info");
		// info is pushed with PushArray, so Lua receives the whole InfoItem array rather than a
		// single element.
		LuaScriptMgr.PushArray(L, o.info);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_title(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "title");
		LuaScriptMgr.Push(L, o.title);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_regulationIconName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "regulationIconName");
		LuaScriptMgr.Push(L, o.regulationIconName);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onClickBack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "onClickBack");
		LuaScriptMgr.Push(L, o.onClickBack);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showTitleAndCurrency(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "showTitleAndCurrency");
		LuaScriptMgr.Push(L, o.showTitleAndCurrency);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_skipAnimation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "skipAnimation");
		LuaScriptMgr.Push(L, o.skipAnimation);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_forbidClosing(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "forbidClosing");
		LuaScriptMgr.Push(L, o.forbidClosing);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_regulationCallBack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "regulationCallBack");
		// The new value sits at index 3, after the target and the field key. Its Lua type decides
		// how it is converted.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
		
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			// Anything that is not a Lua function is read as a .NET object and cast to Action.
			o.regulationCallBack = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			// A Lua function is wrapped in a parameterless closure. The closure holds the
			// LuaFunction reference for as long as the delegate stays stored, and each invocation
			// of regulationCallBack calls it with no arguments.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			o.regulationCallBack = () =>
			{
				func.Call();
			};
		}
		
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_info(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "info");
		// Replaces the whole array with one converted from the Lua value at index 3, whose
		// elements are read as InfoItem objects.
		o.info = LuaScriptMgr.GetArrayObject<CALTAVIA.Game.GUICommonCurrency.InfoItem>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_title(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "title");
		// title and regulationIconName are both read from index 3 as strings.
		o.title = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_regulationIconName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "regulationIconName");
		o.regulationIconName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onClickBack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "onClickBack");
		// Uses the same conversion as set_regulationCallBack: a Lua function becomes a closure
		// calling func.Call() with no arguments, and anything else is cast to Action.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
		
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			o.onClickBack = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			o.onClickBack = () =>
			{
				func.Call();
			};
		}
		
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_showTitleAndCurrency(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "showTitleAndCurrency");
		// The Lua value at index 3 is read as a boolean, here and in the two setters below.
		o.showTitleAndCurrency = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_skipAnimation(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "skipAnimation");
		o.skipAnimation = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_forbidClosing(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.Cmd o = (CALTAVIA.Game.GUICommonCurrency.Cmd)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "forbidClosing");
		o.forbidClosing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
