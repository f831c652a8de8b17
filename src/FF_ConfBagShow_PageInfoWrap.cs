/*
 * Exposes CALTAVIA.ConfBagShow.PageInfo to Lua as FF.ConfBagShow.PageInfo, giving scripts a
 * zero-argument New, GetClassType, and read/write access to pairs, page_name, dont_show_count and
 * pocketType. It sits between the other two bag wrappers: ConfBagShow.page_infos holds PageInfo
 * arrays, and each PageInfo.pairs holds BagItemPair arrays. Each callback resolves the PageInfo
 * from stack slot 1, and setters take the new value from slot 3.
 */
using System;
using LuaInterface;

public class FF_ConfBagShow_PageInfoWrap
{
	static Type classType = typeof(CALTAVIA.ConfBagShow.PageInfo);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfBagShow_PageInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The Lua field names match the C# members exactly, including the mixed-case pocketType,
		// so scripts must use that same spelling.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("pairs", get_pairs, set_pairs),
			new LuaField("page_name", get_page_name, set_page_name),
			new LuaField("dont_show_count", get_dont_show_count, set_dont_show_count),
			new LuaField("pocketType", get_pocketType, set_pocketType),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfBagShow.PageInfo", typeof(CALTAVIA.ConfBagShow.PageInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfBagShow_PageInfo(IntPtr L)
	{
		// Only a call with no arguments creates a PageInfo. Any argument makes New raise an error
		// naming FF.ConfBagShow.PageInfo.New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.ConfBagShow.PageInfo obj = new CALTAVIA.ConfBagShow.PageInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfBagShow.PageInfo.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pairs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pairs");
		// The pairs array goes to Lua through PushArray, and set_pairs reads one back as
		// BagItemPair elements.
		LuaScriptMgr.PushArray(L, obj.pairs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_page_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "page_name");
		LuaScriptMgr.Push(L, obj.page_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dont_show_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dont_show_count");
		LuaScriptMgr.Push(L, obj.dont_show_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pocketType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pocketType");
		// pocketType is pushed as its int value, the form set_pocketType turns back into
		// ConfBagConst.PocketType.
		LuaScriptMgr.Push(L, (int)obj.pocketType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pairs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pairs");
		// Swaps in a whole new pairs array, read from slot 3 as BagItemPair elements.
		obj.pairs = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBagShow.BagItemPair>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_page_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "page_name");
		obj.page_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dont_show_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dont_show_count");
		// A bool is read from slot 3 with GetBoolean and stored directly, and the setter returns 0
		// because it pushes nothing.
		obj.dont_show_count = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pocketType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfBagShow.PageInfo obj = (CALTAVIA.ConfBagShow.PageInfo)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pocketType");
		// The number from slot 3 is truncated to int before the enum cast, so 1.8 stores
		// PocketType value 1. Nothing limits the result to named members.
		obj.pocketType = (CALTAVIA.ConfBagConst.PocketType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
