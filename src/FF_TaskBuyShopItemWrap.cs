/*
 * Lets Lua scripts create CALTAVIA.TaskBuyShopItem objects and read their shop_type, id and count.
 * Register binds New, GetClassType and three getter-only fields to a Lua state, and passes
 * CALTAVIA.NetworkCommitTask as the registered base type. New builds the object from three
 * numbers, and each getter reads one field off the object at stack index 1.
 */
using LuaInterface;

public class FF_TaskBuyShopItemWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFF_TaskBuyShopItem),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("shop_type", get_shop_type, null),
			new LuaField("id", get_id, null),
			new LuaField("count", get_count, null),
		};
		LuaScriptMgr.RegisterLib(L, "FF.TaskBuyShopItem", typeof(CALTAVIA.TaskBuyShopItem), regs, fields, typeof(CALTAVIA.NetworkCommitTask));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TaskBuyShopItem(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Exactly three arguments are required; any other count raises a Lua error.
		if (count == 3)
		{
			// Arguments map in order to the constructor: stack indexes 1, 2 and 3 become its three
			// Int32 parameters. Each Lua number is cast with truncation toward zero, so 4.9
			// becomes 4 and -4.9 becomes -4.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			CALTAVIA.TaskBuyShopItem obj = new CALTAVIA.TaskBuyShopItem(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TaskBuyShopItem.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shop_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-nil object of another type fails this cast with InvalidCastException.
		CALTAVIA.TaskBuyShopItem obj = (CALTAVIA.TaskBuyShopItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shop_type");
		LuaScriptMgr.Push(L, obj.shop_type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskBuyShopItem obj = (CALTAVIA.TaskBuyShopItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TaskBuyShopItem obj = (CALTAVIA.TaskBuyShopItem)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "count");
		LuaScriptMgr.Push(L, obj.count);
		return 1;
	}

	static System.Type classType = typeof(CALTAVIA.TaskBuyShopItem);
}
