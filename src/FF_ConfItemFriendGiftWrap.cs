/*
 * Exposes CALTAVIA.ConfItemFriendGift to Lua as FF.ConfItemFriendGift, passing ConfItem to
 * RegisterLib as its base type. Register lists a zero-argument New, GetClassType, and the two int
 * fields closeness and confirm_count, each with a getter and a setter. Getters take the object
 * from stack index 1 and push one value. Setters read the new value from index 3, truncate it to
 * int and push nothing.
 */
using System;
using LuaInterface;

public class FF_ConfItemFriendGiftWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemFriendGift),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("closeness", get_closeness, set_closeness),
			new LuaField("confirm_count", get_confirm_count, set_confirm_count),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemFriendGift", typeof(CALTAVIA.ConfItemFriendGift), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemFriendGift(IntPtr L)
	{
		// Any argument to New is rejected with a Lua error. Only New() builds and pushes an
		// object.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfItemFriendGift obj = new CALTAVIA.ConfItemFriendGift();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemFriendGift.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeness(IntPtr L)
	{
		// A null object at index 1 is reported through NilTargetError with the field name.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemFriendGift target = (CALTAVIA.ConfItemFriendGift)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "closeness");
		LuaScriptMgr.Push(L, target.closeness);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_confirm_count(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemFriendGift target = (CALTAVIA.ConfItemFriendGift)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "confirm_count");
		LuaScriptMgr.Push(L, target.confirm_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_closeness(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemFriendGift target = (CALTAVIA.ConfItemFriendGift)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "closeness");
		// The int cast drops any fraction, so assigning 7.6 from Lua stores 7.
		target.closeness = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_confirm_count(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemFriendGift target = (CALTAVIA.ConfItemFriendGift)obj;
		if (target == null) LuaScriptMgr.NilTargetError(L, "confirm_count");
		target.confirm_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Returned by GetClassType.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfItemFriendGift);
}
