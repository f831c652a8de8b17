/*
 * Exposes CALTAVIA.ConfLuckyBoardBonus to Lua as FF.ConfLuckyBoardBonus, with a zero-argument New,
 * GetClassType and three read-write members. Getters take the object from stack slot 1 and push
 * one value. Setters take the object from slot 1 and the new value from slot 3; specialIcon and
 * framePath are read as strings and quality as a truncated int.
 */
using System;
using UnityEngine;
using LuaInterface;

public class FF_ConfLuckyBoardBonusWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("New", _CreateFF_ConfLuckyBoardBonus),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[] {
			new LuaField("specialIcon", get_specialIcon, set_specialIcon),
			new LuaField("framePath", get_framePath, set_framePath),
			new LuaField("quality", get_quality, set_quality),
		};

		// object as the base type means no parent wrapper is linked.
		LuaScriptMgr.RegisterLib(L, "FF.ConfLuckyBoardBonus", typeof(CALTAVIA.ConfLuckyBoardBonus), regs, fields, typeof(object));
	}

	/// <summary>
	/// Creates and pushes an instance only when called with no arguments; any argument count above
	/// zero goes to luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfLuckyBoardBonus(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CALTAVIA.ConfLuckyBoardBonus obj = new CALTAVIA.ConfLuckyBoardBonus();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfLuckyBoardBonus.New");
		}

		return 0;
	}

	static Type classType = typeof(CALTAVIA.ConfLuckyBoardBonus);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// A null target is reported through NilTargetError with the field name before the field is
	/// read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_specialIcon(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfLuckyBoardBonus obj = (CALTAVIA.ConfLuckyBoardBonus)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "specialIcon");
		}

		LuaScriptMgr.Push(L, obj.specialIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_framePath(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfLuckyBoardBonus obj = (CALTAVIA.ConfLuckyBoardBonus)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "framePath");
		}

		LuaScriptMgr.Push(L, obj.framePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_quality(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfLuckyBoardBonus obj = (CALTAVIA.ConfLuckyBoardBonus)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "quality");
		}

		LuaScriptMgr.Push(L, obj.quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_specialIcon(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfLuckyBoardBonus obj = (CALTAVIA.ConfLuckyBoardBonus)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "specialIcon");
		}

		obj.specialIcon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_framePath(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfLuckyBoardBonus obj = (CALTAVIA.ConfLuckyBoardBonus)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "framePath");
		}

		obj.framePath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// GetNumber returns a double, and the int cast drops the fraction, so 4.6 stores 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_quality(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfLuckyBoardBonus obj = (CALTAVIA.ConfLuckyBoardBonus)o;

		if (obj == null) {
			LuaScriptMgr.NilTargetError(L, "quality");
		}

		obj.quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
