/*
 * Exposes CALTAVIA.ChargeMan to Lua under the library name FF.ChargeMan. Register hands a table of
 * callable methods and a table of field accessors to LuaScriptMgr.RegisterLib, and every other
 * static method here is a callback that Lua reaches through those tables. Each callback reads its
 * arguments from the Lua stack, with the ChargeMan instance in slot 1 where one is needed, calls
 * or touches the matching member on that instance, pushes any result back and returns how many
 * values it pushed. Field getters push collections through PushList or PushDictionary and enums as
 * plain ints. Setters read the new value from slot 3 and, for callback fields, wrap a Lua function
 * in a C# delegate.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;
using LuaInterface;

public class FF_ChargeManWrap
{
	/// <summary>
	/// Builds both Lua-facing tables and installs them in a single RegisterLib call. The string in
	/// each LuaMethod and LuaField is the name Lua code uses, and it is paired by hand with the C#
	/// callback beside it. Renaming a string changes the script API even if the C# method stays the
	/// same, and pairing a name with the wrong callback is not caught here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Instance entries expect the ChargeMan as their first argument, so Lua calls them with
		// colon syntax, such as obj:GetChargeAmount(). New and GetClassType are the two entries
		// that read no instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitUIShowMonthCardData", InitUIShowMonthCardData),
			new LuaMethod("GetUIShowNormalMonthCard", GetUIShowNormalMonthCard),
			new LuaMethod("GetUIShowPerpetualMonthCard", GetUIShowPerpetualMonthCard),
			new LuaMethod("IsMonthCardPurchased", IsMonthCardPurchased),
			new LuaMethod("CanGetMonthCardAward", CanGetMonthCardAward),
			new LuaMethod("CheckMonthCardsExpired", CheckMonthCardsExpired),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("RefreshGiftChargeStatus", RefreshGiftChargeStatus),
			new LuaMethod("GetDailyGiftStatus", GetDailyGiftStatus),
			new LuaMethod("IsChargeGoodsPurchased", IsChargeGoodsPurchased),
			new LuaMethod("GetCurDayChargeAmount", GetCurDayChargeAmount),
			new LuaMethod("GetChargeAmount", GetChargeAmount),
			new LuaMethod("GetAchievedBoxCountAndCurBox", GetAchievedBoxCountAndCurBox),
			new LuaMethod("InitGoodsListData", InitGoodsListData),
			new LuaMethod("UpdateGoodsListData", UpdateGoodsListData),
			new LuaMethod("GetChargeGoodsData", GetChargeGoodsData),
			new LuaMethod("GetChargeGiftBagData", GetChargeGiftBagData),
			new LuaMethod("InitGiftBagData", InitGiftBagData),
			new LuaMethod("GetChargeGiftBagPurchasedTimes", GetChargeGiftBagPurchasedTimes),
			new LuaMethod("GetBuyType", GetBuyType),
			new LuaMethod("GetExtraAmount", GetExtraAmount),
			new LuaMethod("SyncBoughtData", SyncBoughtData),
			new LuaMethod("SyncBoughtDataForSimpleSync", SyncBoughtDataForSimpleSync),
			new LuaMethod("GetEndTime", GetEndTime),
			new LuaMethod("GetRecommendGiftBagRemainedTime", GetRecommendGiftBagRemainedTime),
			new LuaMethod("GetChargeFirstRemainedTime", GetChargeFirstRemainedTime),
			new LuaMethod("CanGetFirstChargeAward", CanGetFirstChargeAward),
			new LuaMethod("GetChargeAmountDuringCumulativeChargeActivity", GetChargeAmountDuringCumulativeChargeActivity),
			new LuaMethod("IsChargeFirstOpen", IsChargeFirstOpen),
			new LuaMethod("New", _CreateFF_ChargeMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field gets a getter and a setter callback. RecommendGiftbag is the only entry with
		// a null setter, so Lua can read it through this binding but cannot assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnShowAwards", get_OnShowAwards, set_OnShowAwards),
			new LuaField("chargeMonthCards", get_chargeMonthCards, set_chargeMonthCards),
			new LuaField("chargeGiftHistoryMap", get_chargeGiftHistoryMap, set_chargeGiftHistoryMap),
			new LuaField("chargeGiftBagBoughtTimesMap", get_chargeGiftBagBoughtTimesMap, set_chargeGiftBagBoughtTimesMap),
			new LuaField("chargeGoodsBoughtTimesMap", get_chargeGoodsBoughtTimesMap, set_chargeGoodsBoughtTimesMap),
			new LuaField("todayChargeGoodsBoughtTimesMap", get_todayChargeGoodsBoughtTimesMap, set_todayChargeGoodsBoughtTimesMap),
			new LuaField("todayChargeDailyTaskGiftTimesMap", get_todayChargeDailyTaskGiftTimesMap, set_todayChargeDailyTaskGiftTimesMap),
			new LuaField("chargeAmountHistoryMap", get_chargeAmountHistoryMap, set_chargeAmountHistoryMap),
			new LuaField("todayMonthCardGetIds", get_todayMonthCardGetIds, set_todayMonthCardGetIds),
			new LuaField("chargeGiftLastGetTimeMap", get_chargeGiftLastGetTimeMap, set_chargeGiftLastGetTimeMap),
			new LuaField("currChargeChannel", get_currChargeChannel, set_currChargeChannel),
			new LuaField("hadBuyDailyTask", get_hadBuyDailyTask, set_hadBuyDailyTask),
			new LuaField("OnPayGoodFinish", get_OnPayGoodFinish, set_OnPayGoodFinish),
			new LuaField("OnPayMonthCardFinish", get_OnPayMonthCardFinish, set_OnPayMonthCardFinish),
			new LuaField("OnPayGiftBagFinish", get_OnPayGiftBagFinish, set_OnPayGiftBagFinish),
			new LuaField("OnPayPromotionFinish", get_OnPayPromotionFinish, set_OnPayPromotionFinish),
			new LuaField("OnPayLuHanFeatrueFinish", get_OnPayLuHanFeatrueFinish, set_OnPayLuHanFeatrueFinish),
			new LuaField("OnPaySubcribeFinish", get_OnPaySubcribeFinish, set_OnPaySubcribeFinish),
			new LuaField("OnPayGiftBagFinishDebug", get_OnPayGiftBagFinishDebug, set_OnPayGiftBagFinishDebug),
			new LuaField("OnPayTimeLimitedChargeFinish", get_OnPayTimeLimitedChargeFinish, set_OnPayTimeLimitedChargeFinish),
			new LuaField("OnPayDailyGiftFinish", get_OnPayDailyGiftFinish, set_OnPayDailyGiftFinish),
			new LuaField("OnPayLoginGiftFinish", get_OnPayLoginGiftFinish, set_OnPayLoginGiftFinish),
			new LuaField("OnGiftStateChange", get_OnGiftStateChange, set_OnGiftStateChange),
			new LuaField("OnPaySurpriseShopFinish", get_OnPaySurpriseShopFinish, set_OnPaySurpriseShopFinish),
			new LuaField("CurGoodsId", get_CurGoodsId, set_CurGoodsId),
			new LuaField("CurBuyType", get_CurBuyType, set_CurBuyType),
			new LuaField("RecommendGiftbag", get_RecommendGiftbag, null),
		};

		// The library name given here is repeated as a literal in every GetNetObjectSelf call
		// below. Renaming the library therefore means changing all of those strings as well.
		LuaScriptMgr.RegisterLib(L, "FF.ChargeMan", typeof(CALTAVIA.ChargeMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.ChargeMan>));
	}

	/// <summary>
	/// Backs FF.ChargeMan.New. It accepts only an empty argument list, builds a ChargeMan with its
	/// parameterless constructor, and pushes that object as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ChargeMan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument takes the error branch, because no overload with parameters exists. For
		// example, New(1) gives a count of 1 and raises the error.
		if (count == 0)
		{
			CALTAVIA.ChargeMan obj = new CALTAVIA.ChargeMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In standard Lua, luaL_error raises a Lua error and does not return here. The return
			// below is only there because C# requires the method to return a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ChargeMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the static classType field, which is the System.Type of ChargeMan, as one result.
	/// Anything already on the stack is ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every field getter follows the same steps. It fetches slot 1 and casts it to ChargeMan,
	/// which throws if slot 1 holds an object of another type. A null instance is reported through
	/// NilTargetError with the field name. The getter pushes exactly one value and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnShowAwards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnShowAwards");
		}

		// The value is pushed as a plain Delegate. If the handler was set from Lua through
		// set_OnShowAwards, this returns the C# closure made there, not the Lua function that was
		// passed in.
		LuaScriptMgr.Push(L, (Delegate)obj.OnShowAwards);
		return 1;
	}

	/// <summary>
	/// The GMonthCard list goes out through PushList. The same helper is used for
	/// todayMonthCardGetIds and for the lists returned by GetChargeGoodsData and
	/// GetChargeGiftBagData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeMonthCards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeMonthCards");
		}

		LuaScriptMgr.PushList(L, obj.chargeMonthCards);
		return 1;
	}

	/// <summary>
	/// This map has int keys and List&lt;long&gt; values and goes out through PushDictionary. The
	/// matching setter takes it back only as a .NET Dictionary of exactly that generic type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGiftHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGiftHistoryMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.chargeGiftHistoryMap);
		return 1;
	}

	/// <summary>
	/// This map has int keys and int values and is pushed through PushDictionary.
	/// set_chargeGiftBagBoughtTimesMap casts its input back to Dictionary&lt;int, int&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGiftBagBoughtTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGiftBagBoughtTimesMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.chargeGiftBagBoughtTimesMap);
		return 1;
	}

	/// <summary>
	/// This map has the same int-to-int shape as chargeGiftBagBoughtTimesMap and is pushed the same
	/// way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGoodsBoughtTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGoodsBoughtTimesMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.chargeGoodsBoughtTimesMap);
		return 1;
	}

	/// <summary>
	/// This is another int-to-int map pushed through PushDictionary. Its setter replaces the whole
	/// dictionary reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_todayChargeGoodsBoughtTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "todayChargeGoodsBoughtTimesMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.todayChargeGoodsBoughtTimesMap);
		return 1;
	}

	/// <summary>
	/// This map has int keys and List&lt;long&gt; values, the same shape as chargeGiftHistoryMap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_todayChargeDailyTaskGiftTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "todayChargeDailyTaskGiftTimesMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.todayChargeDailyTaskGiftTimesMap);
		return 1;
	}

	/// <summary>
	/// This is the only map here with long keys, so its setter casts to Dictionary&lt;long,
	/// int&gt;, not Dictionary&lt;int, int&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeAmountHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeAmountHistoryMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.chargeAmountHistoryMap);
		return 1;
	}

	/// <summary>
	/// Pushes a List&lt;int&gt; through PushList. set_todayMonthCardGetIds expects a
	/// List&lt;System.Int32&gt; object in return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_todayMonthCardGetIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "todayMonthCardGetIds");
		}

		LuaScriptMgr.PushList(L, obj.todayMonthCardGetIds);
		return 1;
	}

	/// <summary>
	/// This map has int keys and long values. It is pushed with PushDictionary like the other maps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGiftLastGetTimeMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGiftLastGetTimeMap");
		}

		LuaScriptMgr.PushDictionary(L, obj.chargeGiftLastGetTimeMap);
		return 1;
	}

	/// <summary>
	/// The ThirdChargeChannel enum is cast to int before pushing, so Lua receives a number.
	/// set_currChargeChannel casts a number back into the enum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currChargeChannel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "currChargeChannel");
		}

		LuaScriptMgr.Push(L, (int)obj.currChargeChannel);
		return 1;
	}

	/// <summary>
	/// Pushes the boolean field as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hadBuyDailyTask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "hadBuyDailyTask");
		}

		LuaScriptMgr.Push(L, obj.hadBuyDailyTask);
		return 1;
	}

	/// <summary>
	/// Pushes the current FFAction&lt;bool&gt; handler as a Delegate. If a Lua function was
	/// assigned, this is the wrapping closure built in set_OnPayGoodFinish.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayGoodFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayGoodFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayGoodFinish);
		return 1;
	}

	/// <summary>
	/// Pushes the month-card handler as a Delegate, following the same pattern as
	/// get_OnPayGoodFinish.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayMonthCardFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayMonthCardFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayMonthCardFinish);
		return 1;
	}

	/// <summary>
	/// Pushes OnPayGiftBagFinish as a Delegate. Its setter builds the Lua wrapper the same way as
	/// the other bool callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayGiftBagFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayGiftBagFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayGiftBagFinish);
		return 1;
	}

	/// <summary>
	/// Pushes OnPayPromotionFinish as a Delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayPromotionFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayPromotionFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayPromotionFinish);
		return 1;
	}

	/// <summary>
	/// The field name is used exactly as it stands in the registration table and in ChargeMan, so
	/// Lua must use this spelling too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayLuHanFeatrueFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayLuHanFeatrueFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayLuHanFeatrueFinish);
		return 1;
	}

	/// <summary>
	/// Pushes OnPaySubcribeFinish, using the spelling registered for Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPaySubcribeFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPaySubcribeFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPaySubcribeFinish);
		return 1;
	}

	/// <summary>
	/// Pushes OnPayGiftBagFinishDebug. This is a separate field from OnPayGiftBagFinish, with its
	/// own setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayGiftBagFinishDebug(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayGiftBagFinishDebug");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayGiftBagFinishDebug);
		return 1;
	}

	/// <summary>
	/// Pushes OnPayTimeLimitedChargeFinish as a Delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayTimeLimitedChargeFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayTimeLimitedChargeFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayTimeLimitedChargeFinish);
		return 1;
	}

	/// <summary>
	/// Pushes OnPayDailyGiftFinish as a Delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayDailyGiftFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayDailyGiftFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayDailyGiftFinish);
		return 1;
	}

	/// <summary>
	/// Pushes OnPayLoginGiftFinish as a Delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPayLoginGiftFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayLoginGiftFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPayLoginGiftFinish);
		return 1;
	}

	/// <summary>
	/// OnGiftStateChange is the parameterless FFAction. Its setter wraps a Lua function differently
	/// from the bool callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnGiftStateChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnGiftStateChange");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnGiftStateChange);
		return 1;
	}

	/// <summary>
	/// Pushes OnPaySurpriseShopFinish as a Delegate. It is the last callback field in the
	/// registration table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnPaySurpriseShopFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPaySurpriseShopFinish");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.OnPaySurpriseShopFinish);
		return 1;
	}

	/// <summary>
	/// Pushes the int field as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurGoodsId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurGoodsId");
		}

		LuaScriptMgr.Push(L, obj.CurGoodsId);
		return 1;
	}

	/// <summary>
	/// The BuyType enum is pushed as an int. GetBuyType, further down, pushes its BuyType result
	/// through the Enum overload, so the two can reach Lua in different forms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurBuyType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurBuyType");
		}

		LuaScriptMgr.Push(L, (int)obj.CurBuyType);
		return 1;
	}

	/// <summary>
	/// Pushes the object through PushObject. No setter is registered for this field, so this getter
	/// is Lua's only access to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RecommendGiftbag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "RecommendGiftbag");
		}

		LuaScriptMgr.PushObject(L, obj.RecommendGiftbag);
		return 1;
	}

	/// <summary>
	/// Setters read the new value from slot 3 and never read slot 2. If slot 3 holds a Lua
	/// function, it is wrapped in a C# closure; any other value is fetched with GetNetObject and
	/// cast to FFAction&lt;List&lt;ConfBonus&gt;&gt;. In both cases the field is assigned, not
	/// added to, so any earlier handler is dropped.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnShowAwards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnShowAwards");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure keeps func and the stack of this setter call. When ChargeMan later
			// invokes it, the list is pushed with PushList onto that captured stack, not onto the
			// stack of whoever triggers the delegate.
			obj.OnShowAwards = (param0) =>
			{
				// BeginPCall returns a stack top that must then be passed to both PCall and
				// EndPCall. These three calls form one bracket around the argument push, and the
				// order must be kept.
				int top = func.BeginPCall();
				LuaScriptMgr.PushList( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			// This branch covers a value that is not a Lua function, such as a delegate made on
			// the C# side. The explicit cast throws InvalidCastException if the fetched object has
			// another type.
			obj.OnShowAwards = (CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.ConfBonus>>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.ConfBonus>>));
		}

		return 0;
	}

	/// <summary>
	/// Replaces the whole list reference with the object in slot 3. The current contents are not
	/// merged or copied into it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeMonthCards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeMonthCards");
		}

		obj.chargeMonthCards = (System.Collections.Generic.List<LANRAREL.Realm.GMonthCard>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GMonthCard>));
		return 0;
	}

	/// <summary>
	/// The new value must cast to Dictionary&lt;int, List&lt;long&gt;&gt;. A dictionary with any
	/// other generic arguments fails the cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGiftHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGiftHistoryMap");
		}

		obj.chargeGiftHistoryMap = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<long>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<long>>));
		return 0;
	}

	/// <summary>
	/// Swaps in a new Dictionary&lt;int, int&gt; reference for the gift bag counts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGiftBagBoughtTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGiftBagBoughtTimesMap");
		}

		obj.chargeGiftBagBoughtTimesMap = (System.Collections.Generic.Dictionary<int, int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Swaps in a new Dictionary&lt;int, int&gt; reference for the goods counts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGoodsBoughtTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGoodsBoughtTimesMap");
		}

		obj.chargeGoodsBoughtTimesMap = (System.Collections.Generic.Dictionary<int, int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Replaces the today goods map with the Dictionary&lt;int, int&gt; in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_todayChargeGoodsBoughtTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "todayChargeGoodsBoughtTimesMap");
		}

		obj.todayChargeGoodsBoughtTimesMap = (System.Collections.Generic.Dictionary<int, int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Replaces the map with a Dictionary&lt;int, List&lt;long&gt;&gt;, the same shape as
	/// chargeGiftHistoryMap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_todayChargeDailyTaskGiftTimesMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "todayChargeDailyTaskGiftTimesMap");
		}

		obj.todayChargeDailyTaskGiftTimesMap = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<long>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<long>>));
		return 0;
	}

	/// <summary>
	/// The cast target has long keys. A Dictionary&lt;int, int&gt; passed here fails the cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeAmountHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeAmountHistoryMap");
		}

		obj.chargeAmountHistoryMap = (System.Collections.Generic.Dictionary<long, int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<long, int>));
		return 0;
	}

	/// <summary>
	/// Expects a List&lt;System.Int32&gt; object in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_todayMonthCardGetIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "todayMonthCardGetIds");
		}

		obj.todayMonthCardGetIds = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	/// <summary>
	/// Expects a Dictionary&lt;int, long&gt; object in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGiftLastGetTimeMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "chargeGiftLastGetTimeMap");
		}

		obj.chargeGiftLastGetTimeMap = (System.Collections.Generic.Dictionary<int, long>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, long>));
		return 0;
	}

	/// <summary>
	/// The number is truncated toward zero by the int cast, so 2.9 becomes 2. It is then cast to
	/// ThirdChargeChannel with no check against the enum's named values, so any int is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currChargeChannel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "currChargeChannel");
		}

		obj.currChargeChannel = (CALTAVIA.ChargeMan.ThirdChargeChannel)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads slot 3 with GetBoolean and stores the result directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hadBuyDailyTask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "hadBuyDailyTask");
		}

		obj.hadBuyDailyTask = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Makes the same wrap-or-fetch choice as set_OnShowAwards, for an FFAction&lt;bool&gt;. The
	/// closure pushes its bool argument with Push, so the Lua handler receives a single boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayGoodFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayGoodFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayGoodFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayGoodFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same pattern as set_OnPayGoodFinish. Assigning a new value replaces any previous month-card
	/// handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayMonthCardFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayMonthCardFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayMonthCardFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayMonthCardFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// A Lua function is wrapped so that the bool argument becomes its one Lua argument. Any other
	/// value must be an FFAction&lt;bool&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayGiftBagFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayGiftBagFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayGiftBagFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayGiftBagFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping as the other OnPay setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayPromotionFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayPromotionFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayPromotionFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayPromotionFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping. Lua must assign the field under the exact registered name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayLuHanFeatrueFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayLuHanFeatrueFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayLuHanFeatrueFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayLuHanFeatrueFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping for OnPaySubcribeFinish.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPaySubcribeFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPaySubcribeFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPaySubcribeFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPaySubcribeFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Sets OnPayGiftBagFinishDebug on its own. OnPayGiftBagFinish is not affected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayGiftBagFinishDebug(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayGiftBagFinishDebug");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayGiftBagFinishDebug = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayGiftBagFinishDebug = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping for OnPayTimeLimitedChargeFinish.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayTimeLimitedChargeFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayTimeLimitedChargeFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayTimeLimitedChargeFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayTimeLimitedChargeFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping for OnPayDailyGiftFinish.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayDailyGiftFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayDailyGiftFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayDailyGiftFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayDailyGiftFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping for OnPayLoginGiftFinish.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPayLoginGiftFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPayLoginGiftFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPayLoginGiftFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPayLoginGiftFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// The plain FFAction here takes no argument. The closure therefore calls func.Call() and does
	/// not use the BeginPCall, PCall and EndPCall sequence the other callback setters use.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnGiftStateChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnGiftStateChange");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnGiftStateChange = () =>
			{
				 func.Call();
			};
		}
		else
		{
			obj.OnGiftStateChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}

		return 0;
	}

	/// <summary>
	/// Same bool-callback wrapping, for the last callback field in the table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnPaySurpriseShopFinish(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "OnPaySurpriseShopFinish");
		}

		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnPaySurpriseShopFinish = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push( L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		else
		{
			obj.OnPaySurpriseShopFinish = (CALTAVIA.FFAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean>));
		}

		return 0;
	}

	/// <summary>
	/// The number in slot 3 is truncated by the int cast, so 12.5 is stored as 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurGoodsId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurGoodsId");
		}

		obj.CurGoodsId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// As with currChargeChannel, the value is truncated to int and cast to BuyType without a range
	/// check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurBuyType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)o;

		if (obj == null)
		{
			LuaScriptMgr.NilTargetError(L, "CurBuyType");
		}

		obj.CurBuyType = (CALTAVIA.ChargeMan.BuyType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Each instance wrapper starts with CheckArgsCount, and the count includes the instance. A
	/// count of 1 means nothing beyond obj:InitUIShowMonthCardData(). GetNetObjectSelf then fetches
	/// slot 1 as the instance. The wrapper returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitUIShowMonthCardData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.InitUIShowMonthCardData();
		return 0;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the returned ConfChargeCommodity through PushObject as
	/// one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIShowNormalMonthCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		CALTAVIA.ConfChargeCommodity o = obj.GetUIShowNormalMonthCard();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Mirrors GetUIShowNormalMonthCard but calls the perpetual variant.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIShowPerpetualMonthCard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		CALTAVIA.ConfChargeCommodity o = obj.GetUIShowPerpetualMonthCard();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Expects two slots: the instance and an id. With obj:IsMonthCardPurchased(7), the 7 sits in
	/// slot 2, is read as a number and is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMonthCardPurchased(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsMonthCardPurchased(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the bool that ChargeMan returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanGetMonthCardAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		bool o = obj.CanGetMonthCardAward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments, pushes nothing and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckMonthCardsExpired(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.CheckMonthCardsExpired();
		return 0;
	}

	/// <summary>
	/// Calls the instance's OnInit with no arguments and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// Calls RefreshGiftChargeStatus with no arguments and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshGiftChargeStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.RefreshGiftChargeStatus();
		return 0;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the bool that GetDailyGiftStatus returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDailyGiftStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		bool o = obj.GetDailyGiftStatus();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects two slots, the instance and a goods id. A fractional id is truncated by the int
	/// cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsChargeGoodsPurchased(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsChargeGoodsPurchased(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the int amount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurDayChargeAmount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		int o = obj.GetCurDayChargeAmount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the int amount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChargeAmount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		int o = obj.GetChargeAmount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects four slots: the instance, two Int64 values read with GetLong, and an int in slot 4.
	/// The method returns a string, which is pushed as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAchievedBoxCountAndCurBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		string o = obj.GetAchievedBoxCountAndCurBox(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls InitGoodsListData with no arguments and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGoodsListData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.InitGoodsListData();
		return 0;
	}

	/// <summary>
	/// Calls UpdateGoodsListData with no arguments and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateGoodsListData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.UpdateGoodsListData();
		return 0;
	}

	/// <summary>
	/// Pushes the returned List&lt;ConfChargeCommodity&gt; through PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChargeGoodsData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Collections.Generic.List<CALTAVIA.ConfChargeCommodity> o = obj.GetChargeGoodsData();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the returned List&lt;GiftBagData&gt; through PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChargeGiftBagData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Collections.Generic.List<CALTAVIA.ChargeMan.GiftBagData> o = obj.GetChargeGiftBagData();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	/// <summary>
	/// Calls InitGiftBagData with no arguments and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGiftBagData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		obj.InitGiftBagData();
		return 0;
	}

	/// <summary>
	/// Expects two slots. The id in slot 2 is truncated to int before the call, and the int count
	/// is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChargeGiftBagPurchasedTimes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChargeGiftBagPurchasedTimes(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetVarObject, so any Lua value is accepted and passed on as
	/// System.Object. The BuyType result is boxed as Enum before Push, unlike get_CurBuyType, which
	/// pushes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		CALTAVIA.ChargeMan.BuyType o = obj.GetBuyType(arg0);
		LuaScriptMgr.Push(L, (Enum)o);
		return 1;
	}

	/// <summary>
	/// Expects two slots. The int in slot 2 is passed through and the int result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExtraAmount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetExtraAmount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects two slots and pushes nothing, so it returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncBoughtData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		// The billing info must be a LANRAREL.Realm.GBillingRoleInfo object. A Lua table is not
		// converted to one here.
		LANRAREL.Realm.GBillingRoleInfo arg0 = (LANRAREL.Realm.GBillingRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GBillingRoleInfo));
		obj.SyncBoughtData(arg0);
		return 0;
	}

	/// <summary>
	/// Converts slot 2 the same way as SyncBoughtData, but calls SyncBoughtDataForSimpleSync.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncBoughtDataForSimpleSync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		LANRAREL.Realm.GBillingRoleInfo arg0 = (LANRAREL.Realm.GBillingRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.GBillingRoleInfo));
		obj.SyncBoughtDataForSimpleSync(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 2 must hold a ConfChargeGiftBag object, and the cast throws for any other type. The
	/// long result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEndTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		CALTAVIA.ConfChargeGiftBag arg0 = (CALTAVIA.ConfChargeGiftBag)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfChargeGiftBag));
		long o = obj.GetEndTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the long that ChargeMan returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRecommendGiftBagRemainedTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		long o = obj.GetRecommendGiftBagRemainedTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the long remaining time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChargeFirstRemainedTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		long o = obj.GetChargeFirstRemainedTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanGetFirstChargeAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		bool o = obj.CanGetFirstChargeAward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects two slots. The Int64 in slot 2 is read with GetLong and passed on, and the int
	/// result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChargeAmountDuringCumulativeChargeActivity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		int o = obj.GetChargeAmountDuringCumulativeChargeActivity(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no extra arguments and pushes the bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsChargeFirstOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ChargeMan obj = (CALTAVIA.ChargeMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ChargeMan");
		bool o = obj.IsChargeFirstOpen();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// C# initializes this static field before its first read, so GetClassType never pushes an
	/// unset value.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ChargeMan);
}
