/*
 * Exposes CALTAVIA.DungeonMan to Lua scripts under the name FF.DungeonMan. Register gives the Lua
 * runtime a table of method callbacks and a table of field getter/setter pairs. Each callback
 * reads its arguments off the Lua stack, converts them to C# types, forwards them to the matching
 * DungeonMan member, pushes any results back and returns how many values it pushed. Instance
 * callbacks expect the DungeonMan object at stack index 1 and their arguments from index 2 on;
 * static members read from index 1. Overloaded members get two kinds of entry: a dispatcher that
 * chooses a target by argument count or runtime type, and suffixed entries that bind one overload
 * directly. Delegate-typed fields and callback parameters accept either a Lua function, which is
 * wrapped in a C# closure, or an existing delegate object.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and one cached Type, so no call keeps state between invocations;
/// every callback works entirely from the Lua stack it receives.
/// </summary>
public class FF_DungeonManWrap
{
	/// <summary>
	/// Must run for a Lua state before any script touches FF.DungeonMan. Lua code calls members by
	/// the name strings in the two tables below, so renaming a string breaks scripts even when the
	/// C# target stays the same.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Overloaded members appear several times. The plain name dispatches at run time, while a
		// suffixed name such as CanShow__Int32 always calls one overload and rejects any other
		// argument count. New maps to the parameterless-constructor callback, and GetClassType
		// returns the wrapped type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CanShow", CanShow),
			new LuaMethod("IsFinished", IsFinished),
			new LuaMethod("IsFinishedAll", IsFinishedAll),
			new LuaMethod("GetFinishedCount", GetFinishedCount),
			new LuaMethod("GetMaxResetCount", GetMaxResetCount),
			new LuaMethod("GetTodayResetCount", GetTodayResetCount),
			new LuaMethod("GetLeftResetCount", GetLeftResetCount),
			new LuaMethod("CheckDungeonCleanoutCondition", CheckDungeonCleanoutCondition),
			new LuaMethod("CheckCleanoutContitionsSatisfied", CheckCleanoutContitionsSatisfied),
			new LuaMethod("GetStar", GetStar),
			new LuaMethod("GetStarCount", GetStarCount),
			new LuaMethod("CalcStarCount", CalcStarCount),
			new LuaMethod("SetStatus", SetStatus),
			new LuaMethod("RefreshHeroTrialStatue", RefreshHeroTrialStatue),
			new LuaMethod("RefreshStatus", RefreshStatus),
			new LuaMethod("Contains", Contains),
			new LuaMethod("GetTotayChallengeCount", GetTotayChallengeCount),
			new LuaMethod("GetAccumulativeFinishCountWithChapterType", GetAccumulativeFinishCountWithChapterType),
			new LuaMethod("CalAccumulativeFinishCountWithChapterType", CalAccumulativeFinishCountWithChapterType),
			new LuaMethod("GetDungeonChapterFinishCount", GetDungeonChapterFinishCount),
			new LuaMethod("GetAccumulativeDailyDungeonsFinishCount", GetAccumulativeDailyDungeonsFinishCount),
			new LuaMethod("GetAccumulativeStarWithChapterType", GetAccumulativeStarWithChapterType),
			new LuaMethod("GetDungeonChapterStar", GetDungeonChapterStar),
			new LuaMethod("GetAccumulativeDailyDungeonsStar", GetAccumulativeDailyDungeonsStar),
			new LuaMethod("GetDungeonChapterAwardHasObtained", GetDungeonChapterAwardHasObtained),
			new LuaMethod("GetChapterAwardStatus", GetChapterAwardStatus),
			new LuaMethod("GetDungeonChapterIds", GetDungeonChapterIds),
			new LuaMethod("GetDungeonIndex", GetDungeonIndex),
			new LuaMethod("CheckChapterAnimPlayed", CheckChapterAnimPlayed),
			new LuaMethod("OnChapterAnimPlayed", OnChapterAnimPlayed),
			new LuaMethod("CanOpenChapter", CanOpenChapter),
			new LuaMethod("GetDungeonChapterType", GetDungeonChapterType),
			new LuaMethod("IsNormalDungeon", IsNormalDungeon),
			new LuaMethod("IsHardDungeon", IsHardDungeon),
			new LuaMethod("IsNightmareDungeon", IsNightmareDungeon),
			new LuaMethod("GetChapterTypeIsOpen", GetChapterTypeIsOpen),
			new LuaMethod("GetLastOpenedChapterId", GetLastOpenedChapterId),
			new LuaMethod("GetLastOpenedDungeonId", GetLastOpenedDungeonId),
			new LuaMethod("SaveLastOpenedChapterId", SaveLastOpenedChapterId),
			new LuaMethod("SaveLastOpenedDungeonId", SaveLastOpenedDungeonId),
			new LuaMethod("GetNewestDungeonChapterId", GetNewestDungeonChapterId),
			new LuaMethod("GetNewestDungeonId", GetNewestDungeonId),
			new LuaMethod("GetNewestFinishedDungeon", GetNewestFinishedDungeon),
			new LuaMethod("GetNewestCanFightDungeon", GetNewestCanFightDungeon),
			new LuaMethod("GetPreChapterId", GetPreChapterId),
			new LuaMethod("GetNextChapterId", GetNextChapterId),
			new LuaMethod("HasPreAvailableDungeon", HasPreAvailableDungeon),
			new LuaMethod("HasNextAvailableDungeon", HasNextAvailableDungeon),
			new LuaMethod("GetPreDungeonId", GetPreDungeonId),
			new LuaMethod("GetNextDungeonId", GetNextDungeonId),
			new LuaMethod("GetOpenedDungeonId", GetOpenedDungeonId),
			new LuaMethod("GetDungeonChapterId", GetDungeonChapterId),
			new LuaMethod("GetDungeonChapterConf", GetDungeonChapterConf),
			new LuaMethod("GetChapterDisplayIndex", GetChapterDisplayIndex),
			new LuaMethod("GetDungeonName", GetDungeonName),
			new LuaMethod("GetDungeonPlayTypeName", GetDungeonPlayTypeName),
			new LuaMethod("ClearDungeonStatus", ClearDungeonStatus),
			new LuaMethod("DoCommonDungeonEnter", DoCommonDungeonEnter),
			new LuaMethod("DoDungeonRewardGet", DoDungeonRewardGet),
			new LuaMethod("DoCommonDungeonOver", DoCommonDungeonOver),
			new LuaMethod("NotifyDungeonEnter", NotifyDungeonEnter),
			new LuaMethod("CommitGetChapterAward", CommitGetChapterAward),
			new LuaMethod("CommitGetTeamDungeonFirstPassAward", CommitGetTeamDungeonFirstPassAward),
			new LuaMethod("CommitResetDungeon", CommitResetDungeon),
			new LuaMethod("CommitRecentDungeonAllStarRoleListGet", CommitRecentDungeonAllStarRoleListGet),
			new LuaMethod("CommitTutorialDungeonEnterUncancelable", CommitTutorialDungeonEnterUncancelable),
			new LuaMethod("CommitDungeonEnter", CommitDungeonEnter),
			new LuaMethod("CommitDungeonOver", CommitDungeonOver),
			new LuaMethod("CommitDungeonWipe", CommitDungeonWipe),
			new LuaMethod("GetDungeonProxy", GetDungeonProxy),
			new LuaMethod("CommitFactionWarDungeonOver", CommitFactionWarDungeonOver),
			new LuaMethod("LeaveFactionWar", LeaveFactionWar),
			new LuaMethod("OnDungeonOverTaskReject", OnDungeonOverTaskReject),
			new LuaMethod("RecvCoopBossDungeonEnter", RecvCoopBossDungeonEnter),
			new LuaMethod("RecvCoopBossDungeonOver", RecvCoopBossDungeonOver),
			new LuaMethod("LeaveCoopBossDungeon", LeaveCoopBossDungeon),
			new LuaMethod("QuitCoopBossDungeon", QuitCoopBossDungeon),
			new LuaMethod("RecvCoopDungeonEnter", RecvCoopDungeonEnter),
			new LuaMethod("RecvCoopDungeonOver", RecvCoopDungeonOver),
			new LuaMethod("RecvFakePeakArenaDungeonEnter", RecvFakePeakArenaDungeonEnter),
			new LuaMethod("RecvFakeArenaDungeonEnter", RecvFakeArenaDungeonEnter),
			new LuaMethod("RecvFakeArenaDungeonOver", RecvFakeArenaDungeonOver),
			new LuaMethod("ToOverStatus", ToOverStatus),
			new LuaMethod("ToTowerSpecialOverStatus", ToTowerSpecialOverStatus),
			new LuaMethod("CommitTopAreanDungeonWipe", CommitTopAreanDungeonWipe),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("NumOfNewIndicator", NumOfNewIndicator),
			new LuaMethod("HasTroopRecommendRewardCanGot", HasTroopRecommendRewardCanGot),
			new LuaMethod("GetConfDungeon", GetConfDungeon),
			new LuaMethod("ClassifyDungeonReward", ClassifyDungeonReward),
			new LuaMethod("GetMaxTimesForDungeonCost", GetMaxTimesForDungeonCost),
			new LuaMethod("JudgeFightPowerPVEWithoutPrompt", JudgeFightPowerPVEWithoutPrompt),
			new LuaMethod("GetDungeonBaseMoney", GetDungeonBaseMoney),
			new LuaMethod("GetDungeonBaseExp", GetDungeonBaseExp),
			new LuaMethod("GetCurDungeonPlayType", GetCurDungeonPlayType),
			new LuaMethod("CanShow__Int32", CanShow__Int32),
			new LuaMethod("CanShow__Int32_String", CanShow__Int32_String),
			new LuaMethod("IsFinishedAll__Int32Array_Int32", IsFinishedAll__Int32Array_Int32),
			new LuaMethod("IsFinishedAll__Int32Array", IsFinishedAll__Int32Array),
			new LuaMethod("CheckDungeonCleanoutCondition__ConfDungeon_String", CheckDungeonCleanoutCondition__ConfDungeon_String),
			new LuaMethod("CheckDungeonCleanoutCondition__Int32_String", CheckDungeonCleanoutCondition__Int32_String),
			new LuaMethod("GetDungeonChapterIds__DungeonChaptersType", GetDungeonChapterIds__DungeonChaptersType),
			new LuaMethod("CanOpenChapter__Int32", CanOpenChapter__Int32),
			new LuaMethod("CanOpenChapter__ConfDungeonChapter", CanOpenChapter__ConfDungeonChapter),
			new LuaMethod("GetLastOpenedChapterId__DungeonChaptersType", GetLastOpenedChapterId__DungeonChaptersType),
			new LuaMethod("JudgeFightPowerPVEWithoutPrompt__ConfDungeon", JudgeFightPowerPVEWithoutPrompt__ConfDungeon),
			new LuaMethod("JudgeFightPowerPVEWithoutPrompt__Int64", JudgeFightPowerPVEWithoutPrompt__Int64),
			new LuaMethod("New", _CreateFF_DungeonMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible name with a getter and a setter. Data,
		// HasTowerChestAwardInLastFight and GetCurrentTowerChestAward pass null as the setter, so
		// scripts can read those three but cannot assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("DEBUG_Finish_Dungeon_At_Once", get_DEBUG_Finish_Dungeon_At_Once, set_DEBUG_Finish_Dungeon_At_Once),
			new LuaField("OnDungeonEnter", get_OnDungeonEnter, set_OnDungeonEnter),
			new LuaField("DEBUG_OnDungeonEnter", get_DEBUG_OnDungeonEnter, set_DEBUG_OnDungeonEnter),
			new LuaField("OnDungeonExit", get_OnDungeonExit, set_OnDungeonExit),
			new LuaField("OnDungeonChapterAwardStatusChanged", get_OnDungeonChapterAwardStatusChanged, set_OnDungeonChapterAwardStatusChanged),
			new LuaField("OnDungeonStatusChanged", get_OnDungeonStatusChanged, set_OnDungeonStatusChanged),
			new LuaField("OnTeamDungeonFirstAwardChanged", get_OnTeamDungeonFirstAwardChanged, set_OnTeamDungeonFirstAwardChanged),
			new LuaField("OnCrystalExploreDungeonEnter", get_OnCrystalExploreDungeonEnter, set_OnCrystalExploreDungeonEnter),
			new LuaField("OnRecentDungeonAllStarRoleListGet", get_OnRecentDungeonAllStarRoleListGet, set_OnRecentDungeonAllStarRoleListGet),
			new LuaField("needDisableFightWinUINextButton", get_needDisableFightWinUINextButton, set_needDisableFightWinUINextButton),
			new LuaField("dungeonIdJustPassed", get_dungeonIdJustPassed, set_dungeonIdJustPassed),
			new LuaField("Data", get_Data, null),
			new LuaField("HasTowerChestAwardInLastFight", get_HasTowerChestAwardInLastFight, null),
			new LuaField("GetCurrentTowerChestAward", get_GetCurrentTowerChestAward, null),
		};

		// Publishes both tables under the dotted name FF.DungeonMan and ties them to
		// CALTAVIA.DungeonMan. The trailing CALTAVIA.Bean<CALTAVIA.DungeonMan> type is passed as
		// the base type of the library.
		LuaScriptMgr.RegisterLib(L, "FF.DungeonMan", typeof(CALTAVIA.DungeonMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.DungeonMan>));
	}

	/// <summary>
	/// Cached once so that GetClassType can push the same Type object on every call without looking
	/// it up again.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DungeonMan);

	/// <summary>
	/// The attribute marks the method as a native LuaCSFunction callback, which is how the Lua
	/// runtime reaches it; every entry point below carries the same attribute for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_DungeonMan(IntPtr L)
	{
		// New is called as FF.DungeonMan.New() with a dot and no self argument, so the stack count
		// equals the number of constructor arguments.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed, so a call such as New(1) falls through to
		// the error branch.
		if (count == 0)
		{
			CALTAVIA.DungeonMan obj = new CALTAVIA.DungeonMan();
			// PushObject gives Lua a reference to the new instance, and the 1 returned tells Lua
			// that one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error carrying this message; the 0 returned afterwards means no results
			// were pushed if control comes back here.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself rather than an instance, so scripts can pass it wherever a
		// System.Type is expected.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DEBUG_Finish_Dungeon_At_Once(IntPtr L)
    {
        // Lua calls a getter with the object at index 1 and the field name at index 2, and only
        // index 1 is read. The C# cast yields null for a null object and throws
        // InvalidCastException if index 1 holds an object of another type.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        // Names the field in the report when Lua reads through a nil target, so the failure is
        // easier to trace than a bare null dereference.
        if (obj == null) LuaScriptMgr.NilTargetError(L, "DEBUG_Finish_Dungeon_At_Once");
        // Push converts the C# bool to a Lua boolean; the 1 returned is the single value the field
        // read produces.
        LuaScriptMgr.Push(L, obj.DEBUG_Finish_Dungeon_At_Once);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnDungeonEnter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonEnter");
        // Pushes whichever delegate is stored at the moment. After a script assigns a Lua
        // function, this is the closure built by set_OnDungeonEnter.
        LuaScriptMgr.Push(L, obj.OnDungeonEnter);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DEBUG_OnDungeonEnter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "DEBUG_OnDungeonEnter");
        // Same delegate shape as OnDungeonEnter, an FFAction taking an Int32 and a DataDungeon as
        // the setter shows, but held in a separate field.
        LuaScriptMgr.Push(L, obj.DEBUG_OnDungeonEnter);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnDungeonExit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonExit");
        // Holds an FFAction<Boolean, Boolean>; reading it gives Lua the delegate object itself and
        // does not invoke it.
        LuaScriptMgr.Push(L, obj.OnDungeonExit);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnDungeonChapterAwardStatusChanged(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonChapterAwardStatusChanged");
        // Holds a parameterless FFAction, which is pushed as an object like the other delegate
        // fields.
        LuaScriptMgr.Push(L, obj.OnDungeonChapterAwardStatusChanged);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnDungeonStatusChanged(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonStatusChanged");
        // Holds an FFAction<Int32>; a Lua handler installed through the setter receives that one
        // number.
        LuaScriptMgr.Push(L, obj.OnDungeonStatusChanged);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnTeamDungeonFirstAwardChanged(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTeamDungeonFirstAwardChanged");
        // Parameterless FFAction, pushed unchanged.
        LuaScriptMgr.Push(L, obj.OnTeamDungeonFirstAwardChanged);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnCrystalExploreDungeonEnter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnCrystalExploreDungeonEnter");
        // Parameterless FFAction, pushed unchanged.
        LuaScriptMgr.Push(L, obj.OnCrystalExploreDungeonEnter);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnRecentDungeonAllStarRoleListGet(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRecentDungeonAllStarRoleListGet");
        // FFAction<Int32> field, read the same way as OnDungeonStatusChanged.
        LuaScriptMgr.Push(L, obj.OnRecentDungeonAllStarRoleListGet);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_needDisableFightWinUINextButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "needDisableFightWinUINextButton");
        // A plain bool that round-trips unchanged between Lua and C#.
        LuaScriptMgr.Push(L, obj.needDisableFightWinUINextButton);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dungeonIdJustPassed(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "dungeonIdJustPassed");
        // The Int32 becomes a Lua number. Writing it back goes through the double-to-int cast in
        // set_dungeonIdJustPassed, so fractions are lost on the way in but not on the way out.
        LuaScriptMgr.Push(L, obj.dungeonIdJustPassed);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Data(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "Data");
        // PushObject keeps the value as an object reference in Lua rather than converting it. With
        // no setter registered, this getter is the only way Lua can reach Data.
        LuaScriptMgr.PushObject(L, obj.Data);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HasTowerChestAwardInLastFight(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "HasTowerChestAwardInLastFight");
        // Read-only from Lua, because the fields table registers no setter for this name.
        LuaScriptMgr.Push(L, obj.HasTowerChestAwardInLastFight);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GetCurrentTowerChestAward(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "GetCurrentTowerChestAward");
        // PushList hands the value to Lua as a list. Although the name looks like a method, it is
        // registered and read as a field, so scripts index it and do not call it.
        LuaScriptMgr.PushList(L, obj.GetCurrentTowerChestAward);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DEBUG_Finish_Dungeon_At_Once(IntPtr L)
    {
        // Lua calls a setter with the object at index 1, the field name at index 2 and the new
        // value at index 3, which is why every setter reads its value from index 3.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "DEBUG_Finish_Dungeon_At_Once");
        // The new value is read from index 3 and stored directly, with no event raised.
        obj.DEBUG_Finish_Dungeon_At_Once = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnDungeonEnter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonEnter");
        // The Lua type of the new value decides how it is stored: a Lua function is wrapped in a
        // closure, and anything else is converted as an existing FFAction<Int32, DataDungeon>
        // object.
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // A non-function value must convert to exactly this FFAction type, because
             // GetNetObject is asked for that type.
             obj.OnDungeonEnter = (CALTAVIA.FFAction<System.Int32,CALTAVIA.DataDungeon>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int32,CALTAVIA.DataDungeon>));
        }
        else
        {
            // Takes a reference to the Lua function so the closure can call it later, after this
            // setter has returned.
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // Plain assignment replaces any earlier handler. Assigning from Lua a second time
            // drops the previous wrapper instead of adding to it, and the closure pushes onto the
            // same L that made the assignment.
            obj.OnDungeonEnter = (param0,param1) =>
            {
                // BeginPCall records the stack top, PCall(top, 2) calls the function with the two
                // values pushed after that point, and EndPCall resets the stack to the recorded
                // top.
                int top = func.BeginPCall();
                // param0 is an int and goes through Push, while param1 is a DataDungeon and goes
                // through PushObject, so the Lua handler receives (number, object) in that order.
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.PushObject(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DEBUG_OnDungeonEnter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "DEBUG_OnDungeonEnter");
        // Handled exactly like OnDungeonEnter but writes the DEBUG_ field. Assigning it therefore
        // leaves the regular OnDungeonEnter handler untouched.
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             obj.DEBUG_OnDungeonEnter = (CALTAVIA.FFAction<System.Int32,CALTAVIA.DataDungeon>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int32,CALTAVIA.DataDungeon>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // Builds its own closure over this Lua function; it shares nothing with the wrapper
            // stored in OnDungeonEnter.
            obj.DEBUG_OnDungeonEnter = (param0,param1) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.PushObject(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnDungeonExit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonExit");
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // A non-function value must already be an FFAction<Boolean, Boolean>.
             obj.OnDungeonExit = (CALTAVIA.FFAction<System.Boolean,System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Boolean,System.Boolean>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnDungeonExit = (param0,param1) =>
            {
                int top = func.BeginPCall();
                // Both Booleans go through Push, so the Lua handler gets two Lua booleans in the
                // same order as the C# call.
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                // The argument count 2 must match the number of values pushed above; changing one
                // without the other would misalign the handler's arguments.
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnDungeonChapterAwardStatusChanged(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonChapterAwardStatusChanged");
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // A non-function value must be a parameterless FFAction.
             obj.OnDungeonChapterAwardStatusChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnDungeonChapterAwardStatusChanged = () =>
            {
                // A parameterless delegate maps to func.Call() with no arguments, so no stack-top
                // bookkeeping is written here.
                func.Call();
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnDungeonStatusChanged(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnDungeonStatusChanged");
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // A non-function value must already be an FFAction<Int32>.
             obj.OnDungeonStatusChanged = (CALTAVIA.FFAction<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int32>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnDungeonStatusChanged = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                // One integer is pushed, so PCall receives 1 as the argument count.
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnTeamDungeonFirstAwardChanged(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnTeamDungeonFirstAwardChanged");
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // A non-function value must be a parameterless FFAction; a function is wrapped in a
             // closure that calls it with no arguments.
             obj.OnTeamDungeonFirstAwardChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnTeamDungeonFirstAwardChanged = () =>
            {
                func.Call();
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnCrystalExploreDungeonEnter(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnCrystalExploreDungeonEnter");
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // Same storage rule as OnTeamDungeonFirstAwardChanged: the delegate is either
             // converted from index 3 or wrapped around a Lua function.
             obj.OnCrystalExploreDungeonEnter = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnCrystalExploreDungeonEnter = () =>
            {
                func.Call();
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnRecentDungeonAllStarRoleListGet(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRecentDungeonAllStarRoleListGet");
        LuaTypes type = LuaDLL.lua_type(L, 3);
        
        if (type != LuaTypes.LUA_TFUNCTION)
        {
             // A non-function value must be an FFAction<Int32>; a function is wrapped so that it
             // receives the single integer.
             obj.OnRecentDungeonAllStarRoleListGet = (CALTAVIA.FFAction<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<System.Int32>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnRecentDungeonAllStarRoleListGet = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_needDisableFightWinUINextButton(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "needDisableFightWinUINextButton");
        // The bool is stored directly from index 3, with no notification.
        obj.needDisableFightWinUINextButton = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dungeonIdJustPassed(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)o;
        if (obj == null) LuaScriptMgr.NilTargetError(L, "dungeonIdJustPassed");
        // GetNumber yields a double, and the cast to Int32 truncates toward zero, so assigning
        // 12.9 from Lua stores 12.
        obj.dungeonIdJustPassed = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    /// <summary>
    /// Binds the one-int overload directly. CheckArgsCount demands exactly self plus one number, so
    /// obj:CanShow__Int32(5) works and any extra argument raises an error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanShow__Int32(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Index 1 must hold the DungeonMan instance, which is why scripts call instance members
        // with colon syntax so that self lands there.
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.CanShow(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanShow(IntPtr L)
    {
        // Dispatches on argument count alone: two stack values call CanShow(int), and three call
        // CanShow(int, out string).
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            System.Boolean o = obj.CanShow(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3)
        {
            // The third Lua argument is never read; it only selects the out overload.
            // obj:CanShow(id, nil) therefore returns two values, the bool and then the string.
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            System.String arg1;
            System.Boolean o = obj.CanShow(arg0, out arg1);
            LuaScriptMgr.Push(L, o);
            LuaScriptMgr.Push(L, arg1);
            // Returns 2 because the out string is pushed as a second Lua result after the bool.
            return 2;
        }
        else
        {
            // Reached for any other count, for example obj:CanShow() or a call with four values.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.CanShow");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanShow__Int32_String(IntPtr L)
    {
        // Requires exactly three stack values, the last being a placeholder for the out string,
        // matching the three-value branch of CanShow.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.String arg1;
        System.Boolean o = obj.CanShow(arg0, out arg1);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg1);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsFinished(IntPtr L)
    {
        // Self plus one number; the number is truncated to Int32 before the call.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.IsFinished(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsFinishedAll__Int32Array_Int32(IntPtr L)
    {
        // Three values are required. The third is only a placeholder for the out Int32, which
        // comes back as the second Lua result.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // GetArrayNumber converts the Lua table at index 2 into an Int32 array before the call.
        System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 2);
        System.Int32 arg1;
        System.Boolean o = obj.IsFinishedAll(arg0, out arg1);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg1);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsFinishedAll(IntPtr L)
    {
        // Two stack values call the single-argument overload and return one result; three call the
        // out overload and return two results.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 2);
            System.Boolean o = obj.IsFinishedAll(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 2);
            System.Int32 arg1;
            System.Boolean o = obj.IsFinishedAll(arg0, out arg1);
            LuaScriptMgr.Push(L, o);
            LuaScriptMgr.Push(L, arg1);
            return 2;
        }
        else
        {
            // Any count other than two or three ends here.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.IsFinishedAll");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsFinishedAll__Int32Array(IntPtr L)
    {
        // Binds the overload without the out parameter and insists on exactly two stack values.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 2);
        System.Boolean o = obj.IsFinishedAll(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFinishedCount(IntPtr L)
    {
        // One number after self; returns the Int32 result as a Lua number.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetFinishedCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMaxResetCount(IntPtr L)
    {
        // Only self is expected, so a call carrying any argument fails the count check.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 o = obj.GetMaxResetCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTodayResetCount(IntPtr L)
    {
        // Self plus one number, truncated to Int32 before the call.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetTodayResetCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetLeftResetCount(IntPtr L)
    {
        // Self plus one number; the Int32 result is pushed as a Lua number.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetLeftResetCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckDungeonCleanoutCondition__ConfDungeon_String(IntPtr L)
    {
        // Skips the runtime type test: index 2 is converted to ConfDungeon through GetNetObject
        // whatever its Lua type, and index 3 only reserves the slot for the out string.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfDungeon));
        System.String arg1;
        System.Boolean o = obj.CheckDungeonCleanoutCondition(arg0, out arg1);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg1);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckDungeonCleanoutCondition(IntPtr L)
    {
        // Both overloads use three stack values, so the type at index 2 decides which one runs.
        int count = LuaDLL.lua_gettop(L);

        // The Int32 test runs first, so a Lua number always selects the number overload. The null
        // in the type list leaves index 3, the out placeholder, unchecked.
        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DungeonMan), typeof(System.Int32), null))
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            // lua_tonumber is read directly here because CheckTypes has already accepted index 2
            // as a number.
            System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
            System.String arg1;
            System.Boolean o = obj.CheckDungeonCleanoutCondition(arg0, out arg1);
            LuaScriptMgr.Push(L, o);
            LuaScriptMgr.Push(L, arg1);
            return 2;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DungeonMan), typeof(CALTAVIA.ConfDungeon), null))
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            // Once CheckTypes has matched ConfDungeon, a plain GetLuaObject and a cast are enough.
            CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 2);
            System.String arg1;
            System.Boolean o = obj.CheckDungeonCleanoutCondition(arg0, out arg1);
            LuaScriptMgr.Push(L, o);
            LuaScriptMgr.Push(L, arg1);
            return 2;
        }
        else
        {
            // Reached when the count is not three or when index 2 matches neither a number nor a
            // ConfDungeon.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.CheckDungeonCleanoutCondition");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckDungeonCleanoutCondition__Int32_String(IntPtr L)
    {
        // Always treats index 2 as a number, so it suits callers that hold a number and want to
        // avoid the type probe.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.String arg1;
        System.Boolean o = obj.CheckDungeonCleanoutCondition(arg0, out arg1);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg1);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckCleanoutContitionsSatisfied(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // GetArrayObject builds a ConfCleanoutCondition array from the Lua table at index 2; the
        // result is a single boolean.
        CALTAVIA.ConfCleanoutCondition[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfCleanoutCondition>(L, 2);
        System.Boolean o = obj.CheckCleanoutContitionsSatisfied(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetStar(IntPtr L)
    {
        // Self plus one number; the Int32 result is pushed.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetStar(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetStarCount(IntPtr L)
    {
        // Same calling shape as GetStar: one number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetStarCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CalcStarCount(IntPtr L)
    {
        // One number in, one Int32 out, forwarded unchanged.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.CalcStarCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetStatus(IntPtr L)
    {
        // Takes an Int32 and a DataDungeonStatus object converted through GetNetObject. Nothing is
        // pushed, so Lua receives no results.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.DataDungeonStatus arg1 = (CALTAVIA.DataDungeonStatus)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataDungeonStatus));
        obj.SetStatus(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RefreshHeroTrialStatue(IntPtr L)
    {
        // Self plus one number; no result is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.RefreshHeroTrialStatue(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RefreshStatus(IntPtr L)
    {
        // Needs six stack values: self, three numbers truncated to Int32 and two booleans,
        // forwarded in that order.
        LuaScriptMgr.CheckArgsCount(L, 6);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
        System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 5);
        System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 6);
        obj.RefreshStatus(arg0,arg1,arg2,arg3,arg4);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Contains(IntPtr L)
    {
        // One number in, one boolean out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.Contains(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTotayChallengeCount(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetTotayChallengeCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAccumulativeFinishCountWithChapterType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // The chapter type arrives as a Lua number and is cast to the enum. The cast does not
        // check that the value is a defined member, so 99 passes through as
        // (DungeonChaptersType)99.
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetAccumulativeFinishCountWithChapterType(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CalAccumulativeFinishCountWithChapterType(IntPtr L)
    {
        // Takes the same enum argument as GetAccumulativeFinishCountWithChapterType and returns
        // one Int32.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.CalAccumulativeFinishCountWithChapterType(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterFinishCount(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetDungeonChapterFinishCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAccumulativeDailyDungeonsFinishCount(IntPtr L)
    {
        // Only self is expected; the Int32 total is pushed as a Lua number.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 o = obj.GetAccumulativeDailyDungeonsFinishCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAccumulativeStarWithChapterType(IntPtr L)
    {
        // Enum argument cast from a Lua number; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetAccumulativeStarWithChapterType(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterStar(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetDungeonChapterStar(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAccumulativeDailyDungeonsStar(IntPtr L)
    {
        // Only self; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 o = obj.GetAccumulativeDailyDungeonsStar();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterAwardHasObtained(IntPtr L)
    {
        // Self plus two numbers, both truncated to Int32; returns one boolean.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Boolean o = obj.GetDungeonChapterAwardHasObtained(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetChapterAwardStatus(IntPtr L)
    {
        // One number in, and the AwardStatus enum result is pushed as the single return value.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.AwardStatus o = obj.GetChapterAwardStatus(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterIds(IntPtr L)
    {
        // One stack value calls the parameterless overload, and two pass a DungeonChaptersType
        // filter. In both cases PushArray returns the Int32 array as one Lua value.
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32[] o = obj.GetDungeonChapterIds();
            LuaScriptMgr.PushArray(L, o);
            return 1;
        }
        else if (count == 2)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
            System.Int32[] o = obj.GetDungeonChapterIds(arg0);
            LuaScriptMgr.PushArray(L, o);
            return 1;
        }
        else
        {
            // Any count other than one or two ends here.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.GetDungeonChapterIds");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterIds__DungeonChaptersType(IntPtr L)
    {
        // Always takes the enum-filtered overload and requires exactly two stack values.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32[] o = obj.GetDungeonChapterIds(arg0);
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonIndex(IntPtr L)
    {
        // Self plus two numbers; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 o = obj.GetDungeonIndex(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckChapterAnimPlayed(IntPtr L)
    {
        // One number in, one boolean out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.CheckChapterAnimPlayed(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnChapterAnimPlayed(IntPtr L)
    {
        // Self plus one number; no result is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.OnChapterAnimPlayed(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanOpenChapter__Int32(IntPtr L)
    {
        // Binds the number overload directly, with no type probe on index 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.CanOpenChapter(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanOpenChapter(IntPtr L)
    {
        // Both overloads take two stack values, so the type of index 2 chooses the target.
        int count = LuaDLL.lua_gettop(L);

        // ConfDungeonChapter is tested before Int32, the reverse of the order in
        // CheckDungeonCleanoutCondition; a number fails the first test and falls to the second.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DungeonMan), typeof(CALTAVIA.ConfDungeonChapter)))
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            CALTAVIA.ConfDungeonChapter arg0 = (CALTAVIA.ConfDungeonChapter)LuaScriptMgr.GetLuaObject(L, 2);
            System.Boolean o = obj.CanOpenChapter(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.DungeonMan), typeof(System.Int32)))
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
            System.Boolean o = obj.CanOpenChapter(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            // Reached when index 2 is neither a ConfDungeonChapter nor a number, or when the count
            // is not two.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.CanOpenChapter");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CanOpenChapter__ConfDungeonChapter(IntPtr L)
    {
        // Always converts index 2 to ConfDungeonChapter through GetNetObject, without testing its
        // type first.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.ConfDungeonChapter arg0 = (CALTAVIA.ConfDungeonChapter)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfDungeonChapter));
        System.Boolean o = obj.CanOpenChapter(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterType(IntPtr L)
    {
        // One number in; the DungeonChaptersType result is pushed as the single return value.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.DungeonChaptersType o = obj.GetDungeonChapterType(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsNormalDungeon(IntPtr L)
    {
        // One number in, one boolean out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.IsNormalDungeon(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsHardDungeon(IntPtr L)
    {
        // One number in, one boolean out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.IsHardDungeon(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsNightmareDungeon(IntPtr L)
    {
        // One number in, one boolean out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.IsNightmareDungeon(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetChapterTypeIsOpen(IntPtr L)
    {
        // The enum argument is cast from a Lua number; returns one boolean.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean o = obj.GetChapterTypeIsOpen(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetLastOpenedChapterId__DungeonChaptersType(IntPtr L)
    {
        // Binds the enum overload directly and requires exactly two stack values.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetLastOpenedChapterId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetLastOpenedChapterId(IntPtr L)
    {
        // One stack value calls the parameterless overload, and two pass a DungeonChaptersType;
        // each branch returns one Int32.
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            System.Int32 o = obj.GetLastOpenedChapterId();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2)
        {
            CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
            CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
            System.Int32 o = obj.GetLastOpenedChapterId(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            // Any count other than one or two ends here.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.GetLastOpenedChapterId");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetLastOpenedDungeonId(IntPtr L)
    {
        // Only self; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 o = obj.GetLastOpenedDungeonId();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveLastOpenedChapterId(IntPtr L)
    {
        // Self plus one number; nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.SaveLastOpenedChapterId(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveLastOpenedDungeonId(IntPtr L)
    {
        // Self plus one number; nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.SaveLastOpenedDungeonId(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNewestDungeonChapterId(IntPtr L)
    {
        // The enum argument is cast from a Lua number; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonChaptersType arg0 = (CALTAVIA.DungeonChaptersType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetNewestDungeonChapterId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNewestDungeonId(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetNewestDungeonId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNewestFinishedDungeon(IntPtr L)
    {
        // Two stack values are required even though only self is read. The second is a placeholder
        // for the out Int32, which comes back as the second result: local a, b =
        // obj:GetNewestFinishedDungeon(0).
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0;
        System.Int32 o = obj.GetNewestFinishedDungeon(out arg0);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg0);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNewestCanFightDungeon(IntPtr L)
    {
        // Only self; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 o = obj.GetNewestCanFightDungeon();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPreChapterId(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetPreChapterId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNextChapterId(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetNextChapterId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasPreAvailableDungeon(IntPtr L)
    {
        // Self plus two numbers; returns one boolean.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Boolean o = obj.HasPreAvailableDungeon(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasNextAvailableDungeon(IntPtr L)
    {
        // Same shape as HasPreAvailableDungeon: two numbers in, one boolean out.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Boolean o = obj.HasNextAvailableDungeon(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetPreDungeonId(IntPtr L)
    {
        // Needs four stack values: self, two numbers and a placeholder for the out Int32. Lua
        // receives the return value first and then the out value, as in local r, x =
        // obj:GetPreDungeonId(a, b, 0).
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg2;
        System.Int32 o = obj.GetPreDungeonId(arg0,arg1,out arg2);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg2);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNextDungeonId(IntPtr L)
    {
        // Same four-value shape as GetPreDungeonId, returning the result and then the out Int32.
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 arg2;
        System.Int32 o = obj.GetNextDungeonId(arg0,arg1,out arg2);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg2);
        return 2;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetOpenedDungeonId(IntPtr L)
    {
        // Self plus two numbers; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int32 o = obj.GetOpenedDungeonId(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterId(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetDungeonChapterId(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonChapterConf(IntPtr L)
    {
        // One number in. The ConfDungeonChapter result goes through PushObject, so Lua holds a
        // reference to the C# object.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.ConfDungeonChapter o = obj.GetDungeonChapterConf(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetChapterDisplayIndex(IntPtr L)
    {
        // One number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 o = obj.GetChapterDisplayIndex(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonName(IntPtr L)
    {
        // One number in; the string result is pushed as a Lua string.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.String o = obj.GetDungeonName(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonPlayTypeName(IntPtr L)
    {
        // Self plus two numbers; returns one string.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.String o = obj.GetDungeonPlayTypeName(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearDungeonStatus(IntPtr L)
    {
        // Self plus one number; nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.ClearDungeonStatus(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DoCommonDungeonEnter(IntPtr L)
    {
        // Index 2 must convert to a DataDungeon object; nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DataDungeon arg0 = (CALTAVIA.DataDungeon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataDungeon));
        obj.DoCommonDungeonEnter(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DoDungeonRewardGet(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Index 2 must hold an object usable as IList<GCostOrBonusResult>, since GetNetObject is
        // asked for that interface type.
        System.Collections.Generic.IList<LANRAREL.Realm.GCostOrBonusResult> arg0 = (System.Collections.Generic.IList<LANRAREL.Realm.GCostOrBonusResult>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<LANRAREL.Realm.GCostOrBonusResult>));
        // The boolean at index 3 is forwarded as the second argument; no result is returned.
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.DoDungeonRewardGet(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DoCommonDungeonOver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Two booleans at indices 2 and 3, forwarded in order; nothing is returned.
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.DoCommonDungeonOver(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NotifyDungeonEnter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // A number at index 2 and a DataDungeon object at index 3.
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.DataDungeon arg1 = (CALTAVIA.DataDungeon)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataDungeon));
        obj.NotifyDungeonEnter(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitGetChapterAward(IntPtr L)
    {
        // Self plus two numbers; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        obj.CommitGetChapterAward(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitGetTeamDungeonFirstPassAward(IntPtr L)
    {
        // Self plus one number; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.CommitGetTeamDungeonFirstPassAward(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitResetDungeon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        // The completion callback at index 3 becomes a System.Action. It is either converted from
        // an existing delegate object or wrapped around a Lua function.
        System.Action arg1 =null;
        LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
             arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            // Unlike the field setters, this reads the function through GetLuaFunction; the
            // wrapper calls it with no arguments through func.Call().
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            arg1 = () =>
            {
                func.Call();
            };
        }

        obj.CommitResetDungeon(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitRecentDungeonAllStarRoleListGet(IntPtr L)
    {
        // Self plus one number; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.CommitRecentDungeonAllStarRoleListGet(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitTutorialDungeonEnterUncancelable(IntPtr L)
    {
        // Self plus one number; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        obj.CommitTutorialDungeonEnterUncancelable(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitDungeonEnter(IntPtr L)
    {
        // No CheckArgsCount is used here: the trailing params array takes any extra values, so the
        // count is read first to size it.
        int count = LuaDLL.lua_gettop(L);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // The play type arrives as a Lua number and is cast to DungeonPlayType without checking
        // that the value is a defined member.
        CALTAVIA.DungeonPlayType arg0 = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        // Indices 4 and 5 are read with GetLong as Int64 values rather than through the
        // double-to-Int32 path.
        System.Int64 arg2 = LuaScriptMgr.GetLong(L, 4);
        System.Int64 arg3 = LuaScriptMgr.GetLong(L, 5);
        // Everything from index 6 on becomes the params array. With obj:CommitDungeonEnter(t, a,
        // b, c, x, y) the stack holds 7 values, so count - 5 = 2 and the array carries x and y;
        // with no extras the count passed is 0.
        object[] objs6 = LuaScriptMgr.GetParamsObject(L, 6, count - 5);
        obj.CommitDungeonEnter(arg0,arg1,arg2,arg3,objs6);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitDungeonOver(IntPtr L)
    {
        // Like CommitDungeonEnter, the count is read up front to size the trailing params array
        // instead of being checked against a fixed number.
        int count = LuaDLL.lua_gettop(L);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonPlayType arg0 = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
        System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 5);
        System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 6);
        System.Int64 arg5 = LuaScriptMgr.GetLong(L, 7);
        // GetArrayNumber<Int64> reads the Lua table at index 8 into a long array.
        System.Int64[] arg6 = LuaScriptMgr.GetArrayNumber<System.Int64>(L, 8);
        // Seven fixed arguments after self occupy indices 2 to 8, so extras start at index 9 and
        // number count - 8; a call leaving 10 values on the stack passes two extra objects.
        object[] objs7 = LuaScriptMgr.GetParamsObject(L, 9, count - 8);
        obj.CommitDungeonOver(arg0,arg1,arg2,arg3,arg4,arg5,arg6,objs7);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitDungeonWipe(IntPtr L)
    {
        // The fixed arguments fill indices 2 to 6, with the callback at 6; anything after that
        // goes into the params array.
        int count = LuaDLL.lua_gettop(L);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonPlayType arg0 = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
        System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        System.Int64 arg2 = LuaScriptMgr.GetLong(L, 4);
        System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
        // The callback is typed Action<TaskDungeonWipe.Result>. It is either converted from an
        // existing delegate or wrapped around a Lua function.
        System.Action<CALTAVIA.TaskDungeonWipe.Result> arg4 = null;
        LuaTypes funcType6 = LuaDLL.lua_type(L, 6);

        if (funcType6 != LuaTypes.LUA_TFUNCTION)
        {
             arg4 = (System.Action<CALTAVIA.TaskDungeonWipe.Result>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<CALTAVIA.TaskDungeonWipe.Result>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
            // The wrapper pushes the Result through PushObject and calls the Lua function with
            // that one argument, resetting the stack afterwards through EndPCall.
            arg4 = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        // Extras begin after the callback slot, at index 7, and number count - 6; with 8 values on
        // the stack, two objects are passed.
        object[] objs7 = LuaScriptMgr.GetParamsObject(L, 7, count - 6);
        obj.CommitDungeonWipe(arg0,arg1,arg2,arg3,arg4,objs7);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonProxy(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // The play type is cast from a Lua number. The DungeonProxy result goes through
        // PushObject, so Lua holds a reference to the C# object.
        CALTAVIA.DungeonPlayType arg0 = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.DungeonProxy o = obj.GetDungeonProxy(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitFactionWarDungeonOver(IntPtr L)
    {
        // Only self; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        obj.CommitFactionWarDungeonOver();
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LeaveFactionWar(IntPtr L)
    {
        // Only self; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        obj.LeaveFactionWar();
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnDungeonOverTaskReject(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Index 2 must convert to a NetworkCommitTask object.
        CALTAVIA.NetworkCommitTask arg0 = (CALTAVIA.NetworkCommitTask)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.NetworkCommitTask));
        obj.OnDungeonOverTaskReject(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvCoopBossDungeonEnter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Index 2 must convert to a DataDungeon and index 3 to a GCostOrBonusResult.
        CALTAVIA.DataDungeon arg0 = (CALTAVIA.DataDungeon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataDungeon));
        LANRAREL.Realm.GCostOrBonusResult arg1 = (LANRAREL.Realm.GCostOrBonusResult)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GCostOrBonusResult));
        obj.RecvCoopBossDungeonEnter(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvCoopBossDungeonOver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // A MultiBattleDungeonResult object at index 2 and a boolean at index 3.
        LANRAREL.Realm.MultiBattleDungeonResult arg0 = (LANRAREL.Realm.MultiBattleDungeonResult)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.MultiBattleDungeonResult));
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.RecvCoopBossDungeonOver(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LeaveCoopBossDungeon(IntPtr L)
    {
        // Only self; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        obj.LeaveCoopBossDungeon();
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int QuitCoopBossDungeon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // One boolean at index 2; nothing is returned.
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.QuitCoopBossDungeon(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvCoopDungeonEnter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Four stack values: self, a DataDungeon, a GCostOrBonusResult, and a play type cast from
        // a Lua number.
        CALTAVIA.DataDungeon arg0 = (CALTAVIA.DataDungeon)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataDungeon));
        LANRAREL.Realm.GCostOrBonusResult arg1 = (LANRAREL.Realm.GCostOrBonusResult)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GCostOrBonusResult));
        CALTAVIA.DungeonPlayType arg2 = (CALTAVIA.DungeonPlayType)LuaScriptMgr.GetNumber(L, 4);
        obj.RecvCoopDungeonEnter(arg0,arg1,arg2);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvCoopDungeonOver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Index 2 must convert to a MultiBattleDungeonResult.
        LANRAREL.Realm.MultiBattleDungeonResult arg0 = (LANRAREL.Realm.MultiBattleDungeonResult)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.MultiBattleDungeonResult));
        obj.RecvCoopDungeonOver(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvFakePeakArenaDungeonEnter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Two FightRoleInfo objects at indices 2 and 3, forwarded in order.
        CALTAVIA.FightRoleInfo arg0 = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FightRoleInfo));
        CALTAVIA.FightRoleInfo arg1 = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FightRoleInfo));
        obj.RecvFakePeakArenaDungeonEnter(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvFakeArenaDungeonEnter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Same shape as RecvFakePeakArenaDungeonEnter: two FightRoleInfo objects.
        CALTAVIA.FightRoleInfo arg0 = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.FightRoleInfo));
        CALTAVIA.FightRoleInfo arg1 = (CALTAVIA.FightRoleInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FightRoleInfo));
        obj.RecvFakeArenaDungeonEnter(arg0,arg1);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RecvFakeArenaDungeonOver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // One boolean at index 2; nothing is returned.
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.RecvFakeArenaDungeonOver(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToOverStatus(IntPtr L)
    {
        // Static, so there is no self on the stack and the two booleans sit at indices 1 and 2.
        // Call it with a dot as FF.DungeonMan.ToOverStatus(a, b); colon syntax would add a third
        // value and fail CheckArgsCount.
        LuaScriptMgr.CheckArgsCount(L, 2);
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
        // The BattleOverStatus enum result is pushed as the single return value.
        CALTAVIA.DungeonMan.BattleOverStatus o = CALTAVIA.DungeonMan.ToOverStatus(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToTowerSpecialOverStatus(IntPtr L)
    {
        // Static like ToOverStatus, with the same two-boolean stack layout and the same single
        // enum result.
        LuaScriptMgr.CheckArgsCount(L, 2);
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 2);
        CALTAVIA.DungeonMan.BattleOverStatus o = CALTAVIA.DungeonMan.ToTowerSpecialOverStatus(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CommitTopAreanDungeonWipe(IntPtr L)
    {
        // Self, a number truncated to Int32, an Int64 read with GetLong, and another Int32;
        // nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 4);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
        System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
        obj.CommitTopAreanDungeonWipe(arg0,arg1,arg2);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnInit(IntPtr L)
    {
        // Only self; nothing is returned.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        obj.OnInit();
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NumOfNewIndicator(IntPtr L)
    {
        // Only self; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 o = obj.NumOfNewIndicator();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HasTroopRecommendRewardCanGot(IntPtr L)
    {
        // Only self; returns one boolean.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Boolean o = obj.HasTroopRecommendRewardCanGot();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetConfDungeon(IntPtr L)
    {
        // One number in. The ConfDungeon result goes through PushObject, so Lua holds a reference
        // to the C# object.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
        CALTAVIA.ConfDungeon o = obj.GetConfDungeon(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClassifyDungeonReward(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        // Index 2 must hold an object usable as IList<GCostOrBonusResult>; nothing is returned.
        System.Collections.Generic.IList<LANRAREL.Realm.GCostOrBonusResult> arg0 = (System.Collections.Generic.IList<LANRAREL.Realm.GCostOrBonusResult>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<LANRAREL.Realm.GCostOrBonusResult>));
        obj.ClassifyDungeonReward(arg0);
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMaxTimesForDungeonCost(IntPtr L)
    {
        // Static: the single number is read from index 1 and no self is expected.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        System.Int32 o = CALTAVIA.DungeonMan.GetMaxTimesForDungeonCost(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JudgeFightPowerPVEWithoutPrompt__ConfDungeon(IntPtr L)
    {
        // Static overload bound directly; index 1 is converted to ConfDungeon without a type
        // probe.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetNetObject(L, 1, typeof(CALTAVIA.ConfDungeon));
        System.Boolean o = CALTAVIA.DungeonMan.JudgeFightPowerPVEWithoutPrompt(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JudgeFightPowerPVEWithoutPrompt(IntPtr L)
    {
        // Static dispatcher over one stack value, which the type checks below route to an
        // overload.
        int count = LuaDLL.lua_gettop(L);

        // Int64 is tested first, so a Lua number always selects the long overload and only a
        // ConfDungeon object reaches the second branch.
        if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64)))
        {
            System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
            System.Boolean o = CALTAVIA.DungeonMan.JudgeFightPowerPVEWithoutPrompt(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.ConfDungeon)))
        {
            CALTAVIA.ConfDungeon arg0 = (CALTAVIA.ConfDungeon)LuaScriptMgr.GetLuaObject(L, 1);
            System.Boolean o = CALTAVIA.DungeonMan.JudgeFightPowerPVEWithoutPrompt(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            // Reached when the count is not one or when the value is neither a number nor a
            // ConfDungeon.
            LuaDLL.luaL_error(L, "invalid arguments to method: FF.DungeonMan.JudgeFightPowerPVEWithoutPrompt");
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JudgeFightPowerPVEWithoutPrompt__Int64(IntPtr L)
    {
        // Static overload bound directly; index 1 is read as an Int64 through GetLong.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
        System.Boolean o = CALTAVIA.DungeonMan.JudgeFightPowerPVEWithoutPrompt(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonBaseMoney(IntPtr L)
    {
        // Static: one number at index 1, truncated to Int32; returns one Int32.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        System.Int32 o = CALTAVIA.DungeonMan.GetDungeonBaseMoney(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDungeonBaseExp(IntPtr L)
    {
        // Static, with the same layout as GetDungeonBaseMoney: one number in, one Int32 out.
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
        System.Int32 o = CALTAVIA.DungeonMan.GetDungeonBaseExp(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetCurDungeonPlayType(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Only self. The DungeonPlayType result is pushed as the single return value.
        CALTAVIA.DungeonMan obj = (CALTAVIA.DungeonMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DungeonMan");
        CALTAVIA.DungeonPlayType o = obj.GetCurDungeonPlayType();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
