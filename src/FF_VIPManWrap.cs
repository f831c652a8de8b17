/*
 * Exposes CALTAVIA.VIPMan to Lua scripts under the name FF.VIPMan. Register builds a table of
 * method callbacks and a table of field getter/setter pairs, and hands both to
 * LuaScriptMgr.RegisterLib together with Bean<VIPMan> as the base type. Apart from New and
 * GetClassType, every callback uses one stack layout: slot 1 holds the VIPMan instance and later
 * slots hold the arguments. Lua numbers are truncated to int or cast to an enum, the matching
 * VIPMan member is invoked, and the callback returns how many values it pushed back. The wrapper
 * keeps no per-call state; the only shared field is the cached class type.
 */
using System;
using LuaInterface;

public class FF_VIPManWrap
{
	/// <summary>
	/// Cached once so GetClassType can push the Type object without calling typeof on each call.
	/// </summary>
	private static Type classType = typeof(CALTAVIA.VIPMan);

	/// <summary>
	/// Must run against a live Lua state before any script touches FF.VIPMan. Each string is the
	/// name Lua sees, and it need not match the C# callback's name: "New" maps to _CreateFF_VIPMan.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Overloaded members are registered twice. The plain name (GetShopItemBuyCount,
		// GetPrivilegeValue) picks an overload by argument count at run time. The __-suffixed
		// names always call one fixed overload, so a script can choose the overload without
		// relying on the count.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("GetExpRelatedMoney", GetExpRelatedMoney),
			new LuaMethod("GetReqExpByLevel", GetReqExpByLevel),
			new LuaMethod("GetReqExpTotalExpByLevel", GetReqExpTotalExpByLevel),
			new LuaMethod("IsMaxVIPLevel", IsMaxVIPLevel),
			new LuaMethod("GetMaxVIPLevel", GetMaxVIPLevel),
			new LuaMethod("CanPrivilegeAward", CanPrivilegeAward),
			new LuaMethod("GetVIPExp", GetVIPExp),
			new LuaMethod("GetVIPTotalExp", GetVIPTotalExp),
			new LuaMethod("AddVIPExp", AddVIPExp),
			new LuaMethod("SetVIPExp", SetVIPExp),
			new LuaMethod("GetVIPLevelByExp", GetVIPLevelByExp),
			new LuaMethod("GetVipMaxLevel", GetVipMaxLevel),
			new LuaMethod("GetVIPLevel", GetVIPLevel),
			new LuaMethod("GetVIPLevelWithSetting", GetVIPLevelWithSetting),
			new LuaMethod("IsShowVIP", IsShowVIP),
			new LuaMethod("GetVIPFreeGifts", GetVIPFreeGifts),
			new LuaMethod("GetVIPDailyGifts", GetVIPDailyGifts),
			new LuaMethod("GetVIPWeeklyGifts", GetVIPWeeklyGifts),
			new LuaMethod("GetVIPLevelGifts", GetVIPLevelGifts),
			new LuaMethod("GetVIPPrivileges", GetVIPPrivileges),
			new LuaMethod("GetConfVip", GetConfVip),
			new LuaMethod("GetTotalRechargeCount", GetTotalRechargeCount),
			new LuaMethod("CommitVipAward", CommitVipAward),
			new LuaMethod("FireGetAwardEvent", FireGetAwardEvent),
			new LuaMethod("CommitSetVipShow", CommitSetVipShow),
			new LuaMethod("CanShowDailyGift", CanShowDailyGift),
			new LuaMethod("HasAwarded", HasAwarded),
			new LuaMethod("ReSetAward", ReSetAward),
			new LuaMethod("IsVipControlShopItem", IsVipControlShopItem),
			new LuaMethod("GetShopItemBuyCount", GetShopItemBuyCount),
			new LuaMethod("GetShopItemPrivilegeValueByItemId", GetShopItemPrivilegeValueByItemId),
			new LuaMethod("GetPrivilegeValue", GetPrivilegeValue),
			new LuaMethod("GetShopRefreshPrivilegeValue", GetShopRefreshPrivilegeValue),
			new LuaMethod("GetPrivilegeValues", GetPrivilegeValues),
			new LuaMethod("IsPrivilegeOpen", IsPrivilegeOpen),
			new LuaMethod("ShowVIPHint", ShowVIPHint),
			new LuaMethod("GetPrivilegeOpenLevel", GetPrivilegeOpenLevel),
			new LuaMethod("GetPrivilegeOpenRoleLevel", GetPrivilegeOpenRoleLevel),
			new LuaMethod("GetMoreShopRefreshPrivilegesLevel", GetMoreShopRefreshPrivilegesLevel),
			new LuaMethod("GetMorePrivilegesLevel", GetMorePrivilegesLevel),
			new LuaMethod("GetVipIconFrameSpriteName", GetVipIconFrameSpriteName),
			new LuaMethod("GetVipTagSpriteName", GetVipTagSpriteName),
			new LuaMethod("GetChatNameVipSpriteName", GetChatNameVipSpriteName),
			new LuaMethod("GetChatNameVipSymbolSequence", GetChatNameVipSymbolSequence),
			new LuaMethod("GetDailyGiftsByLevel", GetDailyGiftsByLevel),
			new LuaMethod("GetWeeklyGiftsByLevel", GetWeeklyGiftsByLevel),
			new LuaMethod("GetLevelGiftsByLevel", GetLevelGiftsByLevel),
			new LuaMethod("ChangeViewType", ChangeViewType),
			new LuaMethod("GetVipGiftState", GetVipGiftState),
			new LuaMethod("GetShopItemBuyCount__Int32", GetShopItemBuyCount__Int32),
			new LuaMethod("GetShopItemBuyCount__Int32_Int32", GetShopItemBuyCount__Int32_Int32),
			new LuaMethod("GetPrivilegeValue__PrivilegeType_Int32", GetPrivilegeValue__PrivilegeType_Int32),
			new LuaMethod("GetPrivilegeValue__PrivilegeType", GetPrivilegeValue__PrivilegeType),
			new LuaMethod("New", _CreateFF_VIPMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. LastVIPLevel and CurrentVIPLevel pass null as
		// the setter, so Lua can read them but has no callback to assign through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnGetAward", get_OnGetAward, set_OnGetAward),
			new LuaField("OnSetVipShow", get_OnSetVipShow, set_OnSetVipShow),
			new LuaField("OnChangeViewType", get_OnChangeViewType, set_OnChangeViewType),
			new LuaField("OnComfirCharge", get_OnComfirCharge, set_OnComfirCharge),
			new LuaField("OnVIPLevelChanged", get_OnVIPLevelChanged, set_OnVIPLevelChanged),
			new LuaField("CurView", get_CurView, set_CurView),
			new LuaField("WeeklyGift", get_WeeklyGift, set_WeeklyGift),
			new LuaField("LastVIPLevel", get_LastVIPLevel, null),
			new LuaField("CurrentVIPLevel", get_CurrentVIPLevel, null),
		};

		// The final argument registers Bean<CALTAVIA.VIPMan> as the base type of the library, next
		// to the method and field tables built above.
		LuaScriptMgr.RegisterLib(L, "FF.VIPMan", typeof(CALTAVIA.VIPMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.VIPMan>));
	}

	/// <summary>
	/// Backs FF.VIPMan.New. Only a call with no arguments builds an instance; any argument at all
	/// is rejected rather than ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_VIPMan(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.VIPMan obj = new CALTAVIA.VIPMan();
			// PushObject wraps the new VIPMan for Lua, and the single pushed value is reported by
			// returning 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message; the return 0 after it is there so
			// the method compiles on every path.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.VIPMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Ignores any arguments and returns the cached Type of VIPMan as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter pattern, shared by all getters below: slot 1 holds the target object and is
	/// cast to VIPMan. A slot holding some other .NET type throws InvalidCastException at the cast,
	/// while null passes the cast and is reported through NilTargetError before the member is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnGetAward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnGetAward");

		// Pushes whatever FFAction delegate is currently stored, so a script can save it and
		// assign it back through set_OnGetAward's non-function branch.
		LuaScriptMgr.Push(L, obj.OnGetAward);
		return 1;
	}

	/// <summary>
	/// Reads the OnSetVipShow delegate, following the same null-target check as get_OnGetAward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSetVipShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnSetVipShow");

		LuaScriptMgr.Push(L, obj.OnSetVipShow);
		return 1;
	}

	/// <summary>
	/// Reads the OnChangeViewType delegate for Lua. set_OnChangeViewType is its write side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnChangeViewType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnChangeViewType");

		LuaScriptMgr.Push(L, obj.OnChangeViewType);
		return 1;
	}

	/// <summary>
	/// The field name is spelled OnComfirCharge both in the C# member and in the Lua-visible name,
	/// so scripts must use that spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnComfirCharge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnComfirCharge");

		LuaScriptMgr.Push(L, obj.OnComfirCharge);
		return 1;
	}

	/// <summary>
	/// Reads the OnVIPLevelChanged delegate, as one pushed value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnVIPLevelChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnVIPLevelChanged");

		LuaScriptMgr.Push(L, obj.OnVIPLevelChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CurView");

		// The ViewType enum is pushed as its underlying int, so Lua sees a plain number.
		// set_CurView and ChangeViewType convert numbers back the other way.
		LuaScriptMgr.Push(L, (int)obj.CurView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeeklyGift(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "WeeklyGift");

		// Pushes WeeklyGift as stored; set_WeeklyGift reads the value back with GetBoolean.
		LuaScriptMgr.Push(L, obj.WeeklyGift);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua: Register pairs this getter with a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastVIPLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "LastVIPLevel");

		LuaScriptMgr.Push(L, obj.LastVIPLevel);
		return 1;
	}

	/// <summary>
	/// Read-only like LastVIPLevel; scripts can observe CurrentVIPLevel but cannot assign it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentVIPLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CurrentVIPLevel");

		LuaScriptMgr.Push(L, obj.CurrentVIPLevel);
		return 1;
	}

	/// <summary>
	/// Delegate setter pattern, shared by the four setters below. The target is in slot 1 and the
	/// new value in slot 3; slot 2 is never read. The assignment replaces the stored delegate
	/// outright instead of combining with it, so only the last handler set from Lua stays attached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnGetAward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnGetAward");

		// The Lua type of the new value picks how it becomes an FFAction. A Lua function must be
		// wrapped, while anything else is looked up as an existing .NET object.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values, such as a delegate previously read through get_OnGetAward, are
			// fetched from slot 3 with GetNetObject and cast to FFAction.
			obj.OnGetAward = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// The LuaFunction reference is captured by the lambda, so it stays reachable as long
			// as the delegate is stored on the VIPMan.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnGetAward = () =>
			{
				// The Lua function is called with no arguments, matching FFAction's parameterless
				// signature, and any values it returns are discarded.
				func.Call();
			};
		}

		// Assignments push nothing, so zero results are reported.
		return 0;
	}

	/// <summary>
	/// Same conversion as set_OnGetAward, applied to OnSetVipShow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSetVipShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnSetVipShow");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnSetVipShow = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnSetVipShow = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// Assigns OnChangeViewType; a Lua function is wrapped in a parameterless lambda exactly as for
	/// OnGetAward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnChangeViewType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnChangeViewType");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnChangeViewType = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnChangeViewType = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// Assigns OnComfirCharge using the same two-branch conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnComfirCharge(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnComfirCharge");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnComfirCharge = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnComfirCharge = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// Assigns OnVIPLevelChanged; as with the other delegate setters, the previous handler is
	/// overwritten, not chained.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnVIPLevelChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnVIPLevelChanged");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnVIPLevelChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnVIPLevelChanged = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "CurView");

		// The Lua number is truncated to int and then cast to ViewType with no range check, so for
		// example 1.9 stores ViewType value 1, and an integer with no named enum member is stored
		// as is.
		obj.CurView = (CALTAVIA.VIPMan.ViewType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WeeklyGift(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "WeeklyGift");

		// The value comes from slot 3, the same slot the delegate setters use.
		obj.WeeklyGift = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method pattern used from here on: CheckArgsCount counts the instance too, so 1 means self
	/// only and 2 means self plus one argument. GetNetObjectSelf fetches slot 1 as the VIPMan
	/// target, with "FF.VIPMan" passed as the expected Lua type name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// Returns a float, which is pushed as a Lua number, so fractional results reach the script
	/// intact.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExpRelatedMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		// The (int) cast truncates toward zero: 2.5 becomes 2, and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float o = obj.GetExpRelatedMoney(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards one int from slot 2 to GetReqExpByLevel and pushes the int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReqExpByLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetReqExpByLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards one int to GetReqExpTotalExpByLevel and returns its int result as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReqExpTotalExpByLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetReqExpTotalExpByLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The bool result is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMaxVIPLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsMaxVIPLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no argument beyond the instance, so any extra argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxVIPLevel(IntPtr L)
	{
		// Registered separately from GetVipMaxLevel; each Lua name calls its own VIPMan member.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int o = obj.GetMaxVIPLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes one truncated int and returns the bool from CanPrivilegeAward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanPrivilegeAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CanPrivilegeAward(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Argument-free query whose int result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int o = obj.GetVIPExp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Argument-free query forwarding to GetVIPTotalExp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPTotalExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int o = obj.GetVIPTotalExp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Produces no Lua result, so a script reading a return value gets nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddVIPExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddVIPExp(arg0);
		return 0;
	}

	/// <summary>
	/// Same shape as AddVIPExp, but calls SetVIPExp with the truncated int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVIPExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetVIPExp(arg0);
		return 0;
	}

	/// <summary>
	/// Maps one int argument to the int returned by GetVIPLevelByExp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPLevelByExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetVIPLevelByExp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls GetVipMaxLevel, which is a member distinct from GetMaxVIPLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipMaxLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int o = obj.GetVipMaxLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns GetVIPLevel's int result with no arguments read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int o = obj.GetVIPLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns GetVIPLevelWithSetting's int result; it takes only the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPLevelWithSetting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int o = obj.GetVIPLevelWithSetting();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes IsShowVIP's bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsShowVIP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		bool o = obj.IsShowVIP();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Class-typed results such as ConfVIP.FreeGift go back through PushObject, unlike ints,
	/// floats, bools and strings, which use Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPFreeGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.FreeGift o = obj.GetVIPFreeGifts(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Returns a ConfVIP.DailyGift for the int in slot 2, pushed via PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPDailyGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.DailyGift o = obj.GetVIPDailyGifts(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Returns a ConfVIP.WeeklyGift for the int in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPWeeklyGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.WeeklyGift o = obj.GetVIPWeeklyGifts(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Returns a ConfVIP.LevelGift for the int in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPLevelGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.LevelGift o = obj.GetVIPLevelGifts(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The result is an array of ConfVIP.Privilege, so PushArray is used instead of PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIPPrivileges(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.Privilege[] o = obj.GetVIPPrivileges(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Returns the whole ConfVIP object chosen by the int argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfVip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP o = obj.GetConfVip(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// One int in, one int out, forwarded to GetTotalRechargeCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTotalRechargeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetTotalRechargeCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 and slot 3 map in order to the first and second parameters of CommitVipAward;
	/// swapping them in a script swaps the arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitVipAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.CommitVipAward(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Calls FireGetAwardEvent on the instance with no arguments and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FireGetAwardEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		obj.FireGetAwardEvent();
		return 0;
	}

	/// <summary>
	/// The single argument is read as a boolean, not as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitSetVipShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.CommitSetVipShow(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards one int and pushes CanShowDailyGift's bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanShowDailyGift(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CanShowDailyGift(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Two int arguments in slot order, bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasAwarded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.HasAwarded(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same two-int layout as HasAwarded but pushes no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReSetAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ReSetAward(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards one int and pushes IsVipControlShopItem's bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsVipControlShopItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsVipControlShopItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed one-argument form of GetShopItemBuyCount that skips the count-based dispatch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShopItemBuyCount__Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetShopItemBuyCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses the overload only from lua_gettop, which includes the instance.
	/// obj:GetShopItemBuyCount(5) gives a count of 2 and takes the one-int overload, while
	/// obj:GetShopItemBuyCount(5, 1) gives 3 and takes the two-int overload. Argument types are not
	/// checked.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShopItemBuyCount(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.GetShopItemBuyCount(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.GetShopItemBuyCount(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count, including a call with no arguments, raises a Lua error with this
			// message.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.VIPMan.GetShopItemBuyCount");
			return 0;
		}
	}

	/// <summary>
	/// Fixed two-argument form, enforced with CheckArgsCount rather than a branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShopItemBuyCount__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetShopItemBuyCount(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 becomes a ConfVIP.PrivilegeType through an int cast with no range check, and slots 3
	/// and 4 are passed as the second and third ints.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShopItemPrivilegeValueByItemId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int o = obj.GetShopItemPrivilegeValueByItemId(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed two-argument form of GetPrivilegeValue: a PrivilegeType followed by one int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrivilegeValue__PrivilegeType_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetPrivilegeValue(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatches on the argument count like GetShopItemBuyCount: 2 selects GetPrivilegeValue(type)
	/// and 3 selects GetPrivilegeValue(type, int). Slot 2 is converted to PrivilegeType in both
	/// branches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrivilegeValue(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
			CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.GetPrivilegeValue(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
			CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.GetPrivilegeValue(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Counts other than 2 or 3 end here with a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.VIPMan.GetPrivilegeValue");
			return 0;
		}
	}

	/// <summary>
	/// The first argument is a ConfShopConst.ShopType, a different enum from PrivilegeType,
	/// converted by the same truncate-then-cast steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShopRefreshPrivilegeValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetShopRefreshPrivilegeValue(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Fixed one-argument form of GetPrivilegeValue, taking only the PrivilegeType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrivilegeValue__PrivilegeType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetPrivilegeValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns an int array through PushArray for the given PrivilegeType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrivilegeValues(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int[] o = obj.GetPrivilegeValues(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Mixes argument kinds: slot 2 is an enum taken from a number, and slot 3 is a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPrivilegeOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool o = obj.IsPrivilegeOpen(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes two ints in slot order and returns no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowVIPHint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ShowVIPHint(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Returns the int given by GetPrivilegeOpenLevel for a PrivilegeType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrivilegeOpenLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetPrivilegeOpenLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns the int given by GetPrivilegeOpenRoleLevel for a PrivilegeType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrivilegeOpenRoleLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetPrivilegeOpenRoleLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a ShopType and returns the int from GetMoreShopRefreshPrivilegesLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMoreShopRefreshPrivilegesLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfShopConst.ShopType arg0 = (CALTAVIA.ConfShopConst.ShopType)(int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetMoreShopRefreshPrivilegesLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// A PrivilegeType followed by one int, returning GetMorePrivilegesLevel's int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMorePrivilegesLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.ConfVIP.PrivilegeType arg0 = (CALTAVIA.ConfVIP.PrivilegeType)(int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetMorePrivilegesLevel(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// String results are pushed with Push; this one comes from GetVipIconFrameSpriteName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipIconFrameSpriteName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetVipIconFrameSpriteName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One int in, and the string from GetVipTagSpriteName out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipTagSpriteName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetVipTagSpriteName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One int in, and the string from GetChatNameVipSpriteName out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChatNameVipSpriteName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetChatNameVipSpriteName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One int in, and the string from GetChatNameVipSymbolSequence out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChatNameVipSymbolSequence(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string o = obj.GetChatNameVipSymbolSequence(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same conversion as GetVIPDailyGifts, but calls GetDailyGiftsByLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDailyGiftsByLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.DailyGift o = obj.GetDailyGiftsByLevel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Calls GetWeeklyGiftsByLevel and pushes the ConfVIP.WeeklyGift it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeeklyGiftsByLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.WeeklyGift o = obj.GetWeeklyGiftsByLevel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Calls GetLevelGiftsByLevel and pushes the ConfVIP.LevelGift it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevelGiftsByLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfVIP.LevelGift o = obj.GetLevelGiftsByLevel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Converts the number to ViewType exactly as set_CurView does, but goes through the
	/// ChangeViewType method instead of assigning the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeViewType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		CALTAVIA.VIPMan.ViewType arg0 = (CALTAVIA.VIPMan.ViewType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeViewType(arg0);
		return 0;
	}

	/// <summary>
	/// The byte result is pushed through the Push overload, so Lua receives it as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipGiftState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.VIPMan obj = (CALTAVIA.VIPMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.VIPMan");
		byte o = obj.GetVipGiftState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
