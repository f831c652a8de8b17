/*
 * Exposes CALTAVIA.DataTrialRun to Lua under the name FF.DataTrialRun. Register builds one table
 * of method bindings and one of field bindings and passes both to LuaScriptMgr.RegisterLib; after
 * that, Lua scripts can construct the object, read and write its fields and call its methods. Each
 * binding is a static callback that reads its inputs from the Lua stack, converts them to the C#
 * types the target member declares, forwards the call and pushes any result back. Field callbacks
 * follow Lua's index layout, with the target object at stack slot 1 and an assigned value at slot
 * 3. Register has to run before Lua code can reach any of these names.
 */
using System;
using LuaInterface;

/// <summary>
/// Keeps no per-object state; the only static data is the cached class type, and every other member
/// is a stateless adapter between the Lua stack and one member of CALTAVIA.DataTrialRun.
/// </summary>
public class FF_DataTrialRunWrap {
	/// <summary>
	/// Builds both binding tables on each call and hands them to RegisterLib. The strings in the
	/// tables are the exact names Lua code must use, so renaming a C# member does not change what
	/// Lua sees unless the string is changed as well.
	/// </summary>
	public static void Register(IntPtr L) {
		// Each entry pairs a Lua-visible name with a static callback further down. New maps to the
		// constructor wrapper and GetClassType returns the System.Type. The remaining entries
		// forward to instance methods of the same name, including the spelling SeteEnemyListData,
		// which Lua callers must use exactly as written.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("IsEnemyDatasExisted", IsEnemyDatasExisted),
			new LuaMethod("UpdateCurUserData", UpdateCurUserData),
			new LuaMethod("InitCurUserData", InitCurUserData),
			new LuaMethod("Clear", Clear),
			new LuaMethod("SetData", SetData),
			new LuaMethod("InitBaseData", InitBaseData),
			new LuaMethod("InitFakeData", InitFakeData),
			new LuaMethod("SetLoginRankValue", SetLoginRankValue),
			new LuaMethod("UpdateFightEnd", UpdateFightEnd),
			new LuaMethod("SetTopHistoryShowData", SetTopHistoryShowData),
			new LuaMethod("SetRuntimeRankValue", SetRuntimeRankValue),
			new LuaMethod("SeteEnemyListData", SeteEnemyListData),
			new LuaMethod("ChangeCurShowEnemyGroup", ChangeCurShowEnemyGroup),
			new LuaMethod("SynArenaHighRankIdList", SynArenaHighRankIdList),
			new LuaMethod("CheckArenaHighRankAwardHasGot", CheckArenaHighRankAwardHasGot),
			new LuaMethod("NeedFakeRankWhenFirstPlayArena", NeedFakeRankWhenFirstPlayArena),
			new LuaMethod("FakeRank", FakeRank),
			new LuaMethod("SetMissionItem", SetMissionItem),
			new LuaMethod("SetBountyMissionLastRefreshTime", SetBountyMissionLastRefreshTime),
			new LuaMethod("SynBountyMissionCountDungeonOver", SynBountyMissionCountDungeonOver),
			new LuaMethod("SetBountyMissionCanPlayCount", SetBountyMissionCanPlayCount),
			new LuaMethod("SetHaveUsedFreeRefreshenBountyMissionCount", SetHaveUsedFreeRefreshenBountyMissionCount),
			new LuaMethod("SynBountyMissionCount", SynBountyMissionCount),
			new LuaMethod("UpdateTowerFixDataFightIndex", UpdateTowerFixDataFightIndex),
			new LuaMethod("SynTowerHighPointHasGotIdList", SynTowerHighPointHasGotIdList),
			new LuaMethod("SynTowerRank", SynTowerRank),
			new LuaMethod("SynTowerChapterData", SynTowerChapterData),
			new LuaMethod("GetTowerPointMissionFinishState", GetTowerPointMissionFinishState),
			new LuaMethod("UpdateTowerChapterState", UpdateTowerChapterState),
			new LuaMethod("UpdateNewTowerGetBuffData", UpdateNewTowerGetBuffData),
			new LuaMethod("SynTowerBuffChooseRes", SynTowerBuffChooseRes),
			new LuaMethod("SynTowerResetCount", SynTowerResetCount),
			new LuaMethod("HandleDebugCommandData", HandleDebugCommandData),
			new LuaMethod("New", _CreateFF_DataTrialRun),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter callback. MaxPassedChapterId, CurRank and
		// CurTowerRank are given null instead of a setter, so no assignment binding exists for
		// them. Lua names are case-sensitive, so curRank and CurRank, and likewise curTowerRank
		// and CurTowerRank, are separate entries: the lowercase ones are writable and the
		// capitalised ones are readable only.
		LuaField[] fields = new LuaField[] {
			new LuaField("hasPlayCount", get_hasPlayCount, set_hasPlayCount),
			new LuaField("usedFreeRefreshBountyMissionCount", get_usedFreeRefreshBountyMissionCount, set_usedFreeRefreshBountyMissionCount),
			new LuaField("bountyMissionArray", get_bountyMissionArray, set_bountyMissionArray),
			new LuaField("bountyMissionPurchaseCount", get_bountyMissionPurchaseCount, set_bountyMissionPurchaseCount),
			new LuaField("lastBountyMissionPlayCountRefreshTime", get_lastBountyMissionPlayCountRefreshTime, set_lastBountyMissionPlayCountRefreshTime),
			new LuaField("bountyMissionTimeCountDownCompensateTime", get_bountyMissionTimeCountDownCompensateTime, set_bountyMissionTimeCountDownCompensateTime),
			new LuaField("totalBountyMissionStarCount", get_totalBountyMissionStarCount, set_totalBountyMissionStarCount),
			new LuaField("curRank", get_curRank, set_curRank),
			new LuaField("highRankReward", get_highRankReward, set_highRankReward),
			new LuaField("lastGetRewardTime", get_lastGetRewardTime, set_lastGetRewardTime),
			new LuaField("enemyDatas", get_enemyDatas, set_enemyDatas),
			new LuaField("curShowItemList", get_curShowItemList, set_curShowItemList),
			new LuaField("curShowGroupIndex", get_curShowGroupIndex, set_curShowGroupIndex),
			new LuaField("fightHistoryList", get_fightHistoryList, set_fightHistoryList),
			new LuaField("rankChanged", get_rankChanged, set_rankChanged),
			new LuaField("showHistoryReward", get_showHistoryReward, set_showHistoryReward),
			new LuaField("historyReward", get_historyReward, set_historyReward),
			new LuaField("arenaHighRankAwardGetIdList", get_arenaHighRankAwardGetIdList, set_arenaHighRankAwardGetIdList),
			new LuaField("lastRequestTime", get_lastRequestTime, set_lastRequestTime),
			new LuaField("lastGetTowerRankRewardTime", get_lastGetTowerRankRewardTime, set_lastGetTowerRankRewardTime),
			new LuaField("curDifficultyGrade", get_curDifficultyGrade, set_curDifficultyGrade),
			new LuaField("cachedeChapterDataDic", get_cachedeChapterDataDic, set_cachedeChapterDataDic),
			new LuaField("towerPointObtainedRecords", get_towerPointObtainedRecords, set_towerPointObtainedRecords),
			new LuaField("playingTowerChapterId", get_playingTowerChapterId, set_playingTowerChapterId),
			new LuaField("inBattleWhileAcrossingDay", get_inBattleWhileAcrossingDay, set_inBattleWhileAcrossingDay),
			new LuaField("lastResetTime", get_lastResetTime, set_lastResetTime),
			new LuaField("totalTowerBuffDic", get_totalTowerBuffDic, set_totalTowerBuffDic),
			new LuaField("heroTowerBuffsCachedDic", get_heroTowerBuffsCachedDic, set_heroTowerBuffsCachedDic),
			new LuaField("newGetTowerBuff", get_newGetTowerBuff, set_newGetTowerBuff),
			new LuaField("towerFixData", get_towerFixData, set_towerFixData),
			new LuaField("towerFixDataOld", get_towerFixDataOld, set_towerFixDataOld),
			new LuaField("showTowerAttrUp", get_showTowerAttrUp, set_showTowerAttrUp),
			new LuaField("curTowerRank", get_curTowerRank, set_curTowerRank),
			new LuaField("towerPointMaxHistoricalRecord", get_towerPointMaxHistoricalRecord, set_towerPointMaxHistoricalRecord),
			new LuaField("resetLevel", get_resetLevel, set_resetLevel),
			new LuaField("towerResetCountToday", get_towerResetCountToday, set_towerResetCountToday),
			new LuaField("hasPlayedEnterAnim", get_hasPlayedEnterAnim, set_hasPlayedEnterAnim),
			new LuaField("hasShowItemFadeIn", get_hasShowItemFadeIn, set_hasShowItemFadeIn),
			new LuaField("CurUserData", get_CurUserData, set_CurUserData),
			new LuaField("MaxPassedChapterId", get_MaxPassedChapterId, null),
			new LuaField("CurRank", get_CurRank, null),
			new LuaField("CurTowerRank", get_CurTowerRank, null),
		};

		// The dotted name is what scripts index, and the typeof(CALTAVIA.DataTrialRun) argument
		// ties this registration to that C# type. typeof(object) is passed in the base-type
		// position.
		LuaScriptMgr.RegisterLib(L, "FF.DataTrialRun", typeof(CALTAVIA.DataTrialRun), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code. Ahead-of-time compiled
	/// Mono and IL2CPP builds require this for managed methods that native Lua calls back through a
	/// function pointer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFF_DataTrialRun(IntPtr L) {
		// On entry to a C function, lua_gettop returns the number of values on the stack, which is
		// the argument count. FF.DataTrialRun.New() gives 0 and FF.DataTrialRun.New(x) gives 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form builds an object. A colon call, FF.DataTrialRun:New(),
		// passes the library table as an argument, which makes count 1 and sends control to the
		// error branch.
		if (count == 0) {
			CALTAVIA.DataTrialRun obj = new CALTAVIA.DataTrialRun();
			// PushObject places the new instance on the stack, and returning 1 tells Lua that the
			// call produced exactly one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else {
			// Raises a Lua error with this message back to the calling script; no DataTrialRun is
			// constructed on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.DataTrialRun.New");
			return 0;
		}
	}

	/// <summary>
	/// Evaluated once when the wrapper class is initialised, then reused by GetClassType on every
	/// call.
	/// </summary>
	static Type classType = typeof(CALTAVIA.DataTrialRun);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the System.Type descriptor of CALTAVIA.DataTrialRun rather than an instance. Any
		// arguments on the stack are ignored, and one result is returned.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasPlayCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hasPlayCount");
		// The Push overload is chosen at compile time from the field's declared type, so changing
		// a field's type in DataTrialRun can change which conversion this line uses.
		LuaScriptMgr.Push(L, obj.hasPlayCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_usedFreeRefreshBountyMissionCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "usedFreeRefreshBountyMissionCount");
		// The same pattern applies to the count of free bounty-mission refreshes already used. The
		// paired setter stores an int truncated from a Lua number.
		LuaScriptMgr.Push(L, obj.usedFreeRefreshBountyMissionCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bountyMissionArray(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bountyMissionArray");
		// This field is an array of CALTAVIA.TrialBountyMissionItem, as the setter's
		// GetArrayObject call shows, so it is pushed with PushArray rather than Push or PushList.
		LuaScriptMgr.PushArray(L, obj.bountyMissionArray);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bountyMissionPurchaseCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bountyMissionPurchaseCount");
		LuaScriptMgr.Push(L, obj.bountyMissionPurchaseCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastBountyMissionPlayCountRefreshTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastBountyMissionPlayCountRefreshTime");
		// This field is a long, since its setter reads it with GetLong. The Push overload used
		// here is the one for long.
		LuaScriptMgr.Push(L, obj.lastBountyMissionPlayCountRefreshTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bountyMissionTimeCountDownCompensateTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bountyMissionTimeCountDownCompensateTime");
		// The compensation time is also a long, read and written the same way as
		// lastBountyMissionPlayCountRefreshTime.
		LuaScriptMgr.Push(L, obj.bountyMissionTimeCountDownCompensateTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_totalBountyMissionStarCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "totalBountyMissionStarCount");
		LuaScriptMgr.Push(L, obj.totalBountyMissionStarCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curRank");
		// Reads the lowercase curRank field. It is separate from the read-only CurRank member,
		// which get_CurRank reads.
		LuaScriptMgr.Push(L, obj.curRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_highRankReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "highRankReward");
		LuaScriptMgr.Push(L, obj.highRankReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastGetRewardTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastGetRewardTime");
		// lastGetRewardTime is a long; its setter uses GetLong. It differs from lastRequestTime,
		// which is a DateTime.
		LuaScriptMgr.Push(L, obj.lastGetRewardTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enemyDatas(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enemyDatas");
		// enemyDatas is a List of Lists of CALTAVIA.DataArenaEnemyItem, as the setter's cast
		// shows. PushList is applied to the outer list.
		LuaScriptMgr.PushList(L, obj.enemyDatas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curShowItemList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curShowItemList");
		// A single List of DataArenaEnemyItem, which has the same element type as one inner list
		// of enemyDatas.
		LuaScriptMgr.PushList(L, obj.curShowItemList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curShowGroupIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curShowGroupIndex");
		// An int, which the setter truncates from a Lua number. ChangeCurShowEnemyGroup is the
		// registered method that works with the same group data.
		LuaScriptMgr.Push(L, obj.curShowGroupIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightHistoryList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fightHistoryList");
		// A List of CALTAVIA.DataArenaFightHistoryItemData, which is the same list type that
		// UpdateFightEnd takes as its second argument.
		LuaScriptMgr.PushList(L, obj.fightHistoryList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rankChanged(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rankChanged");
		// A bool. rankChanged and the other bool fields here are written through GetBoolean in
		// their setters.
		LuaScriptMgr.Push(L, obj.rankChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showHistoryReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "showHistoryReward");
		LuaScriptMgr.Push(L, obj.showHistoryReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_historyReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "historyReward");
		// A List of CALTAVIA.ConfBonus, the same list type that SetTopHistoryShowData accepts.
		LuaScriptMgr.PushList(L, obj.historyReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arenaHighRankAwardGetIdList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "arenaHighRankAwardGetIdList");
		// A List of int; SynArenaHighRankIdList and CheckArenaHighRankAwardHasGot are the
		// registered methods that take matching data.
		LuaScriptMgr.PushList(L, obj.arenaHighRankAwardGetIdList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastRequestTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastRequestTime");
		// lastRequestTime is a System.DateTime, a struct, so it goes through PushValue rather than
		// PushObject or a primitive Push.
		LuaScriptMgr.PushValue(L, obj.lastRequestTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastGetTowerRankRewardTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastGetTowerRankRewardTime");
		// Also a System.DateTime and pushed the same way as lastRequestTime.
		LuaScriptMgr.PushValue(L, obj.lastGetTowerRankRewardTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curDifficultyGrade(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curDifficultyGrade");
		LuaScriptMgr.Push(L, obj.curDifficultyGrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cachedeChapterDataDic(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cachedeChapterDataDic");
		// A Dictionary from int to CALTAVIA.DataTowerChapterItem, pushed with PushDictionary. The
		// name cachedeChapterDataDic must be spelled this way in Lua.
		LuaScriptMgr.PushDictionary(L, obj.cachedeChapterDataDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_towerPointObtainedRecords(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerPointObtainedRecords");
		// A List of int, pushed with PushList; GetTowerPointMissionFinishState is the registered
		// query that takes an int of the same kind.
		LuaScriptMgr.PushList(L, obj.towerPointObtainedRecords);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playingTowerChapterId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "playingTowerChapterId");
		LuaScriptMgr.Push(L, obj.playingTowerChapterId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inBattleWhileAcrossingDay(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "inBattleWhileAcrossingDay");
		// A bool; the setter stores it through GetBoolean.
		LuaScriptMgr.Push(L, obj.inBattleWhileAcrossingDay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastResetTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastResetTime");
		// Unlike the DateTime fields, lastResetTime is a long, so the primitive Push applies.
		LuaScriptMgr.Push(L, obj.lastResetTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_totalTowerBuffDic(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "totalTowerBuffDic");
		// A Dictionary from int to CALTAVIA.TowerBuffData, pushed with PushDictionary.
		LuaScriptMgr.PushDictionary(L, obj.totalTowerBuffDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroTowerBuffsCachedDic(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroTowerBuffsCachedDic");
		// Keyed by long and holding Lists of TowerBuffData, as the setter's cast shows. This is
		// the only dictionary here with long keys.
		LuaScriptMgr.PushDictionary(L, obj.heroTowerBuffsCachedDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_newGetTowerBuff(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "newGetTowerBuff");
		// A single CALTAVIA.TowerBuffData object; reference-typed single objects are pushed with
		// PushObject.
		LuaScriptMgr.PushObject(L, obj.newGetTowerBuff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_towerFixData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerFixData");
		// towerFixData and towerFixDataOld are both CALTAVIA.TowerAttrFixData and are exposed as
		// two independent fields, so Lua can read either one.
		LuaScriptMgr.PushObject(L, obj.towerFixData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_towerFixDataOld(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerFixDataOld");
		LuaScriptMgr.PushObject(L, obj.towerFixDataOld);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showTowerAttrUp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "showTowerAttrUp");
		LuaScriptMgr.Push(L, obj.showTowerAttrUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curTowerRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curTowerRank");
		// Reads the writable curTowerRank field. The capitalised CurTowerRank is a separate
		// read-only member, and SynTowerRank is the registered method that takes a tower rank int.
		LuaScriptMgr.Push(L, obj.curTowerRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_towerPointMaxHistoricalRecord(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerPointMaxHistoricalRecord");
		// A long, matching the GetLong call in its setter.
		LuaScriptMgr.Push(L, obj.towerPointMaxHistoricalRecord);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resetLevel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resetLevel");
		LuaScriptMgr.Push(L, obj.resetLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_towerResetCountToday(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerResetCountToday");
		// An int, set through the usual GetNumber truncation, and also handled by the
		// SynTowerResetCount method.
		LuaScriptMgr.Push(L, obj.towerResetCountToday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasPlayedEnterAnim(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hasPlayedEnterAnim");
		LuaScriptMgr.Push(L, obj.hasPlayedEnterAnim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasShowItemFadeIn(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hasShowItemFadeIn");
		LuaScriptMgr.Push(L, obj.hasShowItemFadeIn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurUserData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurUserData");
		// A CALTAVIA.DataArenaEnemyItem pushed with PushObject; it has the same type as the
		// entries in enemyDatas and curShowItemList.
		LuaScriptMgr.PushObject(L, obj.CurUserData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxPassedChapterId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MaxPassedChapterId");
		// Getter only; there is no set_MaxPassedChapterId, which matches the null setter in the
		// field table.
		LuaScriptMgr.Push(L, obj.MaxPassedChapterId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurRank");
		// Reads the capitalised CurRank member, which is distinct from the curRank field; Lua can
		// read this name but cannot assign it.
		LuaScriptMgr.Push(L, obj.CurRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurTowerRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurTowerRank");
		// Read-only counterpart to curTowerRank; no setter exists for this name.
		LuaScriptMgr.Push(L, obj.CurTowerRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasPlayCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hasPlayCount");
		// GetNumber returns a double, and the (int) cast truncates toward zero, so assigning 2.9
		// from Lua stores 2 and assigning -1.5 stores -1.
		obj.hasPlayCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_usedFreeRefreshBountyMissionCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "usedFreeRefreshBountyMissionCount");
		obj.usedFreeRefreshBountyMissionCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bountyMissionArray(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bountyMissionArray");
		// GetArrayObject converts the Lua value at slot 3 into a TrialBountyMissionItem array, and
		// the assignment replaces the field's array reference outright.
		obj.bountyMissionArray = LuaScriptMgr.GetArrayObject<CALTAVIA.TrialBountyMissionItem>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bountyMissionPurchaseCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bountyMissionPurchaseCount");
		obj.bountyMissionPurchaseCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastBountyMissionPlayCountRefreshTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastBountyMissionPlayCountRefreshTime");
		// Time values stored as long use GetLong directly rather than GetNumber followed by a
		// cast.
		obj.lastBountyMissionPlayCountRefreshTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bountyMissionTimeCountDownCompensateTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bountyMissionTimeCountDownCompensateTime");
		obj.bountyMissionTimeCountDownCompensateTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_totalBountyMissionStarCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "totalBountyMissionStarCount");
		// Same int truncation as set_hasPlayCount; a value of 7.8 from Lua is stored as 7.
		obj.totalBountyMissionStarCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curRank");
		// Writes only the lowercase curRank field; the read-only CurRank is not assigned by this
		// line.
		obj.curRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_highRankReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "highRankReward");
		obj.highRankReward = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastGetRewardTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastGetRewardTime");
		obj.lastGetRewardTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enemyDatas(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enemyDatas");
		// GetNetObject is given the exact generic type, and the result is cast back to that type,
		// so a C# object of any other type at slot 3 cannot pass the cast.
		obj.enemyDatas = (System.Collections.Generic.List<System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curShowItemList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curShowItemList");
		// Replaces curShowItemList alone; this setter changes neither enemyDatas nor
		// curShowGroupIndex.
		obj.curShowItemList = (System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curShowGroupIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curShowGroupIndex");
		// An int index, truncated from the Lua number like the other int setters.
		obj.curShowGroupIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightHistoryList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "fightHistoryList");
		// Replaces the whole history list with the converted List of
		// DataArenaFightHistoryItemData.
		obj.fightHistoryList = (System.Collections.Generic.List<CALTAVIA.DataArenaFightHistoryItemData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataArenaFightHistoryItemData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rankChanged(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rankChanged");
		// GetBoolean reads slot 3 as a boolean; the same call backs each bool field setter in this
		// class.
		obj.rankChanged = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showHistoryReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "showHistoryReward");
		obj.showHistoryReward = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_historyReward(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "historyReward");
		// Replaces the list of CALTAVIA.ConfBonus entries as a whole.
		obj.historyReward = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_arenaHighRankAwardGetIdList(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "arenaHighRankAwardGetIdList");
		// Assigning here swaps in a new List of int rather than adding to or merging with the
		// existing one.
		obj.arenaHighRankAwardGetIdList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastRequestTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastRequestTime");
		// The (System.DateTime) cast unboxes the returned object, and unboxing throws if that
		// object is null or is not a boxed DateTime.
		obj.lastRequestTime = (System.DateTime)LuaScriptMgr.GetNetObject(L, 3, typeof(System.DateTime));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastGetTowerRankRewardTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastGetTowerRankRewardTime");
		// Same unboxing rule as set_lastRequestTime.
		obj.lastGetTowerRankRewardTime = (System.DateTime)LuaScriptMgr.GetNetObject(L, 3, typeof(System.DateTime));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curDifficultyGrade(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curDifficultyGrade");
		// An int, truncated from the Lua number.
		obj.curDifficultyGrade = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cachedeChapterDataDic(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cachedeChapterDataDic");
		// Replaces the whole int to DataTowerChapterItem dictionary with the converted object.
		obj.cachedeChapterDataDic = (System.Collections.Generic.Dictionary<int, CALTAVIA.DataTowerChapterItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, CALTAVIA.DataTowerChapterItem>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_towerPointObtainedRecords(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerPointObtainedRecords");
		// Replaces the whole list with the converted List of int.
		obj.towerPointObtainedRecords = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playingTowerChapterId(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "playingTowerChapterId");
		// An int, truncated from the Lua number like the other int setters.
		obj.playingTowerChapterId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_inBattleWhileAcrossingDay(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "inBattleWhileAcrossingDay");
		obj.inBattleWhileAcrossingDay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastResetTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "lastResetTime");
		// A long read through GetLong, unlike the DateTime reset-related times above.
		obj.lastResetTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_totalTowerBuffDic(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "totalTowerBuffDic");
		// Replaces the whole int to TowerBuffData dictionary.
		obj.totalTowerBuffDic = (System.Collections.Generic.Dictionary<int, CALTAVIA.TowerBuffData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, CALTAVIA.TowerBuffData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroTowerBuffsCachedDic(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroTowerBuffsCachedDic");
		// Replaces the whole long-keyed dictionary of TowerBuffData lists.
		obj.heroTowerBuffsCachedDic = (System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<CALTAVIA.TowerBuffData>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<CALTAVIA.TowerBuffData>>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_newGetTowerBuff(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "newGetTowerBuff");
		// Casting null to a class type succeeds in C#, so if GetNetObject yields null, the field
		// is set to null.
		obj.newGetTowerBuff = (CALTAVIA.TowerBuffData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.TowerBuffData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_towerFixData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerFixData");
		// Replaces towerFixData only; towerFixDataOld is changed solely by its own setter.
		obj.towerFixData = (CALTAVIA.TowerAttrFixData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.TowerAttrFixData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_towerFixDataOld(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerFixDataOld");
		obj.towerFixDataOld = (CALTAVIA.TowerAttrFixData)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.TowerAttrFixData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showTowerAttrUp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "showTowerAttrUp");
		// A bool read through GetBoolean.
		obj.showTowerAttrUp = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curTowerRank(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "curTowerRank");
		// Writes the lowercase curTowerRank field; the read-only CurTowerRank is a separate
		// member.
		obj.curTowerRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_towerPointMaxHistoricalRecord(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerPointMaxHistoricalRecord");
		// A long read through GetLong.
		obj.towerPointMaxHistoricalRecord = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resetLevel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "resetLevel");
		// An int truncated from the Lua number.
		obj.resetLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_towerResetCountToday(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "towerResetCountToday");
		// An int truncated from the Lua number.
		obj.towerResetCountToday = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasPlayedEnterAnim(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hasPlayedEnterAnim");
		// A bool read through GetBoolean, like hasShowItemFadeIn below.
		obj.hasPlayedEnterAnim = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasShowItemFadeIn(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hasShowItemFadeIn");
		obj.hasShowItemFadeIn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurUserData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CurUserData");
		// CurUserData takes a DataArenaEnemyItem, the same type held in enemyDatas and
		// curShowItemList.
		obj.CurUserData = (CALTAVIA.DataArenaEnemyItem)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.DataArenaEnemyItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnemyDatasExisted(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the instance, with the registered name
		// FF.DataTrialRun passed alongside it.
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		bool o = obj.IsEnemyDatasExisted();
		// The bool result is pushed, and returning 1 gives Lua one boolean.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateCurUserData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// The Lua number is truncated to int and then cast to the enum. C# enum casts accept any
		// int, so 2.9 becomes position value 2 whether or not the enum names that value.
		CALTAVIA.BattlePositionType arg0 = (CALTAVIA.BattlePositionType)(int)LuaScriptMgr.GetNumber(L, 2);
		obj.UpdateCurUserData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCurUserData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// No arguments beyond self; the call is forwarded unchanged.
		obj.InitCurUserData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Forwards to DataTrialRun.Clear with no arguments beyond self.
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Converts slot 2 to a CALTAVIA.DataTrialLogin through GetNetObject and a cast, then
		// forwards it.
		CALTAVIA.DataTrialLogin arg0 = (CALTAVIA.DataTrialLogin)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.DataTrialLogin));
		obj.SetData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitBaseData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// No arguments beyond self; forwards to InitBaseData.
		obj.InitBaseData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitFakeData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// No arguments beyond self; forwards to InitFakeData.
		obj.InitFakeData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLoginRankValue(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// For obj:SetLoginRankValue(15), the 15 at slot 2 passes through GetNumber and the int
		// cast before it is forwarded.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetLoginRankValue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateFightEnd(IntPtr L) {
		// Three slots: self, an int, then a List of DataArenaFightHistoryItemData. On the Lua side
		// the call is written obj:UpdateFightEnd(number, list).
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<CALTAVIA.DataArenaFightHistoryItemData> arg1 = (System.Collections.Generic.List<CALTAVIA.DataArenaFightHistoryItemData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CALTAVIA.DataArenaFightHistoryItemData>));
		obj.UpdateFightEnd(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTopHistoryShowData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		System.Collections.Generic.List<CALTAVIA.ConfBonus> arg0 = (System.Collections.Generic.List<CALTAVIA.ConfBonus>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CALTAVIA.ConfBonus>));
		// Forwards a List of ConfBonus, the same type as the historyReward field.
		obj.SetTopHistoryShowData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRuntimeRankValue(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes an int rank, just as SetLoginRankValue does, but forwards to a different method.
		obj.SetRuntimeRankValue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SeteEnemyListData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// The argument has the same nested list type as the enemyDatas field and is converted in
		// one GetNetObject call.
		System.Collections.Generic.List<System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>> arg0 = (System.Collections.Generic.List<System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<System.Collections.Generic.List<CALTAVIA.DataArenaEnemyItem>>));
		obj.SeteEnemyListData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeCurShowEnemyGroup(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Takes nothing beyond self.
		obj.ChangeCurShowEnemyGroup();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynArenaHighRankIdList(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Forwards a List of int, the same type as arenaHighRankAwardGetIdList.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.SynArenaHighRankIdList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckArenaHighRankAwardHasGot(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes an int id and returns the method's bool as one Lua result.
		bool o = obj.CheckArenaHighRankAwardHasGot(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NeedFakeRankWhenFirstPlayArena(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Takes no argument beyond self and returns one boolean.
		bool o = obj.NeedFakeRankWhenFirstPlayArena();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FakeRank(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Forwards the truncated int from slot 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.FakeRank(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMissionItem(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Converts slot 2 with GetArrayObject into the same TrialBountyMissionItem array type as
		// bountyMissionArray.
		CALTAVIA.TrialBountyMissionItem[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.TrialBountyMissionItem>(L, 2);
		obj.SetMissionItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBountyMissionLastRefreshTime(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// The timestamp is read as a long from slot 2.
		long arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.SetBountyMissionLastRefreshTime(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynBountyMissionCountDungeonOver(IntPtr L) {
		// Four slots: self, an int at slot 2 and longs at slots 3 and 4. For example,
		// obj:SynBountyMissionCountDungeonOver(3, a, b) forwards 3, a and b in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = LuaScriptMgr.GetLong(L, 3);
		long arg2 = LuaScriptMgr.GetLong(L, 4);
		obj.SynBountyMissionCountDungeonOver(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBountyMissionCanPlayCount(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetBountyMissionCanPlayCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHaveUsedFreeRefreshenBountyMissionCount(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetHaveUsedFreeRefreshenBountyMissionCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynBountyMissionCount(IntPtr L) {
		// Five slots: two ints at slots 2 and 3, then two longs at slots 4 and 5, forwarded in
		// stack order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		long arg2 = LuaScriptMgr.GetLong(L, 4);
		long arg3 = LuaScriptMgr.GetLong(L, 5);
		obj.SynBountyMissionCount(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateTowerFixDataFightIndex(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Takes nothing beyond self.
		obj.UpdateTowerFixDataFightIndex();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynTowerHighPointHasGotIdList(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Forwards a List of int, the same type as towerPointObtainedRecords.
		System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
		obj.SynTowerHighPointHasGotIdList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynTowerRank(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Forwards the int and returns the method's bool as one Lua result.
		bool o = obj.SynTowerRank(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynTowerChapterData(IntPtr L) {
		// The floor list must be a List of LANRAREL.Realm.GTowerFloor objects, and the chapter number
		// comes before it.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<LANRAREL.Realm.GTowerFloor> arg1 = (System.Collections.Generic.List<LANRAREL.Realm.GTowerFloor>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GTowerFloor>));
		// Passes both values straight through; apart from the type conversion, the wrapper
		// performs no check on the int or on the list contents.
		obj.SynTowerChapterData(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTowerPointMissionFinishState(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes an int and returns one boolean to Lua.
		bool o = obj.GetTowerPointMissionFinishState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateTowerChapterState(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a boolean and forwarded after the int from slot 2.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.UpdateTowerChapterState(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateNewTowerGetBuffData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Takes nothing beyond self.
		obj.UpdateNewTowerGetBuffData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynTowerBuffChooseRes(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read as a long, the same width used for the keys of heroTowerBuffsCachedDic.
		long arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SynTowerBuffChooseRes(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynTowerResetCount(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Forwards an int truncated from slot 2.
		obj.SynTowerResetCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HandleDebugCommandData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.DataTrialRun obj = (CALTAVIA.DataTrialRun)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.DataTrialRun");
		// Converts slot 2 to LANRAREL.Realm.DebugCommand_Re through GetNetObject and a cast, then
		// forwards it.
		LANRAREL.Realm.DebugCommand_Re arg0 = (LANRAREL.Realm.DebugCommand_Re)LuaScriptMgr.GetNetObject(L, 2, typeof(LANRAREL.Realm.DebugCommand_Re));
		obj.HandleDebugCommandData(arg0);
		return 0;
	}
}
