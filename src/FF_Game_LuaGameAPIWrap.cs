/*
 * Exposes the static LuaGameAPI class to Lua scripts under the global name FF.Game.LuaGameAPI.
 * Register builds one table that pairs Lua-visible names with static callbacks and a second table
 * for a single property, then hands both to LuaScriptMgr.RegisterLib. Every callback follows the
 * same path: count or check the arguments on the Lua stack, read them by 1-based index into C#
 * types, call the matching LuaGameAPI member, push any result, and return how many values it
 * pushed. Where a delegate is expected, a Lua function may be wrapped in a C# closure that calls
 * back into Lua later. The only state kept here is the cached Type object.
 */
using System;
using LuaInterface;

/// <summary>
/// Only static members are declared; callers use Register and the callbacks, never an instance of
/// this wrapper.
/// </summary>
public class FF_Game_LuaGameAPIWrap
{
	/// <summary>
	/// Resolved once when the wrapper type initialises and handed to Lua by GetClassType, so each
	/// call pushes the same Type object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.Game.LuaGameAPI);

	/// <summary>
	/// Must be called with a Lua state before scripts use FF.Game.LuaGameAPI. Each callback below
	/// later receives a state pointer of the same kind as its only parameter and reads its
	/// arguments from it.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// The string in each entry is the exact name Lua scripts call, spelling included
		// (RegisteLongPressTool, GetQualtiyName). Renaming an entry breaks every script that uses
		// the old name. InstantiateGameObject and RegisterNamespace each appear as a dispatching
		// entry and again with a suffixed name that binds one overload directly. New is mapped to
		// a callback that always raises an error.
		LuaMethod[] regs = 
		{
			new LuaMethod("InstantiateGameObject", InstantiateGameObject),
			new LuaMethod("RegisterNamespace", RegisterNamespace),
			new LuaMethod("Log", Log),
			new LuaMethod("LogWarning", LogWarning),
			new LuaMethod("LogError", LogError),
			new LuaMethod("LogCrash", LogCrash),
			new LuaMethod("LogNet", LogNet),
			new LuaMethod("LogNetVerbose", LogNetVerbose),
			new LuaMethod("ThrownFFException", ThrownFFException),
			new LuaMethod("ThrownException", ThrownException),
			new LuaMethod("CreateTaskCommitFunc", CreateTaskCommitFunc),
			new LuaMethod("CurTime", CurTime),
			new LuaMethod("ServerBornTime", ServerBornTime),
			new LuaMethod("BeginningOfDay", BeginningOfDay),
			new LuaMethod("FormatTime", FormatTime),
			new LuaMethod("DayOfWeek", DayOfWeek),
			new LuaMethod("CurTimeData", CurTimeData),
			new LuaMethod("ServerUtcTime", ServerUtcTime),
			new LuaMethod("AddWaitTimeAction", AddWaitTimeAction),
			new LuaMethod("EnableWarningOnWrapMissing", EnableWarningOnWrapMissing),
			new LuaMethod("PlayAnim", PlayAnim),
			new LuaMethod("PlayAnimWithParam", PlayAnimWithParam),
			new LuaMethod("ForcePlayAnim", ForcePlayAnim),
			new LuaMethod("PlayGetHeroAnim", PlayGetHeroAnim),
			new LuaMethod("SetTimeLimitedWindowPopedFlag", SetTimeLimitedWindowPopedFlag),
			new LuaMethod("GetTimeLimitedWindowPopedFlag", GetTimeLimitedWindowPopedFlag),
			new LuaMethod("GetNewState", GetNewState),
			new LuaMethod("SaveNewState", SaveNewState),
			new LuaMethod("GetActivityLastVisitTime", GetActivityLastVisitTime),
			new LuaMethod("SetActivityVisitTime", SetActivityVisitTime),
			new LuaMethod("GetStarPraised", GetStarPraised),
			new LuaMethod("SetStarPraised", SetStarPraised),
			new LuaMethod("SetSubscribedState", SetSubscribedState),
			new LuaMethod("GetSubscribedState", GetSubscribedState),
			new LuaMethod("SaveLocal", SaveLocal),
			new LuaMethod("CreateArray", CreateArray),
			new LuaMethod("CreateGSimpleHeroList", CreateGSimpleHeroList),
			new LuaMethod("GetControl", GetControl),
			new LuaMethod("GetLocale", GetLocale),
			new LuaMethod("CreateFromLuaTable", CreateFromLuaTable),
			new LuaMethod("TryPathFinding", TryPathFinding),
			new LuaMethod("ShowSystemNormalMessage", ShowSystemNormalMessage),
			new LuaMethod("ShowSystemErrorMessage", ShowSystemErrorMessage),
			new LuaMethod("GoodsDesc", GoodsDesc),
			new LuaMethod("ToDataArenaEnemyItem", ToDataArenaEnemyItem),
			new LuaMethod("ShowTitleTips", ShowTitleTips),
			new LuaMethod("CanJumpEx", CanJumpEx),
			new LuaMethod("JumpToEx", JumpToEx),
			new LuaMethod("IsTopTournamentOpenEx", IsTopTournamentOpenEx),
			new LuaMethod("GetTopTournamentEnemyDatas", GetTopTournamentEnemyDatas),
			new LuaMethod("PayCashToBuyTimeLimitedGift", PayCashToBuyTimeLimitedGift),
			new LuaMethod("PayCashToBuySurpriseShopItem", PayCashToBuySurpriseShopItem),
			new LuaMethod("PayCashToBuyLuHanItem", PayCashToBuyLuHanItem),
			new LuaMethod("GetServerNameById", GetServerNameById),
			new LuaMethod("GetSimpleCrossServerName", GetSimpleCrossServerName),
			new LuaMethod("GetFullCrossServerName", GetFullCrossServerName),
			new LuaMethod("LuHanPlaySkillAction", LuHanPlaySkillAction),
			new LuaMethod("SetOnLuHanRefresh", SetOnLuHanRefresh),
			new LuaMethod("SetOnTimeLimitedChargeRefresh", SetOnTimeLimitedChargeRefresh),
			new LuaMethod("RemoveOnTimeLimitedChargeRefresh", RemoveOnTimeLimitedChargeRefresh),
			new LuaMethod("RemoveOnLuHanRefresh", RemoveOnLuHanRefresh),
			new LuaMethod("SetOnShopRefreshCalls", SetOnShopRefreshCalls),
			new LuaMethod("RemoveOnShopRefreshCalls", RemoveOnShopRefreshCalls),
			new LuaMethod("SetOnShopRefresh", SetOnShopRefresh),
			new LuaMethod("RemoveOnShopRefresh", RemoveOnShopRefresh),
			new LuaMethod("GetUIRootPixelSizeAdjustment", GetUIRootPixelSizeAdjustment),
			new LuaMethod("IsPackagesIsFull", IsPackagesIsFull),
			new LuaMethod("RefreshOrUpdateTaskFinishValue", RefreshOrUpdateTaskFinishValue),
			new LuaMethod("ShowBuyShopItemDialog", ShowBuyShopItemDialog),
			new LuaMethod("ProgressAnimation", ProgressAnimation),
			new LuaMethod("ShowDialogConsumeCost", ShowDialogConsumeCost),
			new LuaMethod("QueryCardIndexMapping", QueryCardIndexMapping),
			new LuaMethod("LoadBundleWithCallback", LoadBundleWithCallback),
			new LuaMethod("QueryCardPosMapping", QueryCardPosMapping),
			new LuaMethod("SetCardIndexMapping", SetCardIndexMapping),
			new LuaMethod("ClearCardIndexMapping", ClearCardIndexMapping),
			new LuaMethod("GetCommonCurrencyCmd", GetCommonCurrencyCmd),
			new LuaMethod("AddAcrossDayRefreshAction", AddAcrossDayRefreshAction),
			new LuaMethod("RemoveAcrossDayRefreshAction", RemoveAcrossDayRefreshAction),
			new LuaMethod("ShowRemotePlayerInfoInMain", ShowRemotePlayerInfoInMain),
			new LuaMethod("PreloadAndPlay", PreloadAndPlay),
			new LuaMethod("GetDayOfWeek", GetDayOfWeek),
			new LuaMethod("FormatTimeSpanBrief", FormatTimeSpanBrief),
			new LuaMethod("LoadTexture", LoadTexture),
			new LuaMethod("LoadTransparentTexture", LoadTransparentTexture),
			new LuaMethod("PreloadUITexture", PreloadUITexture),
			new LuaMethod("PreloadBundle", PreloadBundle),
			new LuaMethod("GetAttrSetName", GetAttrSetName),
			new LuaMethod("GetAttrSetValue", GetAttrSetValue),
			new LuaMethod("TryParseHtmlString", TryParseHtmlString),
			new LuaMethod("GetQualityColor", GetQualityColor),
			new LuaMethod("ColorizeStringByQuality", ColorizeStringByQuality),
			new LuaMethod("ShowPotentialAttributeItemIcon", ShowPotentialAttributeItemIcon),
			new LuaMethod("ScrollToBottom", ScrollToBottom),
			new LuaMethod("SendLogWithSuggestionInfo", SendLogWithSuggestionInfo),
			new LuaMethod("RegisteLongPressTool", RegisteLongPressTool),
			new LuaMethod("UnRegisteLongPressTool", UnRegisteLongPressTool),
			new LuaMethod("EnableExecuteLongPress", EnableExecuteLongPress),
			new LuaMethod("IsConditionAchieved", IsConditionAchieved),
			new LuaMethod("GetLockDescription", GetLockDescription),
			new LuaMethod("SetLineTextureData", SetLineTextureData),
			new LuaMethod("BeginRollMessager", BeginRollMessager),
			new LuaMethod("GoStockRankList", GoStockRankList),
			new LuaMethod("ShowPetFragmentIcon", ShowPetFragmentIcon),
			new LuaMethod("GetAttributeSetDesc", GetAttributeSetDesc),
			new LuaMethod("FormatTimeFromString", FormatTimeFromString),
			new LuaMethod("GetQualtiyName", GetQualtiyName),
			new LuaMethod("GetDundeonNameById", GetDundeonNameById),
			new LuaMethod("FormatAugiteTrialCondition", FormatAugiteTrialCondition),
			new LuaMethod("CSharpLocale", CSharpLocale),
			new LuaMethod("CSharpStringFormat", CSharpStringFormat),
			new LuaMethod("ParseLongFormString", ParseLongFormString),
			new LuaMethod("GetCurrencyMark", GetCurrencyMark),
			new LuaMethod("SetPaySurpriseShopChargeCallback", SetPaySurpriseShopChargeCallback),
			new LuaMethod("OnShowAwards", OnShowAwards),
			new LuaMethod("ClearPaySurpriseShopChargeCallback", ClearPaySurpriseShopChargeCallback),
			new LuaMethod("GetHeroFeatureTypeIcon", GetHeroFeatureTypeIcon),
			new LuaMethod("FormatTimeSpanDetailByMS", FormatTimeSpanDetailByMS),
			new LuaMethod("GetGUINPCName", GetGUINPCName),
			new LuaMethod("InstantiateGameObject__Component", InstantiateGameObject__Component),
			new LuaMethod("InstantiateGameObject__GameObject", InstantiateGameObject__GameObject),
			new LuaMethod("RegisterNamespace__String", RegisterNamespace__String),
			new LuaMethod("RegisterNamespace__String_String", RegisterNamespace__String_String),
			new LuaMethod("New", _CreateFF_Game_LuaGameAPI),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The single property entry. Lua reads go through get_CellphoneBindViewed and assignments
		// go through set_CellphoneBindViewed, both acting on the static value in LuaGameAPI.
		LuaField[] fields = 
		{
			new LuaField("CellphoneBindViewed", get_CellphoneBindViewed, set_CellphoneBindViewed),
		};

		// Binds the method and field tables under the dotted library name and ties them to the
		// LuaGameAPI type. Until this runs, none of the callbacks in this class can be reached
		// from Lua.
		LuaScriptMgr.RegisterLib(L, "FF.Game.LuaGameAPI", typeof(CALTAVIA.Game.LuaGameAPI), regs, fields, null);
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method so native Lua code can call it. Ahead-of-time
	/// builds need this attribute because they cannot create native-to-managed entry points for
	/// unmarked methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_Game_LuaGameAPI(IntPtr L)
	{
		// A Lua call to New always fails with this message, because LuaGameAPI is used only
		// through its static members. luaL_error raises a Lua error; the return 0 after it is
		// there only because the C# method must return an int.
		LuaDLL.luaL_error(L, "FF.Game.LuaGameAPI class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type and reports one result. That Type is the kind of value
		// CreateArray reads as its first argument.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellphoneBindViewed(IntPtr L)
	{
		// Reads the static value on every access, so Lua always sees the current flag rather than
		// a copy taken at registration.
		LuaScriptMgr.Push(L, CALTAVIA.Game.LuaGameAPI.CellphoneBindViewed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CellphoneBindViewed(IntPtr L)
	{
		// Index 3 is used because an assignment from Lua reaches the setter with the table, then
		// the key, then the new value. Reading index 1 would pick up the table instead. It returns
		// 0 because an assignment produces no value.
		CALTAVIA.Game.LuaGameAPI.CellphoneBindViewed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateGameObject__Component(IntPtr L)
	{
		// Binds the Component overload directly and skips the type-based dispatch. Exactly one
		// argument is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObject reads index 1 as the requested Unity type, and the cast matches that
		// request.
		UnityEngine.Component o = (UnityEngine.Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Component));
		// The argument keeps the Component static type, so the compiler picks the Component
		// overload of InstantiateGameObject and the result is also typed as Component.
		UnityEngine.Component arg0 = CALTAVIA.Game.LuaGameAPI.InstantiateGameObject(o);
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateGameObject(IntPtr L)
	{
		// Dispatcher for the plain Lua name. It chooses an overload from the single argument's
		// runtime type. lua_gettop gives the argument count, because a called function's stack
		// starts with only its arguments. For example, a GameObject takes the first branch, a
		// Transform (a Component) takes the second, and two arguments or a number raise an error.
		int count = LuaDLL.lua_gettop(L);

		// GameObject is tested before Component, so any argument that passes both checks goes to
		// the GameObject overload.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			// A plain GetLuaObject read is enough here because CheckTypes has already vetted the
			// argument's type.
			UnityEngine.GameObject o = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.GameObject arg0 = CALTAVIA.Game.LuaGameAPI.InstantiateGameObject(o);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component o = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Component arg0 = CALTAVIA.Game.LuaGameAPI.InstantiateGameObject(o);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error naming the method, so Lua code sees a failed call
			// instead of a nil result. The return 0 that follows only gives the method its int
			// result.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.LuaGameAPI.InstantiateGameObject");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateGameObject__GameObject(IntPtr L)
	{
		// Binds the GameObject overload directly, with an exact count of one and a typed read of
		// index 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject o = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.GameObject arg0 = CALTAVIA.Game.LuaGameAPI.InstantiateGameObject(o);
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterNamespace__String(IntPtr L)
	{
		// Binds the one-string overload directly. Unlike the dispatcher, it checks the argument
		// count before reading.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.RegisterNamespace(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterNamespace(IntPtr L)
	{
		// Chooses the overload by argument count alone, with no type check. GetLuaString therefore
		// decides how non-string arguments are treated. For example, RegisterNamespace("a") takes
		// the one-argument branch, RegisterNamespace("a", "b") takes the two-argument branch, and
		// zero or three arguments raise an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CALTAVIA.Game.LuaGameAPI.RegisterNamespace(arg0);
			return 0;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			CALTAVIA.Game.LuaGameAPI.RegisterNamespace(arg0, arg1);
			return 0;
		}
		else
		{
			// Reached for any count other than one or two, and raises a Lua error naming the
			// method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.Game.LuaGameAPI.RegisterNamespace");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterNamespace__String_String(IntPtr L)
	{
		// Binds the two-string overload directly. The first and second strings go to LuaGameAPI in
		// the same order they were passed in Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.LuaGameAPI.RegisterNamespace(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		// The logging entries from here through LogNetVerbose share one shape: exactly one string
		// argument, forwarded to the LuaGameAPI method of the same name, and no values returned to
		// Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.Log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.LogWarning(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.LogError(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogCrash(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.LogCrash(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogNet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.LogNet(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogNetVerbose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.LogNetVerbose(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ThrownFFException(IntPtr L)
	{
		// Variadic, so there is no fixed count check. Any number of extra arguments may follow the
		// leading number.
		int count = LuaDLL.lua_gettop(L);
		// GetNumber yields a double, and the int cast truncates toward zero. For example, 3.9
		// becomes 3 and -3.9 becomes -3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Collects count - 1 arguments, starting at index 2. For example, ThrownFFException(7,
		// "x", 2) gives a count of 3, a code of 7 and a two-element array.
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CALTAVIA.Game.LuaGameAPI.ThrownFFException(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ThrownException(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Index 1 is read as a .NET object of type Exception, so Lua passes an exception object it
		// already holds.
		Exception arg0 = (Exception)LuaScriptMgr.GetNetObject(L, 1, typeof(Exception));
		CALTAVIA.Game.LuaGameAPI.ThrownException(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateTaskCommitFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua function is handed to LuaGameAPI, which builds a Func<NetworkTask> around it.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Func<CALTAVIA.NetworkTask> o = CALTAVIA.Game.LuaGameAPI.CreateTaskCommitFunc(arg0);
		// The delegate goes back to Lua as a single result, so the script can keep it or pass it
		// into other C# calls.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurTime(IntPtr L)
	{
		// Takes no arguments. The long result is pushed as a Lua number and the method reports one
		// return value.
		LuaScriptMgr.CheckArgsCount(L, 0);
		long o = CALTAVIA.Game.LuaGameAPI.CurTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ServerBornTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Same shape as CurTime: no arguments and one long result.
		long o = CALTAVIA.Game.LuaGameAPI.ServerBornTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginningOfDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The time entries in this file convert only between Lua numbers and long. Units and time
		// zone are decided by LuaGameAPI, not here.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		long o = CALTAVIA.Game.LuaGameAPI.BeginningOfDay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Takes a timestamp and a format string, in that order, and returns the formatted text.
		string o = CALTAVIA.Game.LuaGameAPI.FormatTime(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DayOfWeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		// Long in, int out. GetDayOfWeek further down has the same shape but calls a different
		// LuaGameAPI method.
		int o = CALTAVIA.Game.LuaGameAPI.DayOfWeek(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurTimeData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		DateTime o = CALTAVIA.Game.LuaGameAPI.CurTimeData();
		// DateTime is a value type, so it goes out through PushValue rather than the Push
		// overloads used for the long results nearby.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ServerUtcTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		// One long in and one long out, with an exact count of one.
		long o = CALTAVIA.Game.LuaGameAPI.ServerUtcTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddWaitTimeAction(IntPtr L)
	{
		// Exactly three arguments: a delay, a callback, and a flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The delay arrives as a double and is narrowed to float. For example, 0.1 becomes the
		// nearest float value, about 0.100000001.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		System.Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// A value that is not a Lua function is read as a .NET System.Action object. This lets a
		// C# delegate that Lua already holds be passed back unchanged.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			// The closure captures the LuaFunction, so it stays referenced as long as LuaGameAPI
			// keeps the Action. Each invocation runs func.Call with no arguments.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = () =>
			{
				func.Call();
			};
		}

		// The bool is read only after the callback has been resolved. Argument order in Lua is
		// delay, callback, flag.
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CALTAVIA.Game.LuaGameAPI.AddWaitTimeAction(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableWarningOnWrapMissing(IntPtr L)
	{
		// A single bool is forwarded unchanged, and nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.LuaGameAPI.EnableWarningOnWrapMissing(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated to an int id before the call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Anim.AnimController o = CALTAVIA.Game.LuaGameAPI.PlayAnim(arg0);
		// The returned AnimController is pushed as a .NET object and counted as one result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimWithParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Unlike ForcePlayAnim, the callback here is passed on as a LuaFunction and not wrapped
		// into an Action. There is no branch for a .NET delegate argument.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		Anim.AnimController o = CALTAVIA.Game.LuaGameAPI.PlayAnimWithParam(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForcePlayAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.Action arg1 = null;
		// Same two-way callback handling as AddWaitTimeAction: a Lua function is wrapped in a
		// closure, and anything else is read as a .NET System.Action.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = () =>
			{
				func.Call();
			};
		}

		// The wrapped Action is passed along with the truncated id. The resulting controller is
		// returned to Lua.
		Anim.AnimController o = CALTAVIA.Game.LuaGameAPI.ForcePlayAnim(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayGetHeroAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// An int id in, and no result.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.LuaGameAPI.PlayGetHeroAnim(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeLimitedWindowPopedFlag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Sets the flag for the window identified by the int. GetTimeLimitedWindowPopedFlag reads
		// it back with the same int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetTimeLimitedWindowPopedFlag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTimeLimitedWindowPopedFlag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The bool result for the given int key is pushed as one value.
		bool o = CALTAVIA.Game.LuaGameAPI.GetTimeLimitedWindowPopedFlag(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// A string key in, and a long array out, sent through PushArray.
		long[] o = CALTAVIA.Game.LuaGameAPI.GetNewState(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveNewState(IntPtr L)
	{
		// Exactly three arguments: a string followed by two Lua tables, forwarded in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaTable arg2 = LuaScriptMgr.GetLuaTable(L, 3);
		CALTAVIA.Game.LuaGameAPI.SaveNewState(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActivityLastVisitTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Reads the stored visit time for an int id. SetActivityVisitTime writes it with an int id
		// and a long time.
		long o = CALTAVIA.Game.LuaGameAPI.GetActivityLastVisitTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActivityVisitTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The id is truncated from double, while the time goes through GetLong.
		long arg1 = LuaScriptMgr.GetLong(L, 2);
		CALTAVIA.Game.LuaGameAPI.SetActivityVisitTime(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStarPraised(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// A getter with no arguments. SetStarPraised writes the value with one bool.
		bool o = CALTAVIA.Game.LuaGameAPI.GetStarPraised();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStarPraised(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single bool is forwarded. Nothing is returned.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetStarPraised(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSubscribedState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The setter of a bool pair. GetSubscribedState reads the value back with no arguments.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetSubscribedState(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSubscribedState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and pushes the bool.
		bool o = CALTAVIA.Game.LuaGameAPI.GetSubscribedState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and no results, so the call is made only for its effect inside
		// LuaGameAPI.
		CALTAVIA.Game.LuaGameAPI.SaveLocal();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The element type is read from a System.Type at index 1, such as the one GetClassType
		// returns. The contents come from the table at index 2.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
		Array o = CALTAVIA.Game.LuaGameAPI.CreateArray(arg0, arg1);
		// The resulting Array is sent back through PushList, like the List results elsewhere in
		// this file.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateGSimpleHeroList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A Lua table is converted by LuaGameAPI into a List of GSimpleHero, which is pushed back
		// through PushList.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		System.Collections.Generic.List<LANRAREL.Realm.GSimpleHero> o = CALTAVIA.Game.LuaGameAPI.CreateGSimpleHeroList(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetControl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Takes a MonoBehaviour and two strings, in that order. The UnityEngine.Object result goes
		// back through Push.
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.MonoBehaviour));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Object o = CALTAVIA.Game.LuaGameAPI.GetControl(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// A string in and a string out.
		string o = CALTAVIA.Game.LuaGameAPI.GetLocale(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromLuaTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		// A table in, and a ListProvider object pushed back as one result.
		CALTAVIA.Unity.ListProvider o = CALTAVIA.Game.LuaGameAPI.CreateFromLuaTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryPathFinding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The enum cast does no range check, so any int value, whether a defined member or not,
		// reaches LuaGameAPI. The same holds for every enum argument in this file.
		CALTAVIA.PathFindType arg0 = (CALTAVIA.PathFindType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returns nothing to Lua. Any outcome of the attempt stays inside LuaGameAPI.
		CALTAVIA.Game.LuaGameAPI.TryPathFinding(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSystemNormalMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Forwards one string to the normal-message display. ShowSystemErrorMessage has the same
		// shape.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.ShowSystemNormalMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSystemErrorMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// One string argument, and no result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.Game.LuaGameAPI.ShowSystemErrorMessage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoodsDesc(IntPtr L)
	{
		// Exactly four arguments: an enum, two ints and a bool. Each number is truncated before
		// the call.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.EGoodsType arg0 = (CALTAVIA.EGoodsType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
		// Returns the description string built by LuaGameAPI.
		string o = CALTAVIA.Game.LuaGameAPI.GoodsDesc(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToDataArenaEnemyItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Index 1 is read as a .NET GSimpleRoleInfo object, so Lua passes an object it already
		// holds rather than a table.
		LANRAREL.Realm.GSimpleRoleInfo arg0 = (LANRAREL.Realm.GSimpleRoleInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LANRAREL.Realm.GSimpleRoleInfo));
		// The converted DataArenaEnemyItem is pushed as a .NET object.
		CALTAVIA.DataArenaEnemyItem o = CALTAVIA.Game.LuaGameAPI.ToDataArenaEnemyItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTitleTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// A truncated int and a GameObject, in that order.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		CALTAVIA.Game.LuaGameAPI.ShowTitleTips(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanJumpEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Same three-argument shape as JumpToEx, so a script can test with CanJumpEx before
		// calling JumpToEx with identical values.
		CALTAVIA.ConfObtainWay.WayType arg0 = (CALTAVIA.ConfObtainWay.WayType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = CALTAVIA.Game.LuaGameAPI.CanJumpEx(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JumpToEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfObtainWay.WayType arg0 = (CALTAVIA.ConfObtainWay.WayType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Also returns a bool, so the caller learns whether the jump went ahead.
		bool o = CALTAVIA.Game.LuaGameAPI.JumpToEx(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTopTournamentOpenEx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A bool in and a bool out.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		bool o = CALTAVIA.Game.LuaGameAPI.IsTopTournamentOpenEx(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTopTournamentEnemyDatas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments. The list of enemy items goes back through PushList.
		System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem> o = CALTAVIA.Game.LuaGameAPI.GetTopTournamentEnemyDatas();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayCashToBuyTimeLimitedGift(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Two truncated ints and a string, in that order. No result is returned.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Game.LuaGameAPI.PayCashToBuyTimeLimitedGift(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayCashToBuySurpriseShopItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The second argument is narrowed from double to float, unlike the two ints of
		// PayCashToBuyTimeLimitedGift. For example, 6.99 becomes the nearest float, about
		// 6.98999977.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		CALTAVIA.Game.LuaGameAPI.PayCashToBuySurpriseShopItem(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayCashToBuyLuHanItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A single truncated int, and no result.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.LuaGameAPI.PayCashToBuyLuHanItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetServerNameById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The three server-name entries share one shape: an int id in and a string out, each
		// calling a different LuaGameAPI method.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.Game.LuaGameAPI.GetServerNameById(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSimpleCrossServerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.Game.LuaGameAPI.GetSimpleCrossServerName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFullCrossServerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = CALTAVIA.Game.LuaGameAPI.GetFullCrossServerName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuHanPlaySkillAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is read as a GUIHeroModel Unity object and forwarded unchanged.
		CALTAVIA.Game.GUIHeroModel arg0 = (CALTAVIA.Game.GUIHeroModel)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.GUIHeroModel));
		CALTAVIA.Game.LuaGameAPI.LuHanPlaySkillAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnLuHanRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Each Set entry in this group stores a Lua table in LuaGameAPI. Its matching Remove entry
		// takes no arguments, so it cannot name which table to drop.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetOnLuHanRefresh(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnTimeLimitedChargeRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same shape as SetOnLuHanRefresh. RemoveOnTimeLimitedChargeRefresh is the no-argument
		// counterpart.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetOnTimeLimitedChargeRefresh(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOnTimeLimitedChargeRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments, so it acts on whatever the matching Set entry stored.
		CALTAVIA.Game.LuaGameAPI.RemoveOnTimeLimitedChargeRefresh();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOnLuHanRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.LuaGameAPI.RemoveOnLuHanRefresh();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnShopRefreshCalls(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes one table. RemoveOnShopRefreshCalls is its no-argument counterpart.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetOnShopRefreshCalls(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOnShopRefreshCalls(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.LuaGameAPI.RemoveOnShopRefreshCalls();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnShopRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Kept separate from SetOnShopRefreshCalls and paired with RemoveOnShopRefresh.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetOnShopRefresh(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveOnShopRefresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		CALTAVIA.Game.LuaGameAPI.RemoveOnShopRefresh();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIRootPixelSizeAdjustment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and pushes the float result.
		float o = CALTAVIA.Game.LuaGameAPI.GetUIRootPixelSizeAdjustment();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPackagesIsFull(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and returns a bool.
		bool o = CALTAVIA.Game.LuaGameAPI.IsPackagesIsFull();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshOrUpdateTaskFinishValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// An enum with no range check, then two truncated ints. No result is returned.
		CALTAVIA.ObjectiveConditionType arg0 = (CALTAVIA.ObjectiveConditionType)(int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CALTAVIA.Game.LuaGameAPI.RefreshOrUpdateTaskFinishValue(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBuyShopItemDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A single truncated int, and no result.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.LuaGameAPI.ShowBuyShopItemDialog(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProgressAnimation(IntPtr L)
	{
		// Exactly four arguments: a UISlider, two floats narrowed from double, and a Lua function
		// forwarded as is.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UISlider arg0 = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		CALTAVIA.Game.LuaGameAPI.ProgressAnimation(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDialogConsumeCost(IntPtr L)
	{
		// Seven arguments are required, and their order is fixed: string, a ConfCost .NET object,
		// string, two Lua functions, then two strings. Lua callers cannot rely on dropping
		// trailing arguments here.
		LuaScriptMgr.CheckArgsCount(L, 7);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CALTAVIA.ConfCost arg1 = (CALTAVIA.ConfCost)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfCost));
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 4);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		string arg6 = LuaScriptMgr.GetLuaString(L, 7);
		CALTAVIA.Game.LuaGameAPI.ShowDialogConsumeCost(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryCardIndexMapping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// The card-mapping entries all carry a bool that is forwarded unchanged. The two queries
		// take one int and return an int.
		int o = CALTAVIA.Game.LuaGameAPI.QueryCardIndexMapping(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadBundleWithCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The Lua function is passed straight to LuaGameAPI without any wrapper, along with the
		// string.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Game.LuaGameAPI.LoadBundleWithCallback(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryCardPosMapping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// Same shape as QueryCardIndexMapping, but it calls the position-mapping query.
		int o = CALTAVIA.Game.LuaGameAPI.QueryCardPosMapping(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCardIndexMapping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		// Takes two ints and a bool, and returns nothing.
		CALTAVIA.Game.LuaGameAPI.SetCardIndexMapping(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCardIndexMapping(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// A single bool, forwarded to the clear call.
		CALTAVIA.Game.LuaGameAPI.ClearCardIndexMapping(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCommonCurrencyCmd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The Cmd object for the int id is pushed as a .NET object.
		CALTAVIA.Game.GUICommonCurrency.Cmd o = CALTAVIA.Game.LuaGameAPI.GetCommonCurrencyCmd(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAcrossDayRefreshAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		// Registers the Lua function and pushes back an int. RemoveAcrossDayRefreshAction, its
		// counterpart in the table, takes a single int.
		int o = CALTAVIA.Game.LuaGameAPI.AddAcrossDayRefreshAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAcrossDayRefreshAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The int is truncated from a Lua number before it is forwarded.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		CALTAVIA.Game.LuaGameAPI.RemoveAcrossDayRefreshAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowRemotePlayerInfoInMain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// PlayerId is read by its own LuaScriptMgr reader, GetPlayerId, rather than the generic
		// number or object readers.
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 1);
		CALTAVIA.Game.LuaGameAPI.ShowRemotePlayerInfoInMain(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadAndPlay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// A single truncated int, and no result.
		CALTAVIA.Game.LuaGameAPI.PreloadAndPlay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDayOfWeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		// Long in, int out. It calls a different LuaGameAPI method than the DayOfWeek entry.
		int o = CALTAVIA.Game.LuaGameAPI.GetDayOfWeek(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanBrief(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		// A long span in and its brief string form out. FormatTimeSpanDetailByMS has the same
		// shape.
		string o = CALTAVIA.Game.LuaGameAPI.FormatTimeSpanBrief(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Two strings in, and a Texture pushed back like other Unity objects.
		UnityEngine.Texture o = CALTAVIA.Game.LuaGameAPI.LoadTexture(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadTransparentTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Takes one string. The result is a Material, not a Texture, and it is pushed through
		// Push.
		UnityEngine.Material o = CALTAVIA.Game.LuaGameAPI.LoadTransparentTexture(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadUITexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Index 1 is read as a .NET IList of IBundleLoadOperation. PreloadBundle shares this
		// shape, with a string as its second argument.
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CALTAVIA.Game.LuaGameAPI.PreloadUITexture(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> arg0 = (System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation>));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Same argument shape as PreloadUITexture, but it calls the bundle preload.
		CALTAVIA.Game.LuaGameAPI.PreloadBundle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttrSetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// An int in and a name string out. GetAttrSetValue adds a second int.
		string o = CALTAVIA.Game.LuaGameAPI.GetAttrSetName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttrSetValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Two truncated ints, with a string result.
		string o = CALTAVIA.Game.LuaGameAPI.GetAttrSetValue(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryParseHtmlString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The parsed Color struct goes back through Push. Handling of an unparseable string is
		// left to LuaGameAPI.
		UnityEngine.Color o = CALTAVIA.Game.LuaGameAPI.TryParseHtmlString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// An int quality in and a Color out.
		UnityEngine.Color o = CALTAVIA.Game.LuaGameAPI.GetQualityColor(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ColorizeStringByQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The string comes first and the int quality second, the reverse of most entries nearby.
		string o = CALTAVIA.Game.LuaGameAPI.ColorizeStringByQuality(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPotentialAttributeItemIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes a UIUnifiedIcon and an int. ShowPetFragmentIcon has the same shape.
		CALTAVIA.Game.LuaGameAPI.ShowPotentialAttributeItemIcon(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScrollToBottom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIScrollView arg0 = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIScrollView));
		UIPanel arg1 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIPanel));
		// Both arguments are Unity objects read with their exact types: a UIScrollView first, then
		// a UIPanel.
		CALTAVIA.Game.LuaGameAPI.ScrollToBottom(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendLogWithSuggestionInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		// The fourth argument becomes an Action<bool>, either from an existing .NET delegate or by
		// wrapping a Lua function.
		System.Action<bool> arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 // A value that is not a Lua function is read as a .NET Action<bool> object.
			 arg3 = (System.Action<bool>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg3 = (param0) =>
			{
				// Each firing brackets the call between BeginPCall and EndPCall, which restores
				// the stack to top afterwards. The bool is pushed as the single argument counted
				// in PCall(top, 1). For example, firing with true calls the Lua function as
				// f(true). The closure keeps the L it was created with and pushes onto that state.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// The callback is the last argument, after a string, a bool and a string.
		CALTAVIA.Game.LuaGameAPI.SendLogWithSuggestionInfo(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteLongPressTool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Registration takes a GameObject and a Lua function. UnRegisteLongPressTool removes the
		// registration by GameObject alone.
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		CALTAVIA.Game.LuaGameAPI.RegisteLongPressTool(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnRegisteLongPressTool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Only the GameObject is needed to undo RegisteLongPressTool.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		CALTAVIA.Game.LuaGameAPI.UnRegisteLongPressTool(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableExecuteLongPress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Takes a GameObject and a bool that is forwarded to switch execution for that object.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		CALTAVIA.Game.LuaGameAPI.EnableExecuteLongPress(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsConditionAchieved(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		// A Lua table in and a bool out. GetLockDescription takes the same table form and returns
		// text.
		bool o = CALTAVIA.Game.LuaGameAPI.IsConditionAchieved(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLockDescription(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
		// Same input as IsConditionAchieved, but it returns a string.
		string o = CALTAVIA.Game.LuaGameAPI.GetLockDescription(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLineTextureData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UILineTexture arg0 = (UILineTexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILineTexture));
		// The Lua table at index 2 is read as a float array through GetArrayNumber<float>.
		float[] arg1 = LuaScriptMgr.GetArrayNumber<float>(L, 2);
		CALTAVIA.Game.LuaGameAPI.SetLineTextureData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginRollMessager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIRollMessager arg0 = (UIRollMessager)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIRollMessager));
		// The Lua table at index 2 is read as a string array.
		string[] arg1 = LuaScriptMgr.GetArrayString(L, 2);
		CALTAVIA.Game.LuaGameAPI.BeginRollMessager(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoStockRankList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// No arguments and no results.
		CALTAVIA.Game.LuaGameAPI.GoStockRankList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPetFragmentIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.Game.UIUnifiedIcon arg0 = (CALTAVIA.Game.UIUnifiedIcon)LuaScriptMgr.GetUnityObject(L, 1, typeof(CALTAVIA.Game.UIUnifiedIcon));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// A UIUnifiedIcon and a truncated int, the same shape as ShowPotentialAttributeItemIcon.
		CALTAVIA.Game.LuaGameAPI.ShowPetFragmentIcon(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttributeSetDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Two truncated ints in and a string out.
		string o = CALTAVIA.Game.LuaGameAPI.GetAttributeSetDesc(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeFromString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// A long value and a format string, in the same order as FormatTime.
		string o = CALTAVIA.Game.LuaGameAPI.FormatTimeFromString(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualtiyName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// An int in and a name string out.
		string o = CALTAVIA.Game.LuaGameAPI.GetQualtiyName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDundeonNameById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// An int id in and a name string out.
		string o = CALTAVIA.Game.LuaGameAPI.GetDundeonNameById(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatAugiteTrialCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Two truncated ints in and a formatted string out.
		string o = CALTAVIA.Game.LuaGameAPI.FormatAugiteTrialCondition(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CSharpLocale(IntPtr L)
	{
		// Variadic like ThrownFFException. For example, CSharpLocale("key", 1, "x") gives a count
		// of 3, a key of "key" and a two-element argument array.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		string o = CALTAVIA.Game.LuaGameAPI.CSharpLocale(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CSharpStringFormat(IntPtr L)
	{
		// Same variadic reading as CSharpLocale. Every value after the format string lands in the
		// object array.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		string o = CALTAVIA.Game.LuaGameAPI.CSharpStringFormat(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseLongFormString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// A string in and a long out, pushed as a Lua number.
		long o = CALTAVIA.Game.LuaGameAPI.ParseLongFormString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrencyMark(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and returns a string.
		string o = CALTAVIA.Game.LuaGameAPI.GetCurrencyMark();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPaySurpriseShopChargeCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Stores a Lua function in LuaGameAPI. ClearPaySurpriseShopChargeCallback removes it,
		// taking no arguments.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		CALTAVIA.Game.LuaGameAPI.SetPaySurpriseShopChargeCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShowAwards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Index 1 is read as a .NET List of ConfBonus, so Lua passes a list object it already
		// holds.
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		CALTAVIA.Game.LuaGameAPI.OnShowAwards(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearPaySurpriseShopChargeCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments. It clears whatever SetPaySurpriseShopChargeCallback stored.
		CALTAVIA.Game.LuaGameAPI.ClearPaySurpriseShopChargeCallback();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroFeatureTypeIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// An int in and a string out.
		string o = CALTAVIA.Game.LuaGameAPI.GetHeroFeatureTypeIcon(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTimeSpanDetailByMS(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A long millisecond span in, and a detailed string out.
		long arg0 = LuaScriptMgr.GetLong(L, 1);
		string o = CALTAVIA.Game.LuaGameAPI.FormatTimeSpanDetailByMS(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGUINPCName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A Character .NET object in. The name component returned by LuaGameAPI goes back through
		// Push.
		Client.Character.Character arg0 = (Client.Character.Character)LuaScriptMgr.GetNetObject(L, 1, typeof(Client.Character.Character));
		CALTAVIA.Game.GUIMainTownNPCName o = CALTAVIA.Game.LuaGameAPI.GetGUINPCName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
