/*
 * Exposes the InfoItem class to Lua as FF.Game.GUICommonCurrency.InfoItem, with System.Object as
 * its registered base type. New chooses among four C# constructors by argument count and argument
 * types. Five fields can be read and written through getter and setter pairs. Enum fields cross
 * the boundary as plain numbers: getters cast them to int before pushing, and setters cast the Lua
 * number at index 3 back to the enum. Every accessor takes its target from index 1 and reports an
 * error naming the field when that target is null.
 */
using System;
using LuaInterface;

public class FF_Game_GUICommonCurrency_InfoItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_Game_GUICommonCurrency_InfoItem),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("basicType", get_basicType, set_basicType),
			new LuaField("goodsType", get_goodsType, set_goodsType),
			new LuaField("systemIcon", get_systemIcon, set_systemIcon),
			new LuaField("bagType", get_bagType, set_bagType),
			new LuaField("itemid", get_itemid, set_itemid),
		};

		LuaScriptMgr.RegisterLib(L, "FF.Game.GUICommonCurrency.InfoItem", typeof(CALTAVIA.Game.GUICommonCurrency.InfoItem), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Cached Type that GetClassType returns on every call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.GUICommonCurrency.InfoItem);
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_Game_GUICommonCurrency_InfoItem(IntPtr L)
	{
		// Branches are tried from top to bottom, and the first whose count and CheckTypes both
		// match builds the object. The order therefore decides which overload wins when a value
		// could pass more than one check.
		int count = LuaDLL.lua_gettop(L);

		// With one argument, the EGoodsType check runs before the InfoType check.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.EGoodsType)))
		{
			CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUICommonCurrency.InfoItem obj = new CALTAVIA.Game.GUICommonCurrency.InfoItem(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUICommonCurrency.InfoType)))
		{
			CALTAVIA.Game.GUICommonCurrency.InfoType arg0 = (CALTAVIA.Game.GUICommonCurrency.InfoType)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.Game.GUICommonCurrency.InfoItem obj = new CALTAVIA.Game.GUICommonCurrency.InfoItem(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.BagType), typeof(Int32)))
		{
			// With two arguments, the BagType plus Int32 form is tried before InfoType plus
			// SystemIconType. The second number is truncated to Int32, so 7.9 becomes 7.
			CALTAVIA.BagType arg0 = (CALTAVIA.BagType)LuaScriptMgr.GetNumber(L, 1);
			Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Game.GUICommonCurrency.InfoItem obj = new CALTAVIA.Game.GUICommonCurrency.InfoItem(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.Game.GUICommonCurrency.InfoType), typeof(CALTAVIA.SystemIconType)))
		{
			CALTAVIA.Game.GUICommonCurrency.InfoType arg0 = (CALTAVIA.Game.GUICommonCurrency.InfoType)LuaScriptMgr.GetNumber(L, 1);
			CALTAVIA.SystemIconType arg1 = (CALTAVIA.SystemIconType)LuaScriptMgr.GetNumber(L, 2);
			CALTAVIA.Game.GUICommonCurrency.InfoItem obj = new CALTAVIA.Game.GUICommonCurrency.InfoItem(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// No branch matched, for example with zero or three arguments, so a Lua error naming
			// New is raised.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.GUICommonCurrency.InfoItem.New");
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
	static int get_basicType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "basicType");
		// Cast to int so Lua receives the enum as a plain number. goodsType, systemIcon and
		// bagType below do the same.
		LuaScriptMgr.Push(L, (int)o.basicType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_goodsType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "goodsType");
		LuaScriptMgr.Push(L, (int)o.goodsType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_systemIcon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "systemIcon");
		LuaScriptMgr.Push(L, (int)o.systemIcon);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bagType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "bagType");
		LuaScriptMgr.Push(L, (int)o.bagType);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_itemid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "itemid");
		// itemid is already an Int32 and is pushed without a cast.
		LuaScriptMgr.Push(L, o.itemid);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_basicType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "basicType");
		// The Lua number at index 3 is cast to InfoType with no range check, so a value outside
		// the enum's named members is stored as is. The other enum setters below behave the same
		// way.
		o.basicType = (CALTAVIA.Game.GUICommonCurrency.InfoType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_goodsType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "goodsType");
		o.goodsType = (CALTAVIA.EGoodsType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_systemIcon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "systemIcon");
		o.systemIcon = (CALTAVIA.SystemIconType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bagType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "bagType");
		o.bagType = (CALTAVIA.BagType)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_itemid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.Game.GUICommonCurrency.InfoItem o = (CALTAVIA.Game.GUICommonCurrency.InfoItem)obj;
		if (o == null) LuaScriptMgr.NilTargetError(L, "itemid");
		// The cast truncates toward zero, so setting itemid to -2.5 from Lua stores -2.
		o.itemid = (Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
