/*
 * Exposes the CALTAVIA.FriendMan class to Lua scripts under the name "FF.FriendMan" by registering
 * a table of static callback functions with LuaScriptMgr. Register must run first; it pairs each
 * Lua-visible method name with a wrapper here, and each event, counter or flag name with a getter
 * and, for events only, a setter. Every wrapper follows the same path: read the FriendMan instance
 * from stack slot 1, convert the remaining Lua arguments to CLR values, call the matching
 * FriendMan member, then push any result back and return how many values it left for Lua. Event
 * setters wrap Lua functions in CLR delegates so that FriendMan can call back into script code
 * later.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; the only field is the static classType, and every member is reached
/// from Lua through the tables built in Register.
/// </summary>
public class FF_FriendManWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr in one call, so a name
	/// missing from these arrays is simply not visible to Lua even if its wrapper exists below.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua name to a wrapper; GetClosenessBonus appears three times so
		// scripts can either let the runtime pick an overload or name one explicitly, and "New"
		// maps to the constructor wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("IsInBlackList", IsInBlackList),
			new LuaMethod("GetPlayerInBlacklist", GetPlayerInBlacklist),
			new LuaMethod("GetCurrentRecommendsDispiteExpiration", GetCurrentRecommendsDispiteExpiration),
			new LuaMethod("GetCurrentRecommends", GetCurrentRecommends),
			new LuaMethod("GetNextRecommends", GetNextRecommends),
			new LuaMethod("GetSortedFriendData", GetSortedFriendData),
			new LuaMethod("GetSortedFriends", GetSortedFriends),
			new LuaMethod("GetSortedApplicants", GetSortedApplicants),
			new LuaMethod("GetGiftList", GetGiftList),
			new LuaMethod("GetBlackList", GetBlackList),
			new LuaMethod("GetFriendByPlayerId", GetFriendByPlayerId),
			new LuaMethod("GetApplicantByPlayerId", GetApplicantByPlayerId),
			new LuaMethod("GetSortedFriendWormsList", GetSortedFriendWormsList),
			new LuaMethod("SetFriendWormData", SetFriendWormData),
			new LuaMethod("CountOfFriendNumWithCloseness", CountOfFriendNumWithCloseness),
			new LuaMethod("ReduceFriendFarmWormCount", ReduceFriendFarmWormCount),
			new LuaMethod("IsFriend", IsFriend),
			new LuaMethod("CanAddFriend", CanAddFriend),
			new LuaMethod("GetGainableGiftCount", GetGainableGiftCount),
			new LuaMethod("HasRecommendedInDungeon", HasRecommendedInDungeon),
			new LuaMethod("AddRecommendedInDungeonMark", AddRecommendedInDungeonMark),
			new LuaMethod("GetClosenessWith", GetClosenessWith),
			new LuaMethod("GetClosenessBonus", GetClosenessBonus),
			new LuaMethod("AddToBlackList", AddToBlackList),
			new LuaMethod("RemoveFromBlackList", RemoveFromBlackList),
			new LuaMethod("SendGiftToFriend", SendGiftToFriend),
			new LuaMethod("SendGiftToAllFriends", SendGiftToAllFriends),
			new LuaMethod("AgreeApplicant", AgreeApplicant),
			new LuaMethod("AgreeAllApplicants", AgreeAllApplicants),
			new LuaMethod("GainGiftFromFriend", GainGiftFromFriend),
			new LuaMethod("GainAllGiftFromFriend", GainAllGiftFromFriend),
			new LuaMethod("TryRequestFriendRecommendData", TryRequestFriendRecommendData),
			new LuaMethod("SendAddFriendRequest", SendAddFriendRequest),
			new LuaMethod("DoDeleteFriend", DoDeleteFriend),
			new LuaMethod("ExposeAllGifts", ExposeAllGifts),
			new LuaMethod("RefreshFriends", RefreshFriends),
			new LuaMethod("Search", Search),
			new LuaMethod("RejectApplicant", RejectApplicant),
			new LuaMethod("FriendClosenessChanged", FriendClosenessChanged),
			new LuaMethod("GetClosenessBonus__Int32_IList_1", GetClosenessBonus__Int32_IList_1),
			new LuaMethod("GetClosenessBonus__Int32_Int32", GetClosenessBonus__Int32_Int32),
			new LuaMethod("New", _CreateFF_FriendMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with a null setter are read-only from Lua: assigning FriendCount,
		// ApplicantCount, BlacklistCount, HasGetGiftCountToday, ShowFriendPrompt,
		// ShowGetNewGiftPrompt, UnseenGiftCount or HasFetchedData has no setter to go through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnReceiveSearchEvent", get_OnReceiveSearchEvent, set_OnReceiveSearchEvent),
			new LuaField("OnFlowerDataRecv", get_OnFlowerDataRecv, set_OnFlowerDataRecv),
			new LuaField("OnBlackListChangedEvent", get_OnBlackListChangedEvent, set_OnBlackListChangedEvent),
			new LuaField("OnApplicantsChangedEvent", get_OnApplicantsChangedEvent, set_OnApplicantsChangedEvent),
			new LuaField("OnFriendPromptStateChanged", get_OnFriendPromptStateChanged, set_OnFriendPromptStateChanged),
			new LuaField("OnCurShowRecommendChangedEvent", get_OnCurShowRecommendChangedEvent, set_OnCurShowRecommendChangedEvent),
			new LuaField("OnApplyFriendReturnEvent", get_OnApplyFriendReturnEvent, set_OnApplyFriendReturnEvent),
			new LuaField("OnFriendDataFullGet", get_OnFriendDataFullGet, set_OnFriendDataFullGet),
			new LuaField("ClosenessChanged", get_ClosenessChanged, set_ClosenessChanged),
			new LuaField("OnFriendsChangedEvent", get_OnFriendsChangedEvent, set_OnFriendsChangedEvent),
			new LuaField("FriendCount", get_FriendCount, null),
			new LuaField("ApplicantCount", get_ApplicantCount, null),
			new LuaField("BlacklistCount", get_BlacklistCount, null),
			new LuaField("HasGetGiftCountToday", get_HasGetGiftCountToday, null),
			new LuaField("ShowFriendPrompt", get_ShowFriendPrompt, null),
			new LuaField("ShowGetNewGiftPrompt", get_ShowGetNewGiftPrompt, null),
			new LuaField("UnseenGiftCount", get_UnseenGiftCount, null),
			new LuaField("HasFetchedData", get_HasFetchedData, null),
		};

		// Registers both tables under "FF.FriendMan" against the CLR type FriendMan, together with
		// the Bean<FriendMan> type that LuaScriptMgr is given here.
		LuaScriptMgr.RegisterLib(L, "FF.FriendMan", typeof(CALTAVIA.FriendMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.FriendMan>));
	}

	/// <summary>
	/// The attribute marks the method as a target for calls coming from native Lua code, which
	/// ahead-of-time compiled Mono builds need in order to create a callable entry point for a
	/// static C# method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_FriendMan(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, which is how the wrapper checks the
		// call shape before building anything.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless form is supported: FF.FriendMan.New() builds a fresh FriendMan,
		// while New(x) with any argument at all goes to the error branch.
		if (count == 0)
		{
			CALTAVIA.FriendMan obj = new CALTAVIA.FriendMan();
			// PushObject hands the new instance to Lua, and the return value 1 tells Lua that
			// exactly one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error naming the method, so a wrong call to New fails in the script
			// instead of returning nil.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FriendMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached static classType, so Lua receives the CLR Type object for FriendMan
		// instead of an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnReceiveSearchEvent(IntPtr L)
	{
		// For field reads Lua passes the receiver in slot 1; GetLuaObject fetches it and the cast
		// assumes it is a FriendMan.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		// A nil receiver, as when a script reads the field on the class table instead of an
		// instance, is reported through NilTargetError with the field name so the message says
		// which member was accessed.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnReceiveSearchEvent");
		// Pushes the delegate currently stored in the event field, not the result of invoking it;
		// Lua can then hold or compare it.
		LuaScriptMgr.Push(L, obj.OnReceiveSearchEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFlowerDataRecv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFlowerDataRecv");
		LuaScriptMgr.Push(L, obj.OnFlowerDataRecv);
		// Same getter pattern; the delegate pushed here takes a TaskFriendDataGet.Result when
		// invoked.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnBlackListChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnBlackListChangedEvent");
		LuaScriptMgr.Push(L, obj.OnBlackListChangedEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnApplicantsChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnApplicantsChangedEvent");
		LuaScriptMgr.Push(L, obj.OnApplicantsChangedEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFriendPromptStateChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFriendPromptStateChanged");
		LuaScriptMgr.Push(L, obj.OnFriendPromptStateChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnCurShowRecommendChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnCurShowRecommendChangedEvent");
		LuaScriptMgr.Push(L, obj.OnCurShowRecommendChangedEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnApplyFriendReturnEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnApplyFriendReturnEvent");
		LuaScriptMgr.Push(L, obj.OnApplyFriendReturnEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFriendDataFullGet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFriendDataFullGet");
		LuaScriptMgr.Push(L, obj.OnFriendDataFullGet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClosenessChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ClosenessChanged");
		// ClosenessChanged holds a two-argument delegate (sender object and FriendEventArgs),
		// pushed as-is like the other event getters.
		LuaScriptMgr.Push(L, obj.ClosenessChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnFriendsChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFriendsChangedEvent");
		// The delegate read here takes a FriendMan.EventType, matching the setter below that
		// converts a Lua function into that shape.
		LuaScriptMgr.Push(L, obj.OnFriendsChangedEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FriendCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FriendCount");
		// Counter and flag getters push plain values from FriendMan properties, so each read from
		// Lua re-evaluates the property at that moment rather than caching it.
		LuaScriptMgr.Push(L, obj.FriendCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ApplicantCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ApplicantCount");
		LuaScriptMgr.Push(L, obj.ApplicantCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlacklistCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "BlacklistCount");
		LuaScriptMgr.Push(L, obj.BlacklistCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasGetGiftCountToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasGetGiftCountToday");
		LuaScriptMgr.Push(L, obj.HasGetGiftCountToday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowFriendPrompt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ShowFriendPrompt");
		// ShowFriendPrompt is pushed as whatever the property returns at the moment of the read,
		// so Lua sees the current value on every access.
		LuaScriptMgr.Push(L, obj.ShowFriendPrompt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowGetNewGiftPrompt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ShowGetNewGiftPrompt");
		LuaScriptMgr.Push(L, obj.ShowGetNewGiftPrompt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnseenGiftCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "UnseenGiftCount");
		// UnseenGiftCount is read fresh per access like the other counters; there is no matching
		// setter registered, so it can only change on the CLR side.
		LuaScriptMgr.Push(L, obj.UnseenGiftCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasFetchedData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "HasFetchedData");
		// HasFetchedData is another read-only value; with no setter in the field table, Lua can
		// observe it but not change it.
		LuaScriptMgr.Push(L, obj.HasFetchedData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnReceiveSearchEvent(IntPtr L)
	{
		// Setters get three stack slots: 1 is the receiver, 2 the field name, 3 the value being
		// assigned, following Lua's __newindex argument order.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnReceiveSearchEvent");

		// Checks the assigned value's Lua type to decide between keeping a CLR delegate and
		// wrapping a Lua function.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// Anything other than a Lua function is converted with GetNetObject as an FFAction, so a
		// delegate obtained from another getter can be reassigned directly.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Plain assignment replaces whatever handler was stored before; Lua cannot add a
			// second listener through this path, and a later assignment silently drops the earlier
			// one.
			obj.OnReceiveSearchEvent = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// The Lua function is turned into a LuaFunction reference captured by the closure
			// below, so it stays reachable for as long as FriendMan keeps the delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnReceiveSearchEvent = () =>
			{
				// Parameterless events need no stack setup, so Call is used directly instead of
				// the BeginPCall sequence the argument-carrying events use.
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFlowerDataRecv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFlowerDataRecv");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// The non-function branch converts to the generic FFAction<TaskFriendDataGet.Result>;
			// a delegate of a different signature would not fit this field.
			obj.OnFlowerDataRecv = (CALTAVIA.FFAction<CALTAVIA.TaskFriendDataGet.Result>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.TaskFriendDataGet.Result>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures the L from this setter call and uses it whenever FriendMan
			// fires the event, not the state of whatever code triggers it.
			obj.OnFlowerDataRecv = (CALTAVIA.TaskFriendDataGet.Result param0) =>
			{
				// BeginPCall returns the stack height before the call; that height is given to
				// PCall and EndPCall so both work relative to it, and the argument must be pushed
				// between BeginPCall and PCall.
				int oldTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				// The second PCall argument is the number of values pushed for the Lua function,
				// here 1 for the Result object.
				func.PCall(oldTop, 1);
				func.EndPCall(oldTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnBlackListChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnBlackListChangedEvent");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnBlackListChangedEvent = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Wraps the Lua function so the blacklist-change notification from FriendMan runs the
			// script handler with no arguments.
			obj.OnBlackListChangedEvent = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnApplicantsChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnApplicantsChangedEvent");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnApplicantsChangedEvent = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping as the other parameterless events; the applicant-change handler
			// receives no data and must query FriendMan itself, for example via
			// GetSortedApplicants.
			obj.OnApplicantsChangedEvent = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFriendPromptStateChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFriendPromptStateChanged");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnFriendPromptStateChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The prompt-state handler also gets no arguments; a script would read
			// ShowFriendPrompt or ShowGetNewGiftPrompt to learn the new state.
			obj.OnFriendPromptStateChanged = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnCurShowRecommendChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnCurShowRecommendChangedEvent");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnCurShowRecommendChangedEvent = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The recommend-change handler is called without data; current recommendations are
			// fetched through GetCurrentRecommends or its variants.
			obj.OnCurShowRecommendChangedEvent = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnApplyFriendReturnEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnApplyFriendReturnEvent");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnApplyFriendReturnEvent = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The apply-return handler carries no payload through this wrapper.
			obj.OnApplyFriendReturnEvent = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFriendDataFullGet(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFriendDataFullGet");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnFriendDataFullGet = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// When fired, the full-data handler runs with no arguments; scripts can read
			// HasFetchedData or the list getters afterwards.
			obj.OnFriendDataFullGet = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClosenessChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "ClosenessChanged");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A CLR delegate assigned here must match FFAction<object, FriendEventArgs> exactly.
			obj.ClosenessChanged = (CALTAVIA.FFAction<object, CALTAVIA.FriendEventArgs>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<object, CALTAVIA.FriendEventArgs>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Both arguments are pushed before PCall is told the count 2; the order on the stack
			// gives the Lua function (sender, args).
			obj.ClosenessChanged = (object param0, CALTAVIA.FriendEventArgs param1) =>
			{
				int oldTop = func.BeginPCall();
				// PushVarObject is used for the sender because it is typed only as object and may
				// be any value kind, whereas param1 has a known reference type and uses
				// PushObject.
				LuaScriptMgr.PushVarObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(oldTop, 2);
				func.EndPCall(oldTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnFriendsChangedEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnFriendsChangedEvent");

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnFriendsChangedEvent = (CALTAVIA.FFAction<CALTAVIA.FriendMan.EventType>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.FriendMan.EventType>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnFriendsChangedEvent = (CALTAVIA.FriendMan.EventType param0) =>
			{
				int oldTop = func.BeginPCall();
				// The EventType value goes through Push, not PushObject, since it is an enum value
				// instead of a class instance.
				LuaScriptMgr.Push(L, param0);
				// One argument is pushed, so PCall receives 1 and the Lua handler gets the event
				// type as its only parameter.
				func.PCall(oldTop, 1);
				func.EndPCall(oldTop);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// Methods are called with colon syntax, so slot 1 holds the instance and the argument
		// count includes it: OnInit takes none of its own, hence 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the receiver; the "FF.FriendMan" string names the class
		// in any error it reports.
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInBlackList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// GetPlayerId converts slot 2 into a PlayerId value before the lookup, so callers pass the
		// id in whatever form that converter accepts.
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The boolean result is pushed as a Lua boolean and the wrapper reports one return value.
		bool o = obj.IsInBlackList(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerInBlacklist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		CALTAVIA.DataRemotePlayer o = obj.GetPlayerInBlacklist(arg0);
		// The DataRemotePlayer returned is pushed with PushObject whether or not the player was
		// found, so Lua receives whatever FriendMan returns for an unknown id.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentRecommendsDispiteExpiration(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.TempList<CALTAVIA.DataRemotePlayer> o = obj.GetCurrentRecommendsDispiteExpiration();
		// PushList converts the TempList into a Lua-side list; the three recommend getters differ
		// only in which FriendMan method builds that list.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentRecommends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.TempList<CALTAVIA.DataRemotePlayer> o = obj.GetCurrentRecommends();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextRecommends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.TempList<CALTAVIA.DataRemotePlayer> o = obj.GetNextRecommends();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortedFriendData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// The sort type arrives as a Lua number and is cast straight to EFriendSortType; a C# enum
		// cast does not check the value, so any integer, defined member or not, reaches
		// GetSortedFriendData.
		CALTAVIA.EFriendSortType arg0 = (CALTAVIA.EFriendSortType)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<CALTAVIA.DataFriend> o = obj.GetSortedFriendData(arg0);
		// This variant returns a List<DataFriend> while GetSortedFriends returns a TempList, but
		// both are pushed the same way through PushList.
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortedFriends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.EFriendSortType arg0 = (CALTAVIA.EFriendSortType)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.TempList<CALTAVIA.DataFriend> o = obj.GetSortedFriends(arg0);
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortedApplicants(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// GetSortedApplicants takes no sort argument, unlike GetSortedFriends, so only the
		// receiver is counted.
		CALTAVIA.TempList<CALTAVIA.DataFriendApp> o = obj.GetSortedApplicants();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGiftList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.TempList<CALTAVIA.DataFriend> o = obj.GetGiftList();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBlackList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// The blacklist is pushed as a list of DataRemotePlayer entries, the same element type
		// GetPlayerInBlacklist returns for a single id.
		CALTAVIA.TempList<CALTAVIA.DataRemotePlayer> o = obj.GetBlackList();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFriendByPlayerId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		CALTAVIA.DataFriend o = obj.GetFriendByPlayerId(arg0);
		// A single DataFriend is pushed as an object; its fields are then reached through that
		// type's own binding.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetApplicantByPlayerId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		CALTAVIA.DataFriendApp o = obj.GetApplicantByPlayerId(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortedFriendWormsList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Takes only the receiver; the list is pushed just like GetSortedFriendData's
		// List<DataFriend> result.
		System.Collections.Generic.List<CALTAVIA.DataFriend> o = obj.GetSortedFriendWormsList();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFriendWormData(IntPtr L)
	{
		// Three slots: receiver, player id and worm count.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The count is cast from a Lua number with truncation toward zero, so 2.9 becomes 2 and
		// -2.9 becomes -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetFriendWormData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountOfFriendNumWithCloseness(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// The closeness threshold is truncated the same way, so 49.5 is passed as 49.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.CountOfFriendNumWithCloseness(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReduceFriendFarmWormCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The reduction amount passes through the same int truncation, so a fractional amount from
		// Lua loses its fraction before reaching FriendMan.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ReduceFriendFarmWormCount(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.IsFriend(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanAddFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// CanAddFriend takes an int argument rather than a PlayerId, so it goes through GetNumber
		// and truncation, not GetPlayerId.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CanAddFriend(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGainableGiftCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Only the receiver is read; the integer count is pushed back as a Lua number.
		int o = obj.GetGainableGiftCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasRecommendedInDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		bool o = obj.HasRecommendedInDungeon(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRecommendedInDungeonMark(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Unlike HasRecommendedInDungeon, which takes a PlayerId, this mark is added from a full
		// DataRemotePlayer object read through GetNetObject.
		CALTAVIA.DataRemotePlayer arg0 = (CALTAVIA.DataRemotePlayer)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataRemotePlayer));
		obj.AddRecommendedInDungeonMark(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClosenessWith(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// Returns the closeness as an int pushed back as a Lua number.
		int o = obj.GetClosenessWith(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Explicitly named overload: it always calls the IList&lt;PlayerId&gt; form without type
	/// checks, so scripts that know their argument kind can skip the dispatch in GetClosenessBonus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClosenessBonus__Int32_IList_1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The id list must arrive as a CLR object that GetNetObject can give as IList<PlayerId>;
		// the wrapper itself does not build it from a Lua table.
		System.Collections.Generic.IList<CALTAVIA.PlayerId> arg1 = (System.Collections.Generic.IList<CALTAVIA.PlayerId>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.IList<CALTAVIA.PlayerId>));
		// The float bonus is pushed as a Lua number.
		float o = obj.GetClosenessBonus(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Overload dispatcher behind the plain Lua name: it counts the arguments and tests their
	/// types, then calls whichever FriendMan.GetClosenessBonus overload matches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClosenessBonus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The int,int test runs first, so fm:GetClosenessBonus(5, 10) takes this branch; count 3
		// means receiver plus two arguments.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FriendMan), typeof(int), typeof(int)))
		{
			CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
			// After CheckTypes has confirmed the kinds, raw lua_tonumber is used instead of
			// GetNumber, and the (int) cast still truncates, so 5.7 is passed as 5.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			float o = obj.GetClosenessBonus(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.FriendMan), typeof(int), typeof(System.Collections.Generic.IList<CALTAVIA.PlayerId>)))
		{
			CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// Here the list is fetched with GetLuaObject and a direct cast, while the explicitly
			// named variant above uses GetNetObject with a type argument.
			System.Collections.Generic.IList<CALTAVIA.PlayerId> arg1 = (System.Collections.Generic.IList<CALTAVIA.PlayerId>)LuaScriptMgr.GetLuaObject(L, 3);
			float o = obj.GetClosenessBonus(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count or type combination, such as two arguments or a string in slot 2,
			// raises a Lua error naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.FriendMan.GetClosenessBonus");
			return 0;
		}
	}

	/// <summary>
	/// Explicitly named int,int form; it skips CheckTypes and relies on GetNumber for each slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClosenessBonus__Int32_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		float o = obj.GetClosenessBonus(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToBlackList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// Void FriendMan calls like this return 0, so Lua gets no result and must use events such
		// as OnBlackListChangedEvent to learn of the change.
		obj.AddToBlackList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveFromBlackList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// Also returns nothing to Lua; any outcome reaches scripts only through FriendMan's events
		// or by re-reading the lists.
		obj.RemoveFromBlackList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendGiftToFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The single-friend gift call takes a PlayerId from slot 2; SendGiftToAllFriends below
		// takes only the receiver.
		obj.SendGiftToFriend(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendGiftToAllFriends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		obj.SendGiftToAllFriends();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AgreeApplicant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// Agreeing to one applicant needs its PlayerId; the all-applicants form needs only the
		// receiver.
		obj.AgreeApplicant(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AgreeAllApplicants(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		obj.AgreeAllApplicants();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GainGiftFromFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// Collects from one friend by id; GainAllGiftFromFriend below takes no id and pushes
		// nothing back.
		obj.GainGiftFromFriend(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GainAllGiftFromFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		obj.GainAllGiftFromFriend();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryRequestFriendRecommendData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Returns no value to Lua; changes to the recommend list are reported through
		// OnCurShowRecommendChangedEvent.
		obj.TryRequestFriendRecommendData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendAddFriendRequest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The add request returns nothing here; OnApplyFriendReturnEvent is the registered event
		// whose name matches this request.
		obj.SendAddFriendRequest(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoDeleteFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// The id is passed straight through; the wrapper does not itself check IsFriend first.
		obj.DoDeleteFriend(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExposeAllGifts(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Takes only the receiver and returns no value; UnseenGiftCount and ShowGetNewGiftPrompt
		// stay readable afterwards through their getters.
		obj.ExposeAllGifts();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshFriends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Returns nothing; scripts can watch OnFriendsChangedEvent and OnFriendDataFullGet, which
		// are exposed alongside it.
		obj.RefreshFriends();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Search(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// The search text is read as a Lua string from slot 2; results are announced through
		// OnReceiveSearchEvent, not returned here.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Search(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RejectApplicant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		CALTAVIA.PlayerId arg0 = LuaScriptMgr.GetPlayerId(L, 2);
		// Rejecting an applicant is void like AgreeApplicant; OnApplicantsChangedEvent is the
		// exposed event for applicant changes.
		obj.RejectApplicant(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FriendClosenessChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.FriendMan obj = (CALTAVIA.FriendMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.FriendMan");
		// Takes a full DataFriend object, read with GetNetObject, rather than a PlayerId.
		CALTAVIA.DataFriend arg0 = (CALTAVIA.DataFriend)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataFriend));
		obj.FriendClosenessChanged(arg0);
		return 0;
	}

	/// <summary>
	/// Initialized once when the wrapper class is first used and read by GetClassType, so repeated
	/// calls return the same Type object.
	/// </summary>
	static Type classType = typeof(CALTAVIA.FriendMan);
}
