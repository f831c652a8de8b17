/*
 * Exposes the static item helpers of the wrapped ItemTool class to Lua scripts through the
 * LuaInterface binding layer. Register builds a table that pairs Lua-visible names with static
 * callbacks and installs it as a Lua library. Each callback reads its arguments from the Lua stack
 * at L, converts them to .NET types, calls the matching static ItemTool method and pushes any
 * result back. Overloaded methods get two kinds of entry: a dispatcher under the plain name that
 * picks an overload by argument count or type, and fixed entries whose names spell out the
 * parameter types. Apart from the cached class type, the callbacks share no state.
 */
using LuaInterface;

public class FF_Game_ItemToolWrap
{
	/// <summary>
	/// Must run before any Lua code touches these functions. The string in each LuaMethod is the
	/// name Lua scripts call, so renaming a string breaks those scripts, while renaming a C#
	/// callback only needs its entry here updated.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Entries with a double-underscore suffix bind one specific overload and skip the count or
		// type choice the plain-named dispatchers make. For example, GetBagInfo__DataBagSlot
		// always requires exactly one slot argument, while GetBagInfo accepts one or three.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetBagInfo", GetBagInfo),
			new LuaMethod("MainEntryForIndicator", MainEntryForIndicator),
			new LuaMethod("GetConfBagShowIndicator", GetConfBagShowIndicator),
			new LuaMethod("GetPageInfoBagShowIndicator", GetPageInfoBagShowIndicator),
			new LuaMethod("UseItemWithCondition", UseItemWithCondition),
			new LuaMethod("UseItem", UseItem),
			new LuaMethod("UseItemGiftById", UseItemGiftById),
			new LuaMethod("UseItemGift", UseItemGift),
			new LuaMethod("ShowGetItemDialog", ShowGetItemDialog),
			new LuaMethod("OpenItemInfo", OpenItemInfo),
			new LuaMethod("OpenItemInfoOnly", OpenItemInfoOnly),
			new LuaMethod("OpenItemInfoInBag", OpenItemInfoInBag),
			new LuaMethod("OpenItemInfoWithObtainWay", OpenItemInfoWithObtainWay),
			new LuaMethod("GetVirtualItemAddBonusCount", GetVirtualItemAddBonusCount),
			new LuaMethod("AssureEnoughCurrency", AssureEnoughCurrency),
			new LuaMethod("OnPutOnChangeCardSuccess", OnPutOnChangeCardSuccess),
			new LuaMethod("OnPutOffChangeCardSuccess", OnPutOffChangeCardSuccess),
			new LuaMethod("CheckPackageIsFull", CheckPackageIsFull),
			new LuaMethod("TryUseItemsByIdWithPackageCheck", TryUseItemsByIdWithPackageCheck),
			new LuaMethod("OpenGemPackageFullWarning", OpenGemPackageFullWarning),
			new LuaMethod("CheckEquipmentPackageIsFull", CheckEquipmentPackageIsFull),
			new LuaMethod("CheckSuperWeaponPackageIsFull", CheckSuperWeaponPackageIsFull),
			new LuaMethod("CheckHomeLandPackageIsFull", CheckHomeLandPackageIsFull),
			new LuaMethod("CheckHeroPackageIsFull", CheckHeroPackageIsFull),
			new LuaMethod("CheckGemPackageIsFull", CheckGemPackageIsFull),
			new LuaMethod("CheckTreasurePackageIsFull", CheckTreasurePackageIsFull),
			new LuaMethod("CheckShowLuaItemInfo", CheckShowLuaItemInfo),
			new LuaMethod("GetBagInfo__DataBagSlot", GetBagInfo__DataBagSlot),
			new LuaMethod("GetBagInfo__BagType_Nullable_1_Boolean", GetBagInfo__BagType_Nullable_1_Boolean),
			new LuaMethod("OpenItemInfoOnly__ConfItem", OpenItemInfoOnly__ConfItem),
			new LuaMethod("OpenItemInfoOnly__ConfCost", OpenItemInfoOnly__ConfCost),
			new LuaMethod("OpenItemInfoWithObtainWay__ConfItem", OpenItemInfoWithObtainWay__ConfItem),
			new LuaMethod("OpenItemInfoWithObtainWay__Int32", OpenItemInfoWithObtainWay__Int32),
			new LuaMethod("AssureEnoughCurrency__ConfCost_Boolean", AssureEnoughCurrency__ConfCost_Boolean),
			new LuaMethod("AssureEnoughCurrency__ConfCostArray_Boolean", AssureEnoughCurrency__ConfCostArray_Boolean),
			new LuaMethod("CheckPackageIsFull__Int32", CheckPackageIsFull__Int32),
			new LuaMethod("CheckPackageIsFull__Boolean_CmdIDArray_Int32", CheckPackageIsFull__Boolean_CmdIDArray_Int32),
			new LuaMethod("New", _CreateFF_Game_ItemTool),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The dotted library name is the path Lua uses to reach every function in regs, so it must
		// stay in step with the scripts that call it.
		LuaScriptMgr.RegisterLib(L, "FF.Game.ItemTool", regs);
	}

	/// <summary>
	/// Marks the static method as a callback that native Lua code may invoke, which ahead-of-time
	/// compiled Mono builds need. Every callback in this class carries the same attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_ItemTool(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so calling New from Lua
		// always fails. The class is therefore reachable only through its static functions, and
		// the return below only satisfies the compiler.
		LuaDLL.luaL_error(L, "FF.Game.ItemTool class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once per process so GetClassType can push the same Type object on every call without
	/// repeating typeof.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.Game.ItemTool);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// A Lua C function returns how many values it pushed, so 1 tells Lua that the pushed Type
		// is the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBagInfo__DataBagSlot(System.IntPtr L)
	{
		// Raises a Lua error unless exactly one argument is on the stack, so this entry never
		// falls back to the three-argument overload.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataBagSlot arg0 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataBagSlot));
		CALTAVIA.Game.BagItemInfo o = CALTAVIA.Game.ItemTool.GetBagInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBagInfo(System.IntPtr L)
	{
		// Dispatch uses only the argument count and checks no types. One argument always goes to
		// the slot overload and three always go to the BagType overload, so passing a slot with
		// two extra arguments fails inside the conversions rather than at this check.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CALTAVIA.DataBagSlot arg0 = (CALTAVIA.DataBagSlot)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataBagSlot));
			CALTAVIA.Game.BagItemInfo o = CALTAVIA.Game.ItemTool.GetBagInfo(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Lua numbers arrive as doubles. The (int) cast truncates toward zero, so 2.9 becomes
			// 2. Any resulting integer is accepted as a BagType, even one that matches no named
			// member.
			CALTAVIA.BagType arg0 = (CALTAVIA.BagType)(int)LuaScriptMgr.GetNumber(L, 1);
			// The object is fetched untyped and then unboxed. If the fetched object is null, the
			// cast yields an empty Nullable instead of throwing, so the wrapped method receives
			// "no item type".
			System.Nullable<CALTAVIA.ConfItem.Type> arg1 = (System.Nullable<CALTAVIA.ConfItem.Type>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Nullable<CALTAVIA.ConfItem.Type>));
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			CALTAVIA.Game.BagItemInfo o = CALTAVIA.Game.ItemTool.GetBagInfo(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Reached for zero, two, or four or more arguments. The error stops the call, so the
			// return 0 below is only the compiler-required fallthrough.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ItemTool.GetBagInfo");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBagInfo__BagType_Nullable_1_Boolean(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Same conversion as the three-argument branch of GetBagInfo. A fractional or out-of-enum
		// number is truncated and accepted rather than rejected.
		CALTAVIA.BagType arg0 = (CALTAVIA.BagType)(int)LuaScriptMgr.GetNumber(L, 1);
		System.Nullable<CALTAVIA.ConfItem.Type> arg1 = (System.Nullable<CALTAVIA.ConfItem.Type>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Nullable<CALTAVIA.ConfItem.Type>));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Game.BagItemInfo o = CALTAVIA.Game.ItemTool.GetBagInfo(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MainEntryForIndicator(System.IntPtr L)
	{
		// The wrapped method takes no input. Any argument passed from Lua is treated as an error,
		// not ignored.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = CALTAVIA.Game.ItemTool.MainEntryForIndicator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfBagShowIndicator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfBagShow arg0 = (CALTAVIA.ConfBagShow)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfBagShow));
		bool o = CALTAVIA.Game.ItemTool.GetConfBagShowIndicator(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPageInfoBagShowIndicator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfBagShow.PageInfo arg0 = (CALTAVIA.ConfBagShow.PageInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfBagShow.PageInfo));
		bool o = CALTAVIA.Game.ItemTool.GetPageInfoBagShowIndicator(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UseItemWithCondition(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Read as a long, whereas UseItemGiftById below reads an int. The wrapped methods take
		// keys of different widths, so Lua callers must use the matching function.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.ItemTool.UseItemWithCondition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UseItem(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The first argument is a numeric BagType and the second the long key; swapping them in
		// Lua would still convert silently if both are numbers.
		CALTAVIA.BagType arg0 = (CALTAVIA.BagType)(int)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = LuaScriptMgr.GetLong(L, 2);
		// The wrapped method returns nothing, so the callback returns 0 and the Lua call yields no
		// values.
		CALTAVIA.Game.ItemTool.UseItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UseItemGiftById(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A fractional id is truncated before the call, so 12.5 is looked up as 12.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ItemTool.UseItemGiftById(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UseItemGift(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		CALTAVIA.Game.ItemTool.UseItemGift(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGetItemDialog(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are fetched as wrapped .NET objects of the exact types named here. The
		// list of ConfBonus entries and the listener are passed straight through to the dialog
		// call.
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		CALTAVIA.Unity.UINodeEventListener arg1 = (CALTAVIA.Unity.UINodeEventListener)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.Unity.UINodeEventListener));
		CALTAVIA.Game.ItemTool.ShowGetItemDialog(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes a numeric id. A ConfItem overload of the item-info dialog is offered separately
		// through OpenItemInfoOnly and OpenItemInfoWithObtainWay.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ItemTool.OpenItemInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoOnly__ConfItem(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fixed ConfItem overload: unlike the dispatcher below, it does not test for a ConfCost
		// first.
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfItem));
		CALTAVIA.Game.ItemTool.OpenItemInfoOnly(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoOnly(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The ConfCost test runs before the ConfItem test, so an argument accepted by both checks
		// takes the ConfCost overload. Any other type, or any count but one, falls through to the
		// error branch.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfCost)))
		{
			// GetLuaObject is used without a type here because CheckTypes has already confirmed
			// the argument's type.
			CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.ItemTool.OpenItemInfoOnly(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfItem)))
		{
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.ItemTool.OpenItemInfoOnly(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ItemTool.OpenItemInfoOnly");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoOnly__ConfCost(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		CALTAVIA.Game.ItemTool.OpenItemInfoOnly(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoInBag(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes a DataItem object rather than a config entry or id, which is the form the other
		// item-info functions accept.
		CALTAVIA.DataItem arg0 = (CALTAVIA.DataItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.DataItem));
		CALTAVIA.Game.ItemTool.OpenItemInfoInBag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoWithObtainWay__ConfItem(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fixed ConfItem entry for callers that already know the argument is a config object and
		// want to skip the type tests.
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfItem));
		CALTAVIA.Game.ItemTool.OpenItemInfoWithObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoWithObtainWay(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The numeric test runs first, so a plain Lua number always reaches the Int32 overload.
		// The ConfItem branch is tried only when the argument is not a number.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// Read with the raw lua_tonumber because the type is already checked, then truncated,
			// so 7.9 becomes 7.
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 1);
			CALTAVIA.Game.ItemTool.OpenItemInfoWithObtainWay(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfItem)))
		{
			CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetLuaObject(L, 1);
			CALTAVIA.Game.ItemTool.OpenItemInfoWithObtainWay(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ItemTool.OpenItemInfoWithObtainWay");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenItemInfoWithObtainWay__Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same truncation as the dispatcher, but a non-number argument is left to the GetNumber
		// conversion instead of to a type test.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.ItemTool.OpenItemInfoWithObtainWay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVirtualItemAddBonusCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both integers are truncated from Lua doubles before the call, and the int result comes
		// back to Lua as a number.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = CALTAVIA.Game.ItemTool.GetVirtualItemAddBonusCount(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AssureEnoughCurrency__ConfCost_Boolean(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Fixed single-cost overload. The boolean is forwarded unchanged, and the bool result
		// tells Lua whether the currency check passed.
		CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfCost));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = CALTAVIA.Game.ItemTool.AssureEnoughCurrency(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AssureEnoughCurrency(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The array form is tested before the single ConfCost form, and both forms require exactly
		// two arguments with a boolean second. A non-boolean second argument sends the call to the
		// error branch even when the first argument is valid.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfCost[]), typeof(System.Boolean)))
		{
			CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 1);
			// lua_toboolean treats only nil and false as false. The preceding type check has
			// already ensured a real boolean here.
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			bool o = CALTAVIA.Game.ItemTool.AssureEnoughCurrency(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfCost), typeof(System.Boolean)))
		{
			CALTAVIA.ConfCost arg0 = (CALTAVIA.ConfCost)LuaScriptMgr.GetLuaObject(L, 1);
			bool arg1 = LuaDLL.lua_toboolean(L, 2);
			bool o = CALTAVIA.Game.ItemTool.AssureEnoughCurrency(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ItemTool.AssureEnoughCurrency");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AssureEnoughCurrency__ConfCostArray_Boolean(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetArrayObject converts the first Lua argument into a ConfCost array, so Lua can pass
		// several costs to one check.
		CALTAVIA.ConfCost[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCost>(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = CALTAVIA.Game.ItemTool.AssureEnoughCurrency(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPutOnChangeCardSuccess(System.IntPtr L)
	{
		// The two change-card notifications take no arguments and return nothing. Lua uses them
		// only to trigger the wrapped handlers.
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ItemTool.OnPutOnChangeCardSuccess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPutOffChangeCardSuccess(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.ItemTool.OnPutOffChangeCardSuccess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPackageIsFull__Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fixed one-argument form of CheckPackageIsFull. The id is truncated, and the bool answer
		// is pushed back.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool o = CALTAVIA.Game.ItemTool.CheckPackageIsFull(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPackageIsFull(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Like GetBagInfo, this dispatcher uses only the count. One argument selects the int
		// overload, three select the boolean, CmdID array and int overload, and any other count
		// errors.
		if (count == 1)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			bool o = CALTAVIA.Game.ItemTool.CheckPackageIsFull(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			// Converts the Lua value at position 2 into a CmdID array before the three-argument
			// overload is called.
			CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool o = CALTAVIA.Game.ItemTool.CheckPackageIsFull(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.ItemTool.CheckPackageIsFull");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryUseItemsByIdWithPackageCheck(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Two truncated integers and a boolean are forwarded in stack order, and the bool result
		// tells Lua whether the use attempt went ahead.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		bool o = CALTAVIA.Game.ItemTool.TryUseItemsByIdWithPackageCheck(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPackageIsFull__Boolean_CmdIDArray_Int32(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// Same three-argument conversion as the count-3 branch of CheckPackageIsFull, exposed
		// under a fixed name.
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckPackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenGemPackageFullWarning(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes only the CmdID array. It shows a warning and pushes nothing, so the Lua call
		// yields no result.
		CALTAVIA.CmdID[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 1);
		CALTAVIA.Game.ItemTool.OpenGemPackageFullWarning(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckEquipmentPackageIsFull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The package-full checks for equipment, super weapon, home land, hero, gem and treasure
		// all use this same (boolean, CmdID array, int) shape. Argument order must match across
		// them.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckEquipmentPackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckSuperWeaponPackageIsFull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// Each array element is converted to CmdID by GetArrayObject before the wrapped check
		// runs.
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckSuperWeaponPackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHomeLandPackageIsFull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// The trailing int is truncated from a Lua double, like every integer argument in this
		// class.
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckHomeLandPackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHeroPackageIsFull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// The bool result is pushed as the single return value. The exact arity of 3 is enforced
		// before any conversion.
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckHeroPackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckGemPackageIsFull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// Same conversions as the other package checks. Only the wrapped method called differs.
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckGemPackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTreasurePackageIsFull(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.CmdID[] arg1 = LuaScriptMgr.GetArrayObject<CALTAVIA.CmdID>(L, 2);
		// Last of the package-full checks. A call with fewer than three arguments is rejected by
		// CheckArgsCount before anything is converted.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.ItemTool.CheckTreasurePackageIsFull(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckShowLuaItemInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The ConfItem is fetched as a wrapped object, and the bool result tells Lua whether the
		// wrapped check passed for that item.
		CALTAVIA.ConfItem arg0 = (CALTAVIA.ConfItem)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfItem));
		bool o = CALTAVIA.Game.ItemTool.CheckShowLuaItemInfo(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
