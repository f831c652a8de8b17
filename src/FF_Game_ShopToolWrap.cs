/*
 * Makes the static methods of CALTAVIA.Game.ShopTool callable from Lua under the name
 * FF.Game.ShopTool. Register pairs each Lua-visible name with a callback and hands the list to
 * LuaScriptMgr.RegisterLib. When Lua calls one, the callback checks the argument count, reads its
 * arguments from stack slots starting at 1, and calls the matching static method. It then returns
 * how many values it pushed back to Lua. Lua numbers arrive as doubles and are truncated to int
 * before the call, and New raises an error, so Lua never gets an instance.
 */
using System;
using LuaInterface;

public class FF_Game_ShopToolWrap {
	static Type classType = typeof(CALTAVIA.Game.ShopTool);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("OpenShop", OpenShop),
			new LuaMethod("ShopItemComp", ShopItemComp),
			new LuaMethod("AddStamina", AddStamina),
			new LuaMethod("AddSpirit", AddSpirit),
			new LuaMethod("AddCoin", AddCoin),
			new LuaMethod("AddSkillPoint", AddSkillPoint),
			new LuaMethod("AddChatEnergy", AddChatEnergy),
			new LuaMethod("ShowBuyShopItemGUI", ShowBuyShopItemGUI),
			new LuaMethod("ShowPromotionShopChargeDetail", ShowPromotionShopChargeDetail),
			new LuaMethod("BuyShopItemAfterCheckCurrencyEnough", BuyShopItemAfterCheckCurrencyEnough),
			new LuaMethod("New", _CreateFF_Game_ShopTool),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Only methods are registered, with no field list, class type or parent type, so Lua sees
		// a plain table of functions rather than a class bound to instances.
		LuaScriptMgr.RegisterLib(L, "FF.Game.ShopTool", regs);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ShopTool(IntPtr L) {
		// luaL_error raises a Lua error instead of returning normally, so a script that calls New
		// fails there; the return below only satisfies the C# signature.
		LuaDLL.luaL_error(L, "FF.Game.ShopTool class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the System.Type of ShopTool; the return value 1 tells Lua that exactly one result
		// is on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OpenShop(IntPtr L)
    {
	    LuaScriptMgr.CheckArgsCount(L, 2);
		// The double-to-int cast truncates toward zero (3.9 becomes 3, -1.5 becomes -1), and the
		// enum cast accepts any int, including values that match no ShopType member.
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.Game.ShopTool.OpenShop(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShopItemComp(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfShopItem));
		CALTAVIA.ConfShopItem arg1 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// The int from the static comparison is pushed as a Lua number, and returning 1 reports
		// that single result.
		int o = CALTAVIA.Game.ShopTool.ShopItemComp(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddStamina(IntPtr L)
    {
	    LuaScriptMgr.CheckArgsCount(L, 1);
		// The flag is passed through unchanged; AddSpirit, AddCoin, AddSkillPoint and
		// AddChatEnergy follow the same shape, and returning 0 means the Lua call yields no
		// values.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.ShopTool.AddStamina(arg0);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddSpirit(IntPtr L)
    {
	    LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.ShopTool.AddSpirit(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddCoin(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.ShopTool.AddCoin(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSkillPoint(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.ShopTool.AddSkillPoint(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChatEnergy(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.ShopTool.AddChatEnergy(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBuyShopItemGUI(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ShopTool.ShowBuyShopItemGUI(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPromotionShopChargeDetail(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ShopTool.ShowPromotionShopChargeDetail();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BuyShopItemAfterCheckCurrencyEnough(IntPtr L) {

        LuaScriptMgr.CheckArgsCount(L, 3);
		// All three numbers are truncated to int independently, and the bool result of the static
		// method comes back to Lua as a boolean.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ShopTool.BuyShopItemAfterCheckCurrencyEnough(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
