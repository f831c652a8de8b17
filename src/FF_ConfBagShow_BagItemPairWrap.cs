/*
 * Exposes CALTAVIA.ConfBagShow.BagItemPair to Lua as FF.ConfBagShow.BagItemPair, with a
 * zero-argument New, GetClassType, and get/set callbacks for bag_type and page_type. A PageInfo
 * holds these pairs in its pairs array, and each pair links one BagType to an array of
 * CALTAVIA.ConfItem.Type values. As in the other bag wrappers, getters read the target from stack
 * slot 1 and setters take the value from slot 3.
 */
using System;
using LuaInterface;

public class FF_ConfBagShow_BagItemPairWrap
{
	static Type classType = typeof(CALTAVIA.ConfBagShow.BagItemPair);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfBagShow_BagItemPair),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("bag_type", get_bag_type, set_bag_type),
			new LuaField("page_type", get_page_type, set_page_type),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfBagShow.BagItemPair", typeof(CALTAVIA.ConfBagShow.BagItemPair), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfBagShow_BagItemPair(IntPtr L)
	{
		// Any argument count other than zero, such as New(x), reaches luaL_error instead of
		// building an object.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfBagShow.BagItemPair obj = new CALTAVIA.ConfBagShow.BagItemPair();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfBagShow.BagItemPair.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bag_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.BagItemPair obj = (CALTAVIA.ConfBagShow.BagItemPair)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bag_type");
		// BagType crosses to Lua as an int. set_bag_type casts a number back, so a Lua value of
		// 2.6 stores BagType value 2.
		LuaScriptMgr.Push(L, (int)obj.bag_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_page_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.BagItemPair obj = (CALTAVIA.ConfBagShow.BagItemPair)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "page_type");
		LuaScriptMgr.PushArray(L, obj.page_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bag_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.BagItemPair obj = (CALTAVIA.ConfBagShow.BagItemPair)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bag_type");
		obj.bag_type = (CALTAVIA.BagType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_page_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.BagItemPair obj = (CALTAVIA.ConfBagShow.BagItemPair)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "page_type");
		// The new page_type array is read from slot 3 as ConfItem.Type elements and replaces the
		// old array as a whole.
		obj.page_type = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfItem.Type>(L, 3);
		return 0;
	}
}
