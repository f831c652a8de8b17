/*
 * Exposes one command type to Lua scripts. Register hands a constructor, a type query and five
 * field accessors to LuaScriptMgr under a dotted Lua name, with CmdBase as the base type. Every
 * getter and setter reads the target object from stack slot 1 and reports a nil target through
 * NilTargetError. Enum-typed values travel to and from Lua as plain integers.
 */
using System;
using LuaInterface;

public class FF_Game_GUIFortuneCurrencyInfo_CmdFortuneCurrencyWrap
{
	public static void Register(System.IntPtr L)
	{
		// The constructor is exposed as "New", so Lua scripts create instances by calling New on
		// the registered table.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUIFortuneCurrencyInfo_CmdFortuneCurrency),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible field name with a getter and a setter. A field missing
		// from this table cannot be read or written from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("regularTitleLocale", get_regularTitleLocale, set_regularTitleLocale),
			new LuaField("regularDetailLocalePrefix", get_regularDetailLocalePrefix, set_regularDetailLocalePrefix),
			new LuaField("titleLocale", get_titleLocale, set_titleLocale),
			new LuaField("ShowCloseBtn", get_ShowCloseBtn, set_ShowCloseBtn),
			new LuaField("ParentCmdIDForClose", get_ParentCmdIDForClose, set_ParentCmdIDForClose),
		};
		
		// The second type argument names CmdBase as the base type of the registered class.
		LuaScriptMgr.RegisterLib(L, "FF.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency", typeof(CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency), regs, fields, typeof(CALTAVIA.Unity.CmdBase));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUIFortuneCurrencyInfo_CmdFortuneCurrency(IntPtr L)
	{
		// The argument count decides which overload applies, and only the single-argument form is
		// supported.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The Lua number is truncated to int before the enum cast, so 3.7 becomes CmdID 3. The
			// cast accepts any integer, including ones with no named CmdID member.
			CALTAVIA.CmdID a1 = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = new CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency(a1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any count other than one, including zero, raises a Lua error instead of creating an
			// object.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the static System.Type cached in classType, not the runtime type of any
		// instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_regularTitleLocale(IntPtr L)
	{
		// Slot 1 holds the object the field is read from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regularTitleLocale");

		LuaScriptMgr.Push(L, obj.regularTitleLocale);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_regularDetailLocalePrefix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regularDetailLocalePrefix");

		LuaScriptMgr.Push(L, obj.regularDetailLocalePrefix);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_titleLocale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "titleLocale");

		LuaScriptMgr.Push(L, obj.titleLocale);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowCloseBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ShowCloseBtn");

		LuaScriptMgr.Push(L, obj.ShowCloseBtn);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ParentCmdIDForClose(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ParentCmdIDForClose");

		// CmdID is pushed as an int because Lua has no enum type; set_ParentCmdIDForClose reverses
		// this conversion.
		LuaScriptMgr.Push(L, (int)obj.ParentCmdIDForClose);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_regularTitleLocale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regularTitleLocale");

		// In a Lua assignment, slot 2 holds the field name and slot 3 holds the new value, which
		// is why the value is read from index 3.
		obj.regularTitleLocale = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_regularDetailLocalePrefix(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "regularDetailLocalePrefix");

		obj.regularDetailLocalePrefix = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_titleLocale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "titleLocale");

		obj.titleLocale = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShowCloseBtn(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ShowCloseBtn");

		// The value is read from slot 3, as in the other setters.
		obj.ShowCloseBtn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ParentCmdIDForClose(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency obj = (CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ParentCmdIDForClose");

		// The number is truncated to int and then cast to CmdID, so a Lua value of 5.0 is stored
		// as CmdID 5.
		obj.ParentCmdIDForClose = (CALTAVIA.CmdID)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Initialized once for the whole class. Every call to GetClassType pushes this same Type
	/// value.
	/// </summary>
	private static System.Type classType = typeof(CALTAVIA.Game.GUIFortuneCurrencyInfo.CmdFortuneCurrency);
}
