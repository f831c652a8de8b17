/*
 * Exposes CALTAVIA.ConfItemVirtual to Lua as FF.ConfItemVirtual, passing ConfItem as its base
 * type. Lua scripts get a no-argument constructor, a type query and three number-valued fields.
 * Each field is read and written through a getter/setter pair that finds its target at stack index
 * 1. goods_type is an enum on the C# side but crosses into Lua as a plain number in both
 * directions.
 */
using System;
using LuaInterface;

public class FF_ConfItemVirtualWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_ConfItemVirtual),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("goods_type", get_goods_type, set_goods_type),
			new LuaField("goods_id", get_goods_id, set_goods_id),
			new LuaField("goods_count", get_goods_count, set_goods_count),
		};

		LuaScriptMgr.RegisterLib(L, "FF.ConfItemVirtual", typeof(CALTAVIA.ConfItemVirtual), regs, fields, typeof(CALTAVIA.ConfItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfItemVirtual(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument makes New fail with a Lua error instead of constructing an object.
		if (count == 0)
		{
			CALTAVIA.ConfItemVirtual obj = new CALTAVIA.ConfItemVirtual();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfItemVirtual.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goods_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemVirtual obj = (CALTAVIA.ConfItemVirtual)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "goods_type");
		// The enum is pushed as its underlying int, so Lua code sees a number and has to compare
		// against numbers, not member names.
		LuaScriptMgr.Push(L, (int)obj.goods_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goods_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemVirtual obj = (CALTAVIA.ConfItemVirtual)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "goods_id");
		LuaScriptMgr.Push(L, obj.goods_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goods_count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemVirtual obj = (CALTAVIA.ConfItemVirtual)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "goods_count");
		LuaScriptMgr.Push(L, obj.goods_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_goods_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemVirtual obj = (CALTAVIA.ConfItemVirtual)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "goods_type");
		// The value goes from number to int to EGoodsType: 2.9 becomes member value 2, and because
		// a C# enum cast accepts any int, a number with no matching member is stored as is.
		obj.goods_type = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_goods_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemVirtual obj = (CALTAVIA.ConfItemVirtual)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "goods_id");
		obj.goods_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_goods_count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfItemVirtual obj = (CALTAVIA.ConfItemVirtual)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "goods_count");
		// Fractions are dropped toward zero before storing, as in the other int setters.
		obj.goods_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	static Type classType = typeof(CALTAVIA.ConfItemVirtual);
}
