/*
 * Exposes a TournamentMan instance to Lua scripts under the name FF.TournamentMan. Register builds
 * a table of method callbacks and a table of field accessors, then hands both to LuaScriptMgr
 * together with the wrapped type. Each method callback checks the Lua argument count, pulls the
 * TournamentMan from stack slot 1, converts the remaining slots to .NET values, calls the
 * same-named member and pushes any result back. The five event setters turn a Lua function into a
 * .NET delegate that calls back into Lua, so script code can subscribe to status, record, mission,
 * opponent and cleanout notifications.
 */
using System;
using LuaInterface;

public class FF_TournamentManWrap
{
	/// <summary>
	/// Must run against a Lua state before any script uses FF.TournamentMan; until then none of the
	/// callbacks below can be reached from Lua. The method and field tables are built anew on each
	/// call and passed straight to LuaScriptMgr.RegisterLib.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with its static callback here. Names are kept
		// exactly as the TournamentMan members spell them, including GetTourmmentUnlockDate and
		// GetCurrenSeasonType, so renaming an entry breaks every script that uses the old
		// spelling. "New" and "GetClassType" are the two entries that do not forward to an
		// instance member.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("IsSystemUnlocked", IsSystemUnlocked),
			new LuaMethod("IsUnlocked", IsUnlocked),
			new LuaMethod("GetTourmmentUnlockDate", GetTourmmentUnlockDate),
			new LuaMethod("GetTournamentLockDesc", GetTournamentLockDesc),
			new LuaMethod("ShowHint", ShowHint),
			new LuaMethod("GetOpenAreaDay", GetOpenAreaDay),
			new LuaMethod("OpenAreaDayWhenSeasonEnd", OpenAreaDayWhenSeasonEnd),
			new LuaMethod("GetSeasonIdByOpenAreaDay", GetSeasonIdByOpenAreaDay),
			new LuaMethod("GetDailyOpenTime", GetDailyOpenTime),
			new LuaMethod("GetCurrentSeason", GetCurrentSeason),
			new LuaMethod("GetCurrentSeasonId", GetCurrentSeasonId),
			new LuaMethod("GetCurrenSeasonType", GetCurrenSeasonType),
			new LuaMethod("GetConfTournamentRank", GetConfTournamentRank),
			new LuaMethod("GetConfTournamentMission", GetConfTournamentMission),
			new LuaMethod("TournamentTest", TournamentTest),
			new LuaMethod("CurrentSeasonIsOpen", CurrentSeasonIsOpen),
			new LuaMethod("GetNextSeason", GetNextSeason),
			new LuaMethod("CanFight", CanFight),
			new LuaMethod("EnterTournamentUI", EnterTournamentUI),
			new LuaMethod("GetRankList", GetRankList),
			new LuaMethod("GetCurrentRank", GetCurrentRank),
			new LuaMethod("GetLastSeasonRank", GetLastSeasonRank),
			new LuaMethod("GetRanking", GetRanking),
			new LuaMethod("SetRanking", SetRanking),
			new LuaMethod("GetConfRankingRewards", GetConfRankingRewards),
			new LuaMethod("GetRankingRewards", GetRankingRewards),
			new LuaMethod("GetCurrentStar", GetCurrentStar),
			new LuaMethod("GetCurrentCredit", GetCurrentCredit),
			new LuaMethod("IsWinStreak", IsWinStreak),
			new LuaMethod("GetChallengeCount", GetChallengeCount),
			new LuaMethod("ChallengeCountChanged", ChallengeCountChanged),
			new LuaMethod("GetWaitTime", GetWaitTime),
			new LuaMethod("UpdateData", UpdateData),
			new LuaMethod("UpdateStats", UpdateStats),
			new LuaMethod("TryCommitSync", TryCommitSync),
			new LuaMethod("GetPlayerFullName", GetPlayerFullName),
			new LuaMethod("HasOpenAreaStandardTime", HasOpenAreaStandardTime),
			new LuaMethod("GetRankingAwardByArea", GetRankingAwardByArea),
			new LuaMethod("GetTopRankingAward", GetTopRankingAward),
			new LuaMethod("HasRankAward", HasRankAward),
			new LuaMethod("GetOpenRankAwardIndex", GetOpenRankAwardIndex),
			new LuaMethod("GetRankAwardStatus", GetRankAwardStatus),
			new LuaMethod("CompareRank", CompareRank),
			new LuaMethod("CommitRankAward", CommitRankAward),
			new LuaMethod("GetMissionList", GetMissionList),
			new LuaMethod("HasMissionAward", HasMissionAward),
			new LuaMethod("CommitMissionAward", CommitMissionAward),
			new LuaMethod("GetMissionStatus", GetMissionStatus),
			new LuaMethod("GetMissionProgress", GetMissionProgress),
			new LuaMethod("CommitOpponentFind", CommitOpponentFind),
			new LuaMethod("CommitEnterFight", CommitEnterFight),
			new LuaMethod("CommitWipe", CommitWipe),
			new LuaMethod("CreateRecord", CreateRecord),
			new LuaMethod("GetBattleRecords", GetBattleRecords),
			new LuaMethod("CompressBattleRecords", CompressBattleRecords),
			new LuaMethod("StartGetMessages", StartGetMessages),
			new LuaMethod("StopGetMessages", StopGetMessages),
			new LuaMethod("New", _CreateFF_TournamentMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Field accessors as getter/setter pairs. Synced and FightEndTimeSpan pass null as the
		// setter, so Lua can read them but gets no assignment path through this table. The five
		// On* fields are delegates that scripts may both read and replace.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnStatusUpdate", get_OnStatusUpdate, set_OnStatusUpdate),
			new LuaField("OnAddRecord", get_OnAddRecord, set_OnAddRecord),
			new LuaField("OnMissionStatusChanged", get_OnMissionStatusChanged, set_OnMissionStatusChanged),
			new LuaField("OnOpponentFind", get_OnOpponentFind, set_OnOpponentFind),
			new LuaField("OnCleanoutFinished", get_OnCleanoutFinished, set_OnCleanoutFinished),
			new LuaField("Synced", get_Synced, null),
			new LuaField("FightEndTimeSpan", get_FightEndTimeSpan, null),
		};

		// Binds both tables under the library name "FF.TournamentMan" for the TournamentMan type,
		// and passes Bean<TournamentMan> as the last argument, the base type given for this
		// registration.
		LuaScriptMgr.RegisterLib(L, "FF.TournamentMan", typeof(CALTAVIA.TournamentMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.TournamentMan>));
	}

	/// <summary>
	/// Constructor reachable from Lua as FF.TournamentMan.New(). It accepts no arguments and
	/// returns one new instance as userdata.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_TournamentMan(IntPtr L)
	{
		// The stack depth equals the number of arguments Lua passed, because nothing has been
		// pushed yet in this callback.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is supported; New(5) or any other call with arguments falls
		// through to the error branch.
		if (count == 0)
		{
			CALTAVIA.TournamentMan obj = new CALTAVIA.TournamentMan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// not reached in ordinary flow; it keeps the C# method's signature satisfied.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.TournamentMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached Type object handed back by GetClassType, so the lookup is not repeated on each call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.TournamentMan);

	/// <summary>
	/// Pushes the TournamentMan Type itself, not an instance, and reports one result to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for the OnStatusUpdate delegate. Slot 1 holds the object the field was read from; the
	/// current delegate, possibly null, is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnStatusUpdate(IntPtr L)
	{
		// GetLuaObject returns whatever .NET object backs slot 1; the cast on the next line throws
		// InvalidCastException if that object is a different .NET type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		// A null target means the field was read on something that is not a live TournamentMan, so
		// NilTargetError is called with the field name to report it. The Push below still runs in
		// the code as written.
		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnStatusUpdate");

		// Returning 1 tells Lua that exactly one value, the one pushed here, is the result.
		LuaScriptMgr.Push(L, obj.OnStatusUpdate);
		return 1;
	}

	/// <summary>
	/// Same pattern as get_OnStatusUpdate, reading the OnAddRecord delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnAddRecord(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnAddRecord");

		LuaScriptMgr.Push(L, obj.OnAddRecord);
		return 1;
	}

	/// <summary>
	/// Same pattern as get_OnStatusUpdate, reading the OnMissionStatusChanged delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnMissionStatusChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnMissionStatusChanged");

		LuaScriptMgr.Push(L, obj.OnMissionStatusChanged);
		return 1;
	}

	/// <summary>
	/// Same pattern as get_OnStatusUpdate, reading the OnOpponentFind delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnOpponentFind(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnOpponentFind");

		LuaScriptMgr.Push(L, obj.OnOpponentFind);
		return 1;
	}

	/// <summary>
	/// Same pattern as get_OnStatusUpdate, reading the OnCleanoutFinished delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnCleanoutFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnCleanoutFinished");

		LuaScriptMgr.Push(L, obj.OnCleanoutFinished);
		return 1;
	}

	/// <summary>
	/// Read-only accessor for Synced; it has no setter, so registration passed null for that slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Synced(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "Synced");

		LuaScriptMgr.Push(L, obj.Synced);
		return 1;
	}

	/// <summary>
	/// Read-only accessor for FightEndTimeSpan; its value is pushed with the general Push overload
	/// for whatever type the property has.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightEndTimeSpan(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "FightEndTimeSpan");

		LuaScriptMgr.Push(L, obj.FightEndTimeSpan);
		return 1;
	}

	/// <summary>
	/// Setter for OnStatusUpdate. Slot 1 is the target object and slot 3 is the assigned value; the
	/// callback reads nothing from slot 2 and pushes no results, hence the return of 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnStatusUpdate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnStatusUpdate");

		// The value's Lua type decides the conversion path: a Lua function gets wrapped in a new
		// closure, anything else is treated as an existing .NET object.
		LuaTypes t = LuaDLL.lua_type(L, 3);
		if (t != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values, such as a delegate previously read from this field or another
			// .NET FFAction, are fetched as a .NET object of type FFAction and stored as they are.
			obj.OnStatusUpdate = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// Keeps a reference to the Lua function so the closure below can invoke it after this
			// setter has returned.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Assigning replaces any earlier handler rather than adding to it, because this is
			// plain assignment and not +=. Setting the field twice from Lua therefore leaves only
			// the second function subscribed.
			obj.OnStatusUpdate = () =>
            {
                // FFAction here takes no parameters, so the Lua function is called with no
                // arguments; its return values are not used.
                func.Call();
            };
		}
		return 0;
	}

	/// <summary>
	/// Same pattern as set_OnStatusUpdate, storing a parameterless FFAction into OnAddRecord.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnAddRecord(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnAddRecord");

		LuaTypes t = LuaDLL.lua_type(L, 3);
		if (t != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnAddRecord = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnAddRecord = () =>
            {
                func.Call();
            };
		}
		return 0;
	}

	/// <summary>
	/// Same pattern as set_OnStatusUpdate, storing a parameterless FFAction into
	/// OnMissionStatusChanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnMissionStatusChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnMissionStatusChanged");

		LuaTypes t = LuaDLL.lua_type(L, 3);
		if (t != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnMissionStatusChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnMissionStatusChanged = () =>
            {
                func.Call();
            };
		}
		return 0;
	}

	/// <summary>
	/// Setter for OnOpponentFind, whose delegate takes a bool and a FightRoleInfo. A Lua function
	/// assigned here receives those two values as its two arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnOpponentFind(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnOpponentFind");

		LuaTypes t = LuaDLL.lua_type(L, 3);
		if (t != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnOpponentFind = (CALTAVIA.FFAction<bool, CALTAVIA.FightRoleInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<bool, CALTAVIA.FightRoleInfo>));
		}
		else
		{
			// The wrapped Lua function is kept alive by the closure, so it stays callable for as
			// long as OnOpponentFind holds this delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure pushes onto L, the Lua state captured when this setter ran, rather than
			// onto a state supplied by the caller, so invocations use the stack of that captured
			// state.
			obj.OnOpponentFind = (param0, param1) =>
            {
                // BeginPCall records the current stack top before the function and its arguments
                // are pushed; EndPCall later uses oldTop to restore the stack to that height.
                var oldTop = func.BeginPCall();
				// The bool goes through Push as a Lua boolean, while the FightRoleInfo goes
				// through PushObject as userdata, matching the order (param0, param1) the Lua
				// function receives.
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.PushObject(L, param1);
                // The 2 is the argument count and must match the two pushes above; with a
                // different count Lua would read the wrong slots as arguments. PCall runs the
                // function in protected mode.
                func.PCall(oldTop, 2);
				// Restores the stack to oldTop, discarding the function's results, so repeated
				// invocations of this handler do not leave values behind on the stack.
				func.EndPCall(oldTop);
            };
		}
		return 0;
	}

	/// <summary>
	/// Setter for OnCleanoutFinished, whose delegate receives a List of ConfBonus. A Lua function
	/// assigned here gets that list as its single argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnCleanoutFinished(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)o;

		if (obj == null)
			LuaScriptMgr.NilTargetError(L, "OnCleanoutFinished");

		LuaTypes t = LuaDLL.lua_type(L, 3);
		if (t != LuaTypes.LUA_TFUNCTION)
		{
			obj.OnCleanoutFinished = (CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.ConfBonus>>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.ConfBonus>>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The same begin/push/call/end sequence as OnOpponentFind, with one argument instead
			// of two.
			obj.OnCleanoutFinished = (param0) =>
            {
                var oldTop = func.BeginPCall();
				// PushList hands the List<ConfBonus> to Lua, and PCall is told to expect exactly
				// one argument to match.
				LuaScriptMgr.PushList(L, param0);
                func.PCall(oldTop, 1);
				func.EndPCall(oldTop);
            };
		}
		return 0;
	}

	/// <summary>
	/// Forwards to TournamentMan.OnInit. Lua must call it with the colon form, man:OnInit(), so
	/// that the instance lands in slot 1 and the argument count is exactly 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// CheckArgsCount requires the stack to hold exactly the given number of values, self
		// included. Every method callback below uses the same check, with the count equal to one
		// plus the number of parameters.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the instance; the string "FF.TournamentMan" is the
		// type name passed along for use when slot 1 is not a suitable object.
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.OnInit();
		return 0;
	}

	/// <summary>
	/// Boolean queries such as this one push a Lua boolean as their single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSystemUnlocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.IsSystemUnlocked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUnlocked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.IsUnlocked();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns a long. Once pushed to Lua it becomes a Lua number, so very large values may lose
	/// precision on the Lua side depending on how numbers are represented there.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTourmmentUnlockDate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		long o = obj.GetTourmmentUnlockDate();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTournamentLockDesc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		string o = obj.GetTournamentLockDesc();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.ShowHint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOpenAreaDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetOpenAreaDay();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenAreaDayWhenSeasonEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.OpenAreaDayWhenSeasonEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes one integer argument after self, so the stack must hold exactly 2 values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSeasonIdByOpenAreaDay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		// Lua numbers arrive as doubles, and the cast to int truncates toward zero: an argument of
		// 3.7 becomes 3 and -2.5 becomes -2. Every integer argument in this file is converted this
		// way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetSeasonIdByOpenAreaDay(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDailyOpenTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		string o = obj.GetDailyOpenTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns a ConfTournamentSeason object, pushed as userdata with PushObject; a null result
	/// from GetCurrentSeason is passed through to Lua as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentSeason(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentSeason o = obj.GetCurrentSeason();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentSeasonId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetCurrentSeasonId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// SeasonType is an enum and goes through the general Push overload rather than PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrenSeasonType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.SeasonType o = obj.GetCurrenSeasonType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Looks up a ConfTournamentRank by one integer argument and returns it as userdata.
	/// GetConfTournamentMission below follows the same shape for missions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfTournamentRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfTournamentRank o = obj.GetConfTournamentRank(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfTournamentMission(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfTournamentMission o = obj.GetConfTournamentMission(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards to TournamentTest with no arguments and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TournamentTest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.TournamentTest();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurrentSeasonIsOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.CurrentSeasonIsOpen();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextSeason(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentSeason o = obj.GetNextSeason();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanFight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.CanFight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterTournamentUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.EnterTournamentUI();
		return 0;
	}

	/// <summary>
	/// Returns a List of ConfTournamentRank. PushList is used for every List return in this file,
	/// PushArray for every array return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRankList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		System.Collections.Generic.List<CALTAVIA.ConfTournamentRank> o = obj.GetRankList();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentRank o = obj.GetCurrentRank();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLastSeasonRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentRank o = obj.GetLastSeasonRank();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRanking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetRanking();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes one truncated integer to SetRanking; returns no values, since the member itself
	/// returns void.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRanking(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetRanking(arg0);
		return 0;
	}

	/// <summary>
	/// GetConfRankingRewards, GetRankingRewards, GetRankingAwardByArea and GetTopRankingAward all
	/// return arrays and hand them over with PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfRankingRewards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentAreaRankingAward[] o = obj.GetConfRankingRewards();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRankingRewards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfBonus[] o = obj.GetRankingRewards();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetCurrentStar();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentCredit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetCurrentCredit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsWinStreak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.IsWinStreak();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChallengeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetChallengeCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChallengeCountChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChallengeCountChanged(arg0);
		return 0;
	}

	/// <summary>
	/// The float result is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWaitTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		float o = obj.GetWaitTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// UpdateData takes three integers, so from Lua it is called as man:UpdateData(a, b, c), which
	/// leaves self plus three values for a stack count of 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateData(IntPtr L)
	{
		// If fewer or more than three arguments are given, the count check rejects the call before
		// any argument is converted.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.UpdateData(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Takes one boolean argument read from slot 2 through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateStats(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.UpdateStats(arg0);
		return 0;
	}

	/// <summary>
	/// Returns the NetworkTask produced by TryCommitSync as userdata, so Lua receives the task
	/// object directly rather than a plain value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryCommitSync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.NetworkTask o = obj.TryCommitSync();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a string and an integer after self, giving a stack count of 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerFullName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		// GetLuaString reads slot 2 as a string; slot 3 is then read as a number and truncated to
		// int.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = obj.GetPlayerFullName(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasOpenAreaStandardTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.HasOpenAreaStandardTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRankingAwardByArea(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentRankingAward[] o = obj.GetRankingAwardByArea();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTopRankingAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.ConfBonus[] o = obj.GetTopRankingAward(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasRankAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.HasRankAward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOpenRankAwardIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int o = obj.GetOpenRankAwardIndex();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Looks up an AwardStatus by integer index; the enum result goes through Push like SeasonType
	/// does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRankAwardStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.AwardStatus o = obj.GetRankAwardStatus(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Compares two integer arguments through CompareRank and pushes the integer result; the
	/// meaning of that integer is defined by CompareRank.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.CompareRank(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes an integer and a callback. The callback may be a Lua function or a .NET
	/// System.Action&lt;int&gt;, and is handed to CommitRankAward together with the integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitRankAward(IntPtr L)
	{
		// Three stack values: self, the integer in slot 2 and the callback in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Starts as null and is always assigned by one of the two branches below before the call.
		System.Action<int> arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		// Unlike the field setters, the callback here is read from slot 3 because it is the second
		// method argument, not an assigned field value.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 // A non-function value is fetched as a .NET System.Action<int>.
			 arg1 = (System.Action<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int>));
		}
		else
		{
			// This path uses GetLuaFunction where the field setters use ToLuaFunction; both
			// produce the LuaFunction that the closure below invokes.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// When CommitRankAward invokes the Action, its single int is pushed and the Lua
			// function is called with that one argument; the stack is then restored to oldTop,
			// discarding any results.
			arg1 = (param0) =>
			{
			    var oldTop = func.BeginPCall();
			    LuaScriptMgr.Push(L, param0);
			    func.PCall(oldTop, 1);
			    func.EndPCall(oldTop);
			};
		}

		// The callback is passed into CommitRankAward; when or whether it runs is up to that
		// method.
		obj.CommitRankAward(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMissionList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		System.Collections.Generic.List<CALTAVIA.ConfTournamentMission> o = obj.GetMissionList();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasMissionAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		bool o = obj.HasMissionAward();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitMissionAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CommitMissionAward(arg0);
		return 0;
	}

	/// <summary>
	/// The mission argument must be a .NET ConfTournamentMission object, such as one returned by
	/// GetMissionList or GetConfTournamentMission, because slot 2 is read with GetNetObject rather
	/// than as a number. GetMissionProgress follows the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMissionStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		// Slot 2 is fetched as a .NET object and cast to ConfTournamentMission, so a value of
		// another .NET type fails this cast.
		CALTAVIA.ConfTournamentMission arg0 = (CALTAVIA.ConfTournamentMission)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTournamentMission));
		CALTAVIA.AwardStatus o = obj.GetMissionStatus(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMissionProgress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		CALTAVIA.ConfTournamentMission arg0 = (CALTAVIA.ConfTournamentMission)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfTournamentMission));
		int o = obj.GetMissionProgress(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitOpponentFind(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.CommitOpponentFind();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitEnterFight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.CommitEnterFight();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommitWipe(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.CommitWipe();
		return 0;
	}

	/// <summary>
	/// CreateRecord takes three integers and a boolean, so from Lua it is man:CreateRecord(a, b, c,
	/// flag), a stack count of 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateRecord(IntPtr L)
	{
		// The argument order on the stack maps directly to the parameters: slots 2 to 4 become
		// arg0 to arg2 and slot 5 becomes arg3.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The boolean comes last, from slot 5; a number passed there is read through GetBoolean,
		// not through the integer path used above.
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.CreateRecord(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Returns the battle records as a List of strings through PushList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBattleRecords(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		System.Collections.Generic.List<string> o = obj.GetBattleRecords();
		LuaScriptMgr.PushList(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompressBattleRecords(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.CompressBattleRecords();
		return 0;
	}

	/// <summary>
	/// Forwards to StartGetMessages with no arguments; the start and stop pair are exposed as
	/// separate calls, so pairing them is left to the Lua caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartGetMessages(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.StartGetMessages();
		return 0;
	}

	/// <summary>
	/// Counterpart of StartGetMessages, also taking only self and returning nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopGetMessages(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.TournamentMan obj = (CALTAVIA.TournamentMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.TournamentMan");
		obj.StopGetMessages();
		return 0;
	}
}
