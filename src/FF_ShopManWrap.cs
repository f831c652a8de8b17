/*
 * Exposes CALTAVIA.ShopMan to Lua scripts under the library name FF.ShopMan by registering one C#
 * callback per method and a getter and setter per field. A method callback reads its arguments off
 * the Lua stack of state L, converts them to the C# types the ShopMan member takes, calls that
 * member, pushes any result back, and returns how many values it pushed. Instance wrappers read
 * the ShopMan object from stack index 1 and their arguments from index 2 on, while static wrappers
 * read their arguments from index 1, so Lua must call the former with colon syntax and the latter
 * with dot syntax. Overloaded members get both a dispatching entry that picks a branch from the
 * argument count and types, and suffixed entries that each bind one overload directly. Setters of
 * callback fields turn a Lua function into a C# delegate that calls back into Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Stateless apart from the cached classType at the bottom: every callback is static and works only
/// on what is on the Lua stack and on the ShopMan object or static fields it reaches.
/// </summary>
public class FF_ShopManWrap
{
	/// <summary>
	/// Call this against a Lua state before any script touches FF.ShopMan. Scripts see the string
	/// keys in regs1 and regs2, not the C# method names. Renaming a string here changes the
	/// script-facing API, while renaming a wrapper method only requires updating its entry.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Method table. An entry with a double-underscore suffix names one C# overload by its
		// parameter types, for example GetShopItems__ShopType_Int32. The unsuffixed entry with the
		// same base name resolves the overload at call time instead. "New" maps to the constructor
		// wrapper and "GetClassType" returns the cached Type.
		LuaMethod[] regs1 = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("CheckPromotionShopChargeId", CheckPromotionShopChargeId),
			new LuaMethod("CheckShopOpen", CheckShopOpen),
			new LuaMethod("OnShopRefreshAuto_Lua", OnShopRefreshAuto_Lua),
			new LuaMethod("IsShopExist", IsShopExist),
			new LuaMethod("BuyItemWithShopId", BuyItemWithShopId),
			new LuaMethod("BuyShopItem", BuyShopItem),
			new LuaMethod("BuyShopItemWithoutCommitAndForbidTrackerDisplay", BuyShopItemWithoutCommitAndForbidTrackerDisplay),
			new LuaMethod("RefreshShop", RefreshShop),
			new LuaMethod("IsMutiRefreshTimesShop", IsMutiRefreshTimesShop),
			new LuaMethod("GetShopItems__Int32", GetShopItems__Int32),
			new LuaMethod("GetShopItems", GetShopItems),
			new LuaMethod("IsShopItemOpened", IsShopItemOpened),
			new LuaMethod("IsShopItemCanShow", IsShopItemCanShow),
			new LuaMethod("GetShopItemCostCount", GetShopItemCostCount),
			new LuaMethod("GetPriceGrowItemCostCountWithBuyCount", GetPriceGrowItemCostCountWithBuyCount),
			new LuaMethod("GetShopItems__ShopType_Int32", GetShopItems__ShopType_Int32),
			new LuaMethod("GetShopItems__Int32_Int32", GetShopItems__Int32_Int32),
			new LuaMethod("IsItemInTab", IsItemInTab),
			new LuaMethod("GetShopItemById", GetShopItemById),
			new LuaMethod("GetShopConstByType", GetShopConstByType),
			new LuaMethod("GetShopShowLevel", GetShopShowLevel),
			new LuaMethod("GetShopOpenLevel", GetShopOpenLevel),
			new LuaMethod("GetShopUnlockDesc", GetShopUnlockDesc),
			new LuaMethod("CanOpenShop__ShopType", CanOpenShop__ShopType),
			new LuaMethod("CanOpenShop", CanOpenShop),
			new LuaMethod("CanOpenShop__ConfShopConst", CanOpenShop__ConfShopConst),
			new LuaMethod("CanShowShop__ShopType", CanShowShop__ShopType),
			new LuaMethod("CanShowShop", CanShowShop),
			new LuaMethod("CanShowShop__ConfShopConst", CanShowShop__ConfShopConst),
			new LuaMethod("GetAllCanShowShops", GetAllCanShowShops),
			new LuaMethod("GetItemRecommendDesc", GetItemRecommendDesc),
			new LuaMethod("GetHeroFragmentRecommentIconDesc", GetHeroFragmentRecommentIconDesc),
			new LuaMethod("GetSuperWeaponRecommentDesc", GetSuperWeaponRecommentDesc),
			new LuaMethod("GetSuperWeaponRecommentIconDesc", GetSuperWeaponRecommentIconDesc),
			new LuaMethod("GetItemEXPMedicineRecommentDesc", GetItemEXPMedicineRecommentDesc),
			new LuaMethod("GetShopRefreshedTime", GetShopRefreshedTime),
			new LuaMethod("GetRefreshTimes", GetRefreshTimes),
			new LuaMethod("GetPromotionShopRefreshTime", GetPromotionShopRefreshTime),
			new LuaMethod("GetDiffWithNextRefreshTime", GetDiffWithNextRefreshTime),
			new LuaMethod("GetManuallyShopRefreshCostCount", GetManuallyShopRefreshCostCount),
			new LuaMethod("GetManuallyShopRefreshCost", GetManuallyShopRefreshCost),
			new LuaMethod("GetShopItemCanBuyTotleCount__Int32", GetShopItemCanBuyTotleCount__Int32),
			new LuaMethod("GetShopItemCanBuyTotleCount", GetShopItemCanBuyTotleCount),
			new LuaMethod("GetShopItemCanBuyTotleCount__ConfShopItem", GetShopItemCanBuyTotleCount__ConfShopItem),
			new LuaMethod("GetShopRestItemCount__Int32", GetShopRestItemCount__Int32),
			new LuaMethod("GetShopRestItemCount", GetShopRestItemCount),
			new LuaMethod("GetShopRestItemCount__ConfShopItem", GetShopRestItemCount__ConfShopItem),
			new LuaMethod("GetShopItemRestCountIgnoreVip", GetShopItemRestCountIgnoreVip),
			new LuaMethod("GetShopItemHasBuyCount", GetShopItemHasBuyCount),
			new LuaMethod("HasBuyLimit", HasBuyLimit),
			new LuaMethod("AddShopItemCount", AddShopItemCount),
			new LuaMethod("IsRandomShopItem", IsRandomShopItem),
			new LuaMethod("GetShopItemMaxBuyCount", GetShopItemMaxBuyCount),
			new LuaMethod("GetShopItemMaxBuyCountIgnoreMoney", GetShopItemMaxBuyCountIgnoreMoney),
			new LuaMethod("GetShopItemPileLimit", GetShopItemPileLimit),
			new LuaMethod("GetMaxCountCanBuy", GetMaxCountCanBuy),
			new LuaMethod("NumOfNewIndicator", NumOfNewIndicator),
			new LuaMethod("GetAvailableShopRefreshCount", GetAvailableShopRefreshCount),
			new LuaMethod("GetFestivalShopItems", GetFestivalShopItems),
			new LuaMethod("GetPromotionShopItems", GetPromotionShopItems),
			new LuaMethod("GetPromotionShopItemDiscount", GetPromotionShopItemDiscount),
			new LuaMethod("GetPromotionShopItemBonus", GetPromotionShopItemBonus),
			new LuaMethod("GetPromotionShopItemName", GetPromotionShopItemName),
			new LuaMethod("GetPromotionShopItemOldPrice", GetPromotionShopItemOldPrice),
			new LuaMethod("GetPromotionShopItemNewPrice", GetPromotionShopItemNewPrice),
			new LuaMethod("GetChargePoint", GetChargePoint),
			new LuaMethod("AddChargePoint", AddChargePoint),
			new LuaMethod("GetChargePromotionTargetPercent", GetChargePromotionTargetPercent),
			new LuaMethod("GetChargePromotionTarget", GetChargePromotionTarget),
			new LuaMethod("GetPromotionShopChargeInfo", GetPromotionShopChargeInfo),
			new LuaMethod("HasPromotionShopCharge", HasPromotionShopCharge),
			new LuaMethod("GetPromotionShopChargeId", GetPromotionShopChargeId),
			new LuaMethod("GetStringBuyShopItemButVIPInsufficient", GetStringBuyShopItemButVIPInsufficient),
			new LuaMethod("GetShopItemReallllllCosts", GetShopItemReallllllCosts),
			new LuaMethod("GetShopItemRealCosts", GetShopItemRealCosts),
			new LuaMethod("GetBuyGrowPriceCleanoutCost", GetBuyGrowPriceCleanoutCost),
			new LuaMethod("CanShopRefreshManually", CanShopRefreshManually),
			new LuaMethod("CanUsePriorCostToRefresh", CanUsePriorCostToRefresh),
			new LuaMethod("GetPriorCostToRefresh", GetPriorCostToRefresh),
			new LuaMethod("GetSubShopTypes", GetSubShopTypes),
			new LuaMethod("GetIdByShopType", GetIdByShopType),
			new LuaMethod("IsSubShop", IsSubShop),
			new LuaMethod("GetMainShopIdBySubShopType", GetMainShopIdBySubShopType),
			new LuaMethod("IsShopLimitConditionSatisfed", IsShopLimitConditionSatisfed),
			new LuaMethod("IsShopBuyLimitConditionSatisfed", IsShopBuyLimitConditionSatisfed),
			new LuaMethod("IsShopShowLimitConditionSatisfed", IsShopShowLimitConditionSatisfed),
			new LuaMethod("CheckAllShopLocalHint", CheckAllShopLocalHint),
			new LuaMethod("CheckLocalHint", CheckLocalHint),
			new LuaMethod("GetShopItemBuyLimitConditionStr", GetShopItemBuyLimitConditionStr),
			new LuaMethod("GetSpecialShopItemBuyLimitConditionStr", GetSpecialShopItemBuyLimitConditionStr),
			new LuaMethod("New", _CreateFF_ShopMan),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Field table: each entry pairs a getter with a setter. Nine of them work on the ShopMan
		// object at stack index 1. shopTypeComparer and donotneedhitShopType read and write static
		// ShopMan fields, so a value written through any object is shared by all.
		LuaField[] regs2 = new LuaField[]
		{
			new LuaField("shopTypeComparer", get_shopTypeComparer, set_shopTypeComparer),
			new LuaField("OnShopOpened", get_OnShopOpened, set_OnShopOpened),
			new LuaField("OnShopRefresh", get_OnShopRefresh, set_OnShopRefresh),
			new LuaField("OnShopRefreshAuto", get_OnShopRefreshAuto, set_OnShopRefreshAuto),
			new LuaField("isMysteriousShopActives", get_isMysteriousShopActives, set_isMysteriousShopActives),
			new LuaField("onShopRefreshCalls", get_onShopRefreshCalls, set_onShopRefreshCalls),
			new LuaField("CheckPromotionShopChargeSecondCallBack", get_CheckPromotionShopChargeSecondCallBack, set_CheckPromotionShopChargeSecondCallBack),
			new LuaField("CheckPromotionShopChargeRemovedCallBack", get_CheckPromotionShopChargeRemovedCallBack, set_CheckPromotionShopChargeRemovedCallBack),
			new LuaField("OnItemBoughtSuccess", get_OnItemBoughtSuccess, set_OnItemBoughtSuccess),
			new LuaField("donotneedhitShopType", get_donotneedhitShopType, set_donotneedhitShopType),
			new LuaField("shopTypeServerDontExsit", get_shopTypeServerDontExsit, set_shopTypeServerDontExsit),
		};

		// Binds both tables under the name FF.ShopMan for the ShopMan type. The last argument,
		// Bean<ShopMan>, fills RegisterLib's base-type slot, so that type is what the library is
		// linked to beyond the members listed here.
		LuaScriptMgr.RegisterLib(L, "FF.ShopMan", typeof(CALTAVIA.ShopMan), regs1, regs2, typeof(CALTAVIA.Bean<CALTAVIA.ShopMan>));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_ShopMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only an empty argument list is accepted. FF.ShopMan.New() gives a count of 0 and builds
		// an object. FF.ShopMan:New() also passes the library as a first argument, so the count is
		// 1 and the call falls through to the error.
		if (count == 0)
		{
			CALTAVIA.ShopMan obj = new CALTAVIA.ShopMan();
			// Hands the new object to Lua. The return of 1 tells Lua there is exactly one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error and does not come back here in the normal way. The return
		// 0 after it only gives the method a value on every path.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ShopMan.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType, which is typeof(CALTAVIA.ShopMan), not a ShopMan
		// instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shopTypeComparer(IntPtr L)
	{
		// Reads the static comparer, so nothing is taken from the stack. Every ShopMan object sees
		// the same value.
		LuaScriptMgr.PushObject(L, CALTAVIA.ShopMan.shopTypeComparer);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnShopOpened(IntPtr L)
	{
		// Field getters take the owning object from stack index 1 and cast it to ShopMan before
		// reading the field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		// A null target is reported through NilTargetError with the field name, so the Lua error
		// says which field was read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShopOpened");
		// Pushes the delegate currently stored in OnShopOpened. Assigning it back through the
		// setter reaches the non-function branch, which stores it unchanged.
		LuaScriptMgr.Push(L, obj.OnShopOpened);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnShopRefresh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShopRefresh");
		// Same pattern as get_OnShopOpened. The value here is the FFAction<bool> held in
		// OnShopRefresh.
		LuaScriptMgr.Push(L, obj.OnShopRefresh);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnShopRefreshAuto(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShopRefreshAuto");
		// Returns the FFAction<bool> held in OnShopRefreshAuto, which is a field separate from
		// OnShopRefresh.
		LuaScriptMgr.Push(L, obj.OnShopRefreshAuto);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isMysteriousShopActives(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isMysteriousShopActives");
		// Pushes the current boolean. set_isMysteriousShopActives writes it from stack index 3.
		LuaScriptMgr.Push(L, obj.isMysteriousShopActives);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onShopRefreshCalls(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "onShopRefreshCalls");
		// Pushes the parameterless FFAction held in onShopRefreshCalls.
		LuaScriptMgr.Push(L, obj.onShopRefreshCalls);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckPromotionShopChargeSecondCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckPromotionShopChargeSecondCallBack");
		// Pushes the parameterless delegate held in CheckPromotionShopChargeSecondCallBack.
		LuaScriptMgr.Push(L, obj.CheckPromotionShopChargeSecondCallBack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckPromotionShopChargeRemovedCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckPromotionShopChargeRemovedCallBack");
		// Pushes the parameterless delegate held in CheckPromotionShopChargeRemovedCallBack.
		LuaScriptMgr.Push(L, obj.CheckPromotionShopChargeRemovedCallBack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnItemBoughtSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnItemBoughtSuccess");
		// Pushes the parameterless delegate held in OnItemBoughtSuccess.
		LuaScriptMgr.Push(L, obj.OnItemBoughtSuccess);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_donotneedhitShopType(IntPtr L)
	{
		// Static list: no object is read from the stack. PushList hands the List<ShopType> to Lua
		// through the list conversion rather than as a single plain object.
		LuaScriptMgr.PushList(L, CALTAVIA.ShopMan.donotneedhitShopType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shopTypeServerDontExsit(IntPtr L)
	{
		// Unlike donotneedhitShopType, this list belongs to each ShopMan object, so the object at
		// index 1 is required.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shopTypeServerDontExsit");
		// Pushes the List<int> of this object through PushList.
		LuaScriptMgr.PushList(L, obj.shopTypeServerDontExsit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shopTypeComparer(IntPtr L)
	{
		// Setters take the new value from stack index 3, with the target at index 1. This one
		// writes a static field and ignores index 1, so the new comparer replaces the old one for
		// every ShopMan. The value must convert to ShopMan.ShopTypeComparer through GetNetObject.
		CALTAVIA.ShopMan.shopTypeComparer = (CALTAVIA.ShopMan.ShopTypeComparer)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ShopMan.ShopTypeComparer));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnShopOpened(IntPtr L)
	{
		// Callback setters first resolve the target object at index 1 and report a null one by
		// field name, in the same way as the getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShopOpened");
		// The Lua type of the value at index 3 chooses between the two ways of filling the
		// delegate field.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a Lua function is taken as a C# FFAction, for instance one read
			// earlier with get_OnShopOpened, and stored as it is.
			obj.OnShopOpened = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// Wraps the Lua function so the closure below can invoke it long after this setter has
			// returned.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Plain assignment: the new delegate replaces whatever was stored before instead of
			// being added to it. The closure calls the Lua function with no arguments and discards
			// anything it returns.
			obj.OnShopOpened = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnShopRefresh(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShopRefresh");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values must convert to FFAction<bool>, the one-argument delegate type
			// this field holds.
			obj.OnShopRefresh = (CALTAVIA.FFAction<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures L from the time of assignment and pushes onto that state
			// whenever ShopMan invokes it with a bool.
			obj.OnShopRefresh = (bool param0) =>
			{
				// BeginPCall returns a stack mark. Push must come after it and before PCall,
				// because PCall(top, 1) counts exactly the one value pushed since the mark as the
				// argument. EndPCall(top) then resets the stack to the mark, so each invocation
				// leaves the stack where it found it.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnShopRefreshAuto(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnShopRefreshAuto");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Same conversion as set_OnShopRefresh, but written into OnShopRefreshAuto. Setting
			// one field does not affect the other.
			obj.OnShopRefreshAuto = (CALTAVIA.FFAction<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Identical call sequence to the OnShopRefresh closure: mark the stack, push the bool,
			// call with one argument, reset the stack.
			obj.OnShopRefreshAuto = (bool param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isMysteriousShopActives(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "isMysteriousShopActives");
		// Reads the boolean value at index 3 and stores it directly. No delegate wrapping is
		// involved.
		obj.isMysteriousShopActives = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onShopRefreshCalls(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "onShopRefreshCalls");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values must be a parameterless FFAction.
			obj.onShopRefreshCalls = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Replaces the stored delegate with one that runs the Lua function with no arguments.
			obj.onShopRefreshCalls = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CheckPromotionShopChargeSecondCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckPromotionShopChargeSecondCallBack");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Same two-way handling as the other parameterless callback setters, applied to
			// CheckPromotionShopChargeSecondCallBack.
			obj.CheckPromotionShopChargeSecondCallBack = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.CheckPromotionShopChargeSecondCallBack = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CheckPromotionShopChargeRemovedCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CheckPromotionShopChargeRemovedCallBack");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Stores a C# FFAction as it is. The else branch wraps a Lua function in a
			// parameterless closure instead.
			obj.CheckPromotionShopChargeRemovedCallBack = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.CheckPromotionShopChargeRemovedCallBack = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnItemBoughtSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnItemBoughtSuccess");
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Same two-way handling for OnItemBoughtSuccess. The stored delegate is replaced, not
			// chained.
			obj.OnItemBoughtSuccess = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnItemBoughtSuccess = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_donotneedhitShopType(IntPtr L)
	{
		// Static list setter: the list object itself is replaced for all ShopMan objects. The
		// value at index 3 must be something GetNetObject returns as a List<ShopType>, and the
		// target at index 1 is not read.
		CALTAVIA.ShopMan.donotneedhitShopType = (System.Collections.Generic.List<CALTAVIA.ConfShopConst.ShopType>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.ConfShopConst.ShopType>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shopTypeServerDontExsit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shopTypeServerDontExsit");
		// Replaces this object's List<int> reference with the value at index 3. Other objects keep
		// their own lists.
		obj.shopTypeServerDontExsit = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// The count includes the object, so obj:OnInit() passes the check with 1, and any extra
		// argument makes it 2.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Instance wrappers get the ShopMan from index 1 through GetNetObjectSelf, which is also
		// passed the library name FF.ShopMan.
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		obj.OnInit();
		// The member returns nothing, so the wrapper pushes nothing and Lua receives no values.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckPromotionShopChargeId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Runs the member for its effect only; Lua receives no values.
		obj.CheckPromotionShopChargeId();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckShopOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Runs the member for its effect only; Lua receives no values.
		obj.CheckShopOpen();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnShopRefreshAuto_Lua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Lets Lua trigger the member named OnShopRefreshAuto_Lua directly. This is a method call
		// and is separate from the OnShopRefreshAuto delegate field above.
		obj.OnShopRefreshAuto_Lua();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsShopExist(IntPtr L)
	{
		// Two stack slots: the object, then the shop id.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Lua numbers become int by the C# cast, which drops any fraction toward zero: 12.9 gives
		// 12 and -1.5 gives -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsShopExist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuyItemWithShopId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both numbers are forwarded in stack order: index 2 becomes the first parameter and index
		// 3 the second.
		obj.BuyItemWithShopId(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuyShopItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Three numeric arguments from indices 2 to 4 are forwarded in order. Nothing is returned
		// to Lua.
		obj.BuyShopItem(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuyShopItemWithoutCommitAndForbidTrackerDisplay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Unlike BuyShopItem, this overload's result is handed back to Lua as an object, so the
		// script can keep the returned TaskBuyShopItem and use it later.
		CALTAVIA.TaskBuyShopItem o = obj.BuyShopItemWithoutCommitAndForbidTrackerDisplay(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshShop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Forwards two ints and returns no values.
		obj.RefreshShop(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsMutiRefreshTimesShop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The number is cast to int and then to the ShopType enum. C# accepts any int here,
		// including values with no named ShopType member: 3.0 becomes (ShopType)3.
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsMutiRefreshTimesShop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItems__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The result is pushed through PushList, so Lua receives the list of ConfShopItem through
		// the list conversion.
		System.Collections.Generic.List<CALTAVIA.ConfShopItem> o = obj.GetShopItems(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItems(IntPtr L)
	{
		// Runtime overload dispatcher. The count includes the object at index 1, so one real
		// argument gives 2 and two give 3.
		int count = LuaDLL.lua_gettop(L);

		// The two-slot case has only one overload to call, so no type check is made and the second
		// slot is read as an int id.
		if (count == 2)
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Collections.Generic.List<CALTAVIA.ConfShopItem> o = obj.GetShopItems(arg0);
			LuaScriptMgr.PushList(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(int), typeof(int)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			// CheckTypes has already confirmed the slot types, so the raw lua_tonumber is used
			// without a further check.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Collections.Generic.List<CALTAVIA.ConfShopItem> o = obj.GetShopItems(arg0, arg1);
			LuaScriptMgr.PushList(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopConst.ShopType), typeof(int)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Collections.Generic.List<CALTAVIA.ConfShopItem> o = obj.GetShopItems(arg0, arg1);
			LuaScriptMgr.PushList(L, o);
			return 1;
		}

		// Any other count, or three slots that match neither signature, ends in a Lua error naming
		// the method.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ShopMan.GetShopItems");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsShopItemOpened(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static member: no object is involved, and the ConfShopItem is read from index 1, so Lua
		// calls it with a dot, for example FF.ShopMan.IsShopItemOpened(item).
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfShopItem));
		bool o = CALTAVIA.ShopMan.IsShopItemOpened(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsShopItemCanShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The item is a CLR object passed from Lua. GetNetObject converts it to ConfShopItem.
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		bool o = obj.IsShopItemCanShow(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemCostCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Takes the config item and an int, and returns the int count computed by ShopMan.
		int o = obj.GetShopItemCostCount(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPriceGrowItemCostCountWithBuyCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Same shape as GetShopItemCostCount: an item at index 2 and an int at index 3, giving an
		// int back.
		int o = obj.GetPriceGrowItemCostCountWithBuyCount(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItems__ShopType_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Suffixed entry: it always calls the (ShopType, int) overload with no runtime type test,
		// so it avoids the order in which the GetShopItems dispatcher tries its branches.
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<CALTAVIA.ConfShopItem> o = obj.GetShopItems(arg0, arg1);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItems__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Suffixed entry that always binds the (int, int) overload.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<CALTAVIA.ConfShopItem> o = obj.GetShopItems(arg0, arg1);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsItemInTab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The item comes from index 2 and the int from index 3, and a bool is pushed back.
		bool o = obj.IsItemInTab(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Looks up by the int id at index 2 and pushes whatever ConfShopItem object the member
		// returns.
		CALTAVIA.ConfShopItem o = obj.GetShopItemById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopConstByType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Converts the number to ShopType and pushes the ConfShopConst object returned for that
		// type.
		CALTAVIA.ConfShopConst o = obj.GetShopConstByType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopShowLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Returns the int ShopMan gives for this shop type, as a Lua number.
		int o = obj.GetShopShowLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopOpenLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Returns the int ShopMan gives for this shop type, as a Lua number.
		int o = obj.GetShopOpenLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopUnlockDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The flag is read from index 3 with GetBoolean and passed as the second parameter.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		string o = obj.GetShopUnlockDesc(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanOpenShop__ShopType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Suffixed entry that always binds the ShopType overload.
		bool o = obj.CanOpenShop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanOpenShop(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Tested first with the ConfShopConst type. The ShopType branch is tried only when this
		// check fails.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopConst)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			// The object at index 2 is taken with GetLuaObject and cast directly, since CheckTypes
			// has already matched its type.
			CALTAVIA.ConfShopConst arg0 = (CALTAVIA.ConfShopConst)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.CanOpenShop(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopConst.ShopType)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			// Numeric argument path: the value is cast to ShopType in the same way as in the
			// suffixed wrapper.
			CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.CanOpenShop(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// No other argument shape is accepted. A wrong count or type becomes a Lua error naming
		// CanOpenShop.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ShopMan.CanOpenShop");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanOpenShop__ConfShopConst(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Suffixed entry for the config-object overload. It uses the type-checked GetNetObject
		// instead of the raw GetLuaObject used in the dispatcher.
		CALTAVIA.ConfShopConst arg0 = (CALTAVIA.ConfShopConst)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopConst));
		bool o = obj.CanOpenShop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanShowShop__ShopType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Suffixed entry that always binds the ShopType overload of CanShowShop.
		bool o = obj.CanShowShop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanShowShop(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same branch order as CanOpenShop: the config-object form is tried first and the ShopType
		// form second.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopConst)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			CALTAVIA.ConfShopConst arg0 = (CALTAVIA.ConfShopConst)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.CanShowShop(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopConst.ShopType)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.CanShowShop(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Error for any call that matches neither CanShowShop shape.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ShopMan.CanShowShop");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanShowShop__ConfShopConst(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Always calls the ConfShopConst overload, reading the object with a type check.
		CALTAVIA.ConfShopConst arg0 = (CALTAVIA.ConfShopConst)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopConst));
		bool o = obj.CanShowShop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllCanShowShops(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes only the object and pushes the returned List<ConfShopConst> through PushList.
		System.Collections.Generic.List<CALTAVIA.ConfShopConst> o = obj.GetAllCanShowShops();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetItemRecommendDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Passes the ConfShopItem from index 2 and pushes the string ShopMan builds.
		string o = obj.GetItemRecommendDesc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHeroFragmentRecommentIconDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The argument here is a ConfShopMysteryItems object, not a ConfShopItem. GetNetObject
		// converts it to that type.
		CALTAVIA.ConfShopMysteryItems arg0 = (CALTAVIA.ConfShopMysteryItems)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopMysteryItems));
		string o = obj.GetHeroFragmentRecommentIconDesc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSuperWeaponRecommentDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes a ConfShopAwardThreeItems object from index 2 and pushes the string ShopMan
		// returns.
		CALTAVIA.ConfShopAwardThreeItems arg0 = (CALTAVIA.ConfShopAwardThreeItems)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopAwardThreeItems));
		string o = obj.GetSuperWeaponRecommentDesc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSuperWeaponRecommentIconDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopAwardThreeItems arg0 = (CALTAVIA.ConfShopAwardThreeItems)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopAwardThreeItems));
		// Same argument type as GetSuperWeaponRecommentDesc, but calls the separate member of the
		// same name with IconDesc on the end.
		string o = obj.GetSuperWeaponRecommentIconDesc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetItemEXPMedicineRecommentDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Takes a ConfShopItem and returns a string, in the same way as
		// GetItemEXPMedicineRecommentDesc's sibling GetItemRecommendDesc.
		string o = obj.GetItemEXPMedicineRecommentDesc(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopRefreshedTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The int result for the given shop type is pushed as a Lua number.
		int o = obj.GetShopRefreshedTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRefreshTimes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// A string[] is pushed through PushArray.
		string[] o = obj.GetRefreshTimes(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopRefreshTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Needs no argument beyond the object and pushes the string result.
		string o = obj.GetPromotionShopRefreshTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDiffWithNextRefreshTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The member returns a long, and it is pushed to Lua as a number.
		long o = obj.GetDiffWithNextRefreshTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetManuallyShopRefreshCostCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Returns only an int for the given shop type. The next wrapper returns the full
		// RefershCost object for the same shop type.
		int o = obj.GetManuallyShopRefreshCostCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetManuallyShopRefreshCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The RefershCost value is pushed as an object, so Lua reads its members instead of
		// receiving a number.
		CALTAVIA.ConfShopConst.RefershCost o = obj.GetManuallyShopRefreshCost(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemCanBuyTotleCount__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Suffixed entry that always calls the int-id overload.
		int o = obj.GetShopItemCanBuyTotleCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemCanBuyTotleCount(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Runtime dispatch for GetShopItemCanBuyTotleCount: a ConfShopItem argument is tested
		// first, and a number only afterwards.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopItem)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetLuaObject(L, 2);
			int o = obj.GetShopItemCanBuyTotleCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(int)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			// Reached when the second slot passes the int test. lua_tonumber is enough after
			// CheckTypes.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			int o = obj.GetShopItemCanBuyTotleCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Error for any other argument count or type.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ShopMan.GetShopItemCanBuyTotleCount");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemCanBuyTotleCount__ConfShopItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Suffixed entry for the ConfShopItem overload, reading the item with GetNetObject.
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		int o = obj.GetShopItemCanBuyTotleCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopRestItemCount__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Suffixed entry that always calls the int overload of GetShopRestItemCount.
		int o = obj.GetShopRestItemCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopRestItemCount(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The same dispatch order as GetShopItemCanBuyTotleCount: the config item is tried before
		// the number.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(CALTAVIA.ConfShopItem)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetLuaObject(L, 2);
			int o = obj.GetShopRestItemCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ShopMan), typeof(int)))
		{
			CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
			// Numeric id path after the type check.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			int o = obj.GetShopRestItemCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Error for any argument shape that neither branch accepts.
		LuaDLL.luaL_error(L, "invalid arguments to method: FF.ShopMan.GetShopRestItemCount");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopRestItemCount__ConfShopItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Always calls the ConfShopItem overload.
		int o = obj.GetShopRestItemCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemRestCountIgnoreVip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes an int id and pushes the int result of this separate member, which is distinct
		// from GetShopRestItemCount.
		int o = obj.GetShopItemRestCountIgnoreVip(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemHasBuyCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes an int id and returns an int.
		int o = obj.GetShopItemHasBuyCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasBuyLimit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Takes a ConfShopItem and returns a bool.
		bool o = obj.HasBuyLimit(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddShopItemCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Three ints from indices 2 to 4 are passed in stack order. Fractions are dropped first,
		// so (7, 2.9, 1) arrives as (7, 2, 1).
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.AddShopItemCount(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsRandomShopItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Takes a ConfShopItem and pushes a bool.
		bool o = obj.IsRandomShopItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemMaxBuyCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Takes a ConfShopItem and pushes an int.
		int o = obj.GetShopItemMaxBuyCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemMaxBuyCountIgnoreMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// A separate member from GetShopItemMaxBuyCount, with the same argument and result types.
		int o = obj.GetShopItemMaxBuyCountIgnoreMoney(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemPileLimit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Takes a ConfShopItem and pushes an int.
		int o = obj.GetShopItemPileLimit(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMaxCountCanBuy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfShopItem));
		// Takes a ConfShopItem and pushes an int.
		int o = obj.GetMaxCountCanBuy(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NumOfNewIndicator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes only the object and pushes an int.
		int o = obj.NumOfNewIndicator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAvailableShopRefreshCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static member: the shop type sits at index 1, with no object before it.
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
		int o = CALTAVIA.ShopMan.GetAvailableShopRefreshCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFestivalShopItems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The int[] result is pushed through PushArray.
		int[] o = obj.GetFestivalShopItems();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopItems(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The int[] result is pushed through PushArray.
		int[] o = obj.GetPromotionShopItems();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopItemDiscount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The promotion getters from here to GetPromotionShopItemNewPrice each take a single int
		// at index 2 and pass it straight to their member.
		int o = obj.GetPromotionShopItemDiscount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopItemBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The ConfBonus result is pushed as an object.
		CALTAVIA.ConfBonus o = obj.GetPromotionShopItemBonus(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopItemName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the string result.
		string o = obj.GetPromotionShopItemName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopItemOldPrice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the int result.
		int o = obj.GetPromotionShopItemOldPrice(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopItemNewPrice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes the int result.
		int o = obj.GetPromotionShopItemNewPrice(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChargePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes no argument besides the object.
		int o = obj.GetChargePoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddChargePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The amount is truncated to int before it reaches AddChargePoint, so 10.6 adds 10.
		// Nothing is returned to Lua.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddChargePoint(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChargePromotionTargetPercent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The float result reaches Lua as a number.
		float o = obj.GetChargePromotionTargetPercent();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChargePromotionTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Pushes the int result.
		int o = obj.GetChargePromotionTarget();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopChargeInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Although the name starts with Get, the member returns nothing, so this wrapper pushes no
		// values and Lua receives nothing.
		obj.GetPromotionShopChargeInfo();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasPromotionShopCharge(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes no argument besides the object and pushes a bool.
		bool o = obj.HasPromotionShopCharge();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPromotionShopChargeId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes no argument besides the object and pushes an int.
		int o = obj.GetPromotionShopChargeId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetStringBuyShopItemButVIPInsufficient(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static: the ConfShopItem is at index 1, and the string result is pushed back.
		CALTAVIA.ConfShopItem arg0 = (CALTAVIA.ConfShopItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfShopItem));
		string o = CALTAVIA.ShopMan.GetStringBuyShopItemButVIPInsufficient(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemReallllllCosts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Static: two ints taken from indices 1 and 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This member returns a List<ConfCost>, pushed with PushList. The next wrapper's member
		// returns a ConfCost[], pushed with PushArray.
		System.Collections.Generic.List<CALTAVIA.ConfCost> o = CALTAVIA.ShopMan.GetShopItemReallllllCosts(arg0, arg1);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemRealCosts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same argument order as GetShopItemReallllllCosts, but the result type and push call
		// differ.
		CALTAVIA.ConfCost[] o = CALTAVIA.ShopMan.GetShopItemRealCosts(arg0, arg1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBuyGrowPriceCleanoutCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static: one int at index 1. The single ConfCost result is pushed as an object.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.ConfCost o = CALTAVIA.ShopMan.GetBuyGrowPriceCleanoutCost(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanShopRefreshManually(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static: the shop type is at index 1, so Lua calls it as
		// FF.ShopMan.CanShopRefreshManually(type).
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
		bool o = CALTAVIA.ShopMan.CanShopRefreshManually(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanUsePriorCostToRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
		// Static: the shop type is read from index 1 and a bool is pushed back.
		bool o = CALTAVIA.ShopMan.CanUsePriorCostToRefresh(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPriorCostToRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 1);
		// Static: the RefershCost result is pushed as an object.
		CALTAVIA.ConfShopConst.RefershCost o = CALTAVIA.ShopMan.GetPriorCostToRefresh(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSubShopTypes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// The List<ShopType> result goes through PushList, in the same way as the static
		// donotneedhitShopType getter.
		System.Collections.Generic.List<CALTAVIA.ConfShopConst.ShopType> o = obj.GetSubShopTypes(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIdByShopType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Takes a shop type and returns an int.
		int o = obj.GetIdByShopType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsSubShop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Takes a shop type and returns a bool.
		bool o = obj.IsSubShop(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMainShopIdBySubShopType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		// Takes a shop type and returns an int.
		int o = obj.GetMainShopIdBySubShopType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsShopLimitConditionSatisfed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Static: the first argument is cast to the nested ShopBuyLimitConditionType enum and the
		// next two become ints. All three come from indices 1 to 3.
		CALTAVIA.ConfShopItem.ShopBuyLimitConditionType arg0 = (CALTAVIA.ConfShopItem.ShopBuyLimitConditionType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.ShopMan.IsShopLimitConditionSatisfed(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsShopBuyLimitConditionSatisfed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static: takes a BuyLimitCondition object at index 1.
		CALTAVIA.ConfShopItem.BuyLimitCondition arg0 = (CALTAVIA.ConfShopItem.BuyLimitCondition)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfShopItem.BuyLimitCondition));
		bool o = CALTAVIA.ShopMan.IsShopBuyLimitConditionSatisfed(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsShopShowLimitConditionSatisfed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same argument as IsShopBuyLimitConditionSatisfed, but calls the separate member whose
		// name contains "Show".
		CALTAVIA.ConfShopItem.BuyLimitCondition arg0 = (CALTAVIA.ConfShopItem.BuyLimitCondition)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfShopItem.BuyLimitCondition));
		bool o = CALTAVIA.ShopMan.IsShopShowLimitConditionSatisfed(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckAllShopLocalHint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// Takes only the object. It runs for its effect and returns no values.
		obj.CheckAllShopLocalHint();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckLocalHint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		// The shop type comes from index 2 and an int from index 3. Nothing is returned to Lua.
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CheckLocalHint(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShopItemBuyLimitConditionStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes an int id and pushes the string ShopMan returns.
		string o = obj.GetShopItemBuyLimitConditionStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSpecialShopItemBuyLimitConditionStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ShopMan obj = (CALTAVIA.ShopMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ShopMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same shape as GetShopItemBuyLimitConditionStr, but calls the separate member named with
		// Special.
		string o = obj.GetSpecialShopItemBuyLimitConditionStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Cached once when the class is first used and returned to Lua by the GetClassType entry.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ShopMan);
}
