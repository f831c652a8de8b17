/*
 * Makes CALTAVIA.RoleMan usable from Lua scripts as the library "FF.RoleMan", mapping each
 * Lua-visible name to a static callback that works on the Lua stack. Register builds two tables,
 * one of callable methods and one of fields with a getter and an optional setter, and hands both
 * to LuaScriptMgr.RegisterLib. Most callbacks follow one path: read the target RoleMan from stack
 * index 1, convert the other stack slots to C# types, call the matching RoleMan member, push any
 * result, and return how many values they pushed. The only state the class keeps is the static
 * classType, read by GetClassType, and Register has to run on a Lua state before scripts there can
 * reach any callback.
 */
using System;
using LuaInterface;

/// <summary>
/// All members are static and the wrapper keeps no per-object data; each callback finds the RoleMan
/// it works on in the Lua stack it is given.
/// </summary>
public class FF_RoleManWrap
{
	/// <summary>
	/// Called for each Lua state L that should see FF.RoleMan. Only the names listed in the two
	/// arrays below are reachable from Lua, so a RoleMan member added to the Lua side needs both a
	/// callback in this class and an entry here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs the name Lua scripts call with its callback. Some names cover C#
		// overloads: "AddMoney" and "AddMoney__MoneyType_Int64" both read the amount as Int64,
		// "AddMoney__MoneyType_Int32" reads it as Int32, and "AddBonus" chooses between a single
		// ConfBonus and an array at run time while the two suffixed AddBonus names fix one form.
		// "New" maps to the constructor callback.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("GetRole", GetRole),
			new LuaMethod("GetLevel", GetLevel),
			new LuaMethod("GetSpirit", GetSpirit),
			new LuaMethod("GetStamina", GetStamina),
			new LuaMethod("GetFightPowerLevel", GetFightPowerLevel),
			new LuaMethod("IsCellphoneBind", IsCellphoneBind),
			new LuaMethod("GetChatEnergy", GetChatEnergy),
			new LuaMethod("GetSkillPoint", GetSkillPoint),
			new LuaMethod("GetActivityPoint", GetActivityPoint),
			new LuaMethod("GetAchievementPoint", GetAchievementPoint),
			new LuaMethod("GetCurTowerPoint", GetCurTowerPoint),
			new LuaMethod("GetFeaturePoint", GetFeaturePoint),
			new LuaMethod("GetOpenServerTime", GetOpenServerTime),
			new LuaMethod("AddPrestige", AddPrestige),
			new LuaMethod("UpdatePrestigeLevel", UpdatePrestigeLevel),
			new LuaMethod("GetPrestige", GetPrestige),
			new LuaMethod("GetPrestigeLevel", GetPrestigeLevel),
			new LuaMethod("GetCaptainElementPrestigeStatistics", GetCaptainElementPrestigeStatistics),
			new LuaMethod("SetChargePoint", SetChargePoint),
			new LuaMethod("SetChargeId", SetChargeId),
			new LuaMethod("SetChargeIdTime", SetChargeIdTime),
			new LuaMethod("HasRoleName", HasRoleName),
			new LuaMethod("GetHeroLotteryStatistics", GetHeroLotteryStatistics),
			new LuaMethod("HasFreeLotteryOpportunity", HasFreeLotteryOpportunity),
			new LuaMethod("GetAllHeroLotteryTimes", GetAllHeroLotteryTimes),
			new LuaMethod("GetHeroMoneyLotteryTimes", GetHeroMoneyLotteryTimes),
			new LuaMethod("GetHeroCashLotteryTimes", GetHeroCashLotteryTimes),
			new LuaMethod("AddEquipmentLotteryWholeCount", AddEquipmentLotteryWholeCount),
			new LuaMethod("AddPetLotteryWholeCount", AddPetLotteryWholeCount),
			new LuaMethod("AddGemLotteryWholeCount", AddGemLotteryWholeCount),
			new LuaMethod("AddFarmHelpFriendHistoryNum", AddFarmHelpFriendHistoryNum),
			new LuaMethod("AddFactionTrainingHelpOtherHistoryNum", AddFactionTrainingHelpOtherHistoryNum),
			new LuaMethod("AddChargePoint", AddChargePoint),
			new LuaMethod("AddBountyMissionStarHistoryCount", AddBountyMissionStarHistoryCount),
			new LuaMethod("AddTournamentWinCount", AddTournamentWinCount),
			new LuaMethod("AddFactionRoutineDungeonFatalCount", AddFactionRoutineDungeonFatalCount),
			new LuaMethod("AddFarmTotalSecond", AddFarmTotalSecond),
			new LuaMethod("TryResetFriendHistoryMaxCount", TryResetFriendHistoryMaxCount),
			new LuaMethod("BroadCastChangeEvent", BroadCastChangeEvent),
			new LuaMethod("BroadCaseActivityPointChangeEvent", BroadCaseActivityPointChangeEvent),
			new LuaMethod("BroadCastAchievementPointChangeEvent", BroadCastAchievementPointChangeEvent),
			new LuaMethod("AddExp", AddExp),
			new LuaMethod("SetVIP", SetVIP),
			new LuaMethod("AddSpecificalBonus", AddSpecificalBonus),
			new LuaMethod("SetCashWithoutBroadcast", SetCashWithoutBroadcast),
			new LuaMethod("AddMoney", AddMoney),
			new LuaMethod("AddActivityPoint", AddActivityPoint),
			new LuaMethod("AddAchievementPoint", AddAchievementPoint),
			new LuaMethod("AddTowerPoint", AddTowerPoint),
			new LuaMethod("SynTowerPoint", SynTowerPoint),
			new LuaMethod("AddFeaturePoint", AddFeaturePoint),
			new LuaMethod("AddBonus", AddBonus),
			new LuaMethod("SetPhoneNumber", SetPhoneNumber),
			new LuaMethod("SetSpirit", SetSpirit),
			new LuaMethod("SetStamina", SetStamina),
			new LuaMethod("SetChatEnergy", SetChatEnergy),
			new LuaMethod("SetSkillPoint", SetSkillPoint),
			new LuaMethod("SynSpecificalBonus", SynSpecificalBonus),
			new LuaMethod("GetRoleImageData", GetRoleImageData),
			new LuaMethod("SynSpecificalBonusChanged", SynSpecificalBonusChanged),
			new LuaMethod("ReachedMaxSpirit", ReachedMaxSpirit),
			new LuaMethod("ReachedMaxStamina", ReachedMaxStamina),
			new LuaMethod("ReachedMaxSkillPoint", ReachedMaxSkillPoint),
			new LuaMethod("RoleLevelUp", RoleLevelUp),
			new LuaMethod("GetReachMaxSpriteTime", GetReachMaxSpriteTime),
			new LuaMethod("GetReachMaxStaminaTime", GetReachMaxStaminaTime),
			new LuaMethod("GetReachMaxSkillPointTime", GetReachMaxSkillPointTime),
			new LuaMethod("GetRoleRenameCost", GetRoleRenameCost),
			new LuaMethod("IsNowChangeNPCMatchElement", IsNowChangeNPCMatchElement),
			new LuaMethod("AddMoney__MoneyType_Int64", AddMoney__MoneyType_Int64),
			new LuaMethod("AddMoney__MoneyType_Int32", AddMoney__MoneyType_Int32),
			new LuaMethod("AddBonus__ConfBonus", AddBonus__ConfBonus),
			new LuaMethod("AddBonus__ConfBonusArray", AddBonus__ConfBonusArray),
			new LuaMethod("New", _CreateFF_RoleMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Fields are read and assigned from Lua like plain properties, for example role.Money or
		// role.StockFund = 5. An entry with a null setter has no write path in this wrapper, so
		// assigning that field from Lua does not reach RoleMan through here. The On... entries
		// hold callbacks, and their setters accept either a Lua function or a C# delegate object.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnRoleStatusChange", get_OnRoleStatusChange, set_OnRoleStatusChange),
			new LuaField("OnSkillPointChanged", get_OnSkillPointChanged, set_OnSkillPointChanged),
			new LuaField("OnAchievementPointChange", get_OnAchievementPointChange, set_OnAchievementPointChange),
			new LuaField("OnRoomInfoChange", get_OnRoomInfoChange, set_OnRoomInfoChange),
			new LuaField("OnRoleLevelUp", get_OnRoleLevelUp, set_OnRoleLevelUp),
			new LuaField("OnActivityPointChange", get_OnActivityPointChange, set_OnActivityPointChange),
			new LuaField("enableBroadCastChangeEvent", get_enableBroadCastChangeEvent, set_enableBroadCastChangeEvent),
			new LuaField("IsFirstLoginToday", get_IsFirstLoginToday, set_IsFirstLoginToday),
			new LuaField("ChargeStatus", get_ChargeStatus, set_ChargeStatus),
			new LuaField("RoleId", get_RoleId, null),
			new LuaField("OnlineDayCount", get_OnlineDayCount, null),
			new LuaField("Money", get_Money, null),
			new LuaField("Cash", get_Cash, null),
			new LuaField("Exp", get_Exp, null),
			new LuaField("ArenaMoney", get_ArenaMoney, null),
			new LuaField("MysteriousMoney", get_MysteriousMoney, null),
			new LuaField("SuperWeaponMoney", get_SuperWeaponMoney, null),
			new LuaField("StockFund", get_StockFund, set_StockFund),
			new LuaField("PetCoin", get_PetCoin, set_PetCoin),
			new LuaField("TowerMoney", get_TowerMoney, null),
			new LuaField("FactionMoney", get_FactionMoney, null),
			new LuaField("ChangeNPCId", get_ChangeNPCId, null),
			new LuaField("ChangeCardId", get_ChangeCardId, null),
			new LuaField("ChargePoint", get_ChargePoint, null),
			new LuaField("GemCoin", get_GemCoin, null),
			new LuaField("SummonCoin", get_SummonCoin, null),
			new LuaField("ChargeId", get_ChargeId, null),
			new LuaField("GemLotteryTotalCount", get_GemLotteryTotalCount, null),
			new LuaField("FreeLotteryCountWithoutClean", get_FreeLotteryCountWithoutClean, null),
			new LuaField("EquipmentLotteryTotalCount", get_EquipmentLotteryTotalCount, null),
			new LuaField("PetLotteryTotalCount", get_PetLotteryTotalCount, null),
			new LuaField("FarmHelpFriendHistoryNum", get_FarmHelpFriendHistoryNum, null),
			new LuaField("FactionTrainingHelpOtherHistoryNum", get_FactionTrainingHelpOtherHistoryNum, null),
			new LuaField("ChargeIdTime", get_ChargeIdTime, null),
			new LuaField("CrossServerBattleHonor", get_CrossServerBattleHonor, null),
			new LuaField("CrossServerBattleBattleValue", get_CrossServerBattleBattleValue, null),
			new LuaField("HeroFashionStrengthenLevel", get_HeroFashionStrengthenLevel, set_HeroFashionStrengthenLevel),
			new LuaField("FactionTechPoint", get_FactionTechPoint, set_FactionTechPoint),
			new LuaField("FactionGamblingTodaySendPacketCount", get_FactionGamblingTodaySendPacketCount, set_FactionGamblingTodaySendPacketCount),
			new LuaField("FactionGamblingDiamondEndTime", get_FactionGamblingDiamondEndTime, set_FactionGamblingDiamondEndTime),
			new LuaField("FactionGamblingDiamondTodaySentCount", get_FactionGamblingDiamondTodaySentCount, set_FactionGamblingDiamondTodaySentCount),
			new LuaField("FactionWarPointsToday", get_FactionWarPointsToday, null),
			new LuaField("FactionWarPointsAccmulated", get_FactionWarPointsAccmulated, null),
			new LuaField("CardExchangeCount", get_CardExchangeCount, set_CardExchangeCount),
			new LuaField("CardSysExchangeCounts", get_CardSysExchangeCounts, set_CardSysExchangeCounts),
			new LuaField("CardFriendExchangeDailyCount", get_CardFriendExchangeDailyCount, set_CardFriendExchangeDailyCount),
			new LuaField("LastAcrossDayRefreshTime", get_LastAcrossDayRefreshTime, set_LastAcrossDayRefreshTime),
			new LuaField("EidolonActivationCoin", get_EidolonActivationCoin, null),
			new LuaField("FarmTotalSecond", get_FarmTotalSecond, null),
			new LuaField("HistoryFactionRoutineDungeonFatalCount", get_HistoryFactionRoutineDungeonFatalCount, null),
			new LuaField("TournamentWinCount", get_TournamentWinCount, null),
			new LuaField("BountyMissionStarHistoryCount", get_BountyMissionStarHistoryCount, null),
			new LuaField("FriendHistoryMaxCount", get_FriendHistoryMaxCount, null),
		};

		// Registers both tables under the dotted name "FF.RoleMan" and ties them to
		// typeof(CALTAVIA.RoleMan); typeof(CALTAVIA.Bean<CALTAVIA.RoleMan>) is passed as the
		// further type argument RegisterLib takes next to the class type.
		LuaScriptMgr.RegisterLib(L, "FF.RoleMan", typeof(CALTAVIA.RoleMan), regs, fields, typeof(CALTAVIA.Bean<CALTAVIA.RoleMan>));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls back into; under Mono's
	/// ahead-of-time compilation such callbacks need it, and each callback in this class carries it
	/// with the LuaCSFunction delegate type. This one serves FF.RoleMan.New and builds a RoleMan
	/// with its parameterless constructor only when the call has no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_RoleMan(IntPtr L)
	{
		// lua_gettop returns the index of the top stack slot, which equals the number of arguments
		// of this call. Calling with a colon, as FF.RoleMan:New(), passes the library table as an
		// extra first argument, making count 1 and taking the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CALTAVIA.RoleMan obj = new CALTAVIA.RoleMan();
			// PushObject places the new RoleMan on the stack, and the return of 1 tells Lua that
			// one result is there to take.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In the Lua C API luaL_error raises an error and does not return normally; the return
			// 0 after it only gives the C# method a value on that path.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RoleMan.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type object held in classType, so Lua code can get hold of the C# type
	/// RoleMan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is a static field initialised at the end of the class; C# runs that
		// initialiser before the field is first read, so it is set when this runs.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getters share this form: Lua's index lookup calls them with the RoleMan at stack index
	/// 1, they check it, push the member's current value and return 1 for one result. For delegate
	/// fields such as this one, the value pushed is the delegate object stored on RoleMan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleStatusChange(IntPtr L)
	{
		// Slot 1 holds the object whose field is being read; the cast on the next line throws
		// InvalidCastException if that object is some other C# type, while a null result passes
		// the cast and meets the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		// The field name is passed so the error names the member that was read on a null target.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRoleStatusChange");
		LuaScriptMgr.Push(L, obj.OnRoleStatusChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSkillPointChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnSkillPointChanged");
		LuaScriptMgr.Push(L, obj.OnSkillPointChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnAchievementPointChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAchievementPointChange");
		LuaScriptMgr.Push(L, obj.OnAchievementPointChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoomInfoChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRoomInfoChange");
		LuaScriptMgr.Push(L, obj.OnRoomInfoChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnRoleLevelUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRoleLevelUp");
		LuaScriptMgr.Push(L, obj.OnRoleLevelUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnActivityPointChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnActivityPointChange");
		LuaScriptMgr.Push(L, obj.OnActivityPointChange);
		return 1;
	}

	/// <summary>
	/// enableBroadCastChangeEvent has both a getter and a setter, so Lua can read and switch the
	/// flag directly; its effect lies inside RoleMan.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableBroadCastChangeEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enableBroadCastChangeEvent");
		LuaScriptMgr.Push(L, obj.enableBroadCastChangeEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFirstLoginToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsFirstLoginToday");
		LuaScriptMgr.Push(L, obj.IsFirstLoginToday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargeStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeStatus");
		// ChargeStatus is a CALTAVIA.DataRoleRun.CashStatus enum; it is cast to int so Lua gets a
		// plain number, and set_ChargeStatus casts a number back the same way, so Lua code works
		// with the enum's numeric values.
		LuaScriptMgr.Push(L, (int)obj.ChargeStatus);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RoleId");
		// RoleId, like most of the counters and currencies below, has only a getter in the field
		// table, so Lua can read it but this wrapper gives no way to assign it.
		LuaScriptMgr.Push(L, obj.RoleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnlineDayCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnlineDayCount");
		LuaScriptMgr.Push(L, obj.OnlineDayCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Money");
		LuaScriptMgr.Push(L, obj.Money);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cash(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Cash");
		LuaScriptMgr.Push(L, obj.Cash);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Exp");
		LuaScriptMgr.Push(L, obj.Exp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArenaMoney(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ArenaMoney");
		LuaScriptMgr.Push(L, obj.ArenaMoney);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MysteriousMoney(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "MysteriousMoney");
		LuaScriptMgr.Push(L, obj.MysteriousMoney);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SuperWeaponMoney(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SuperWeaponMoney");
		LuaScriptMgr.Push(L, obj.SuperWeaponMoney);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StockFund(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StockFund");
		// StockFund, unlike Money or Cash next to it, also has a registered setter, so Lua can
		// both read it and assign it directly.
		LuaScriptMgr.Push(L, obj.StockFund);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PetCoin");
		LuaScriptMgr.Push(L, obj.PetCoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TowerMoney(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TowerMoney");
		LuaScriptMgr.Push(L, obj.TowerMoney);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionMoney(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionMoney");
		LuaScriptMgr.Push(L, obj.FactionMoney);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeNPCId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChangeNPCId");
		LuaScriptMgr.Push(L, obj.ChangeNPCId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeCardId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChangeCardId");
		LuaScriptMgr.Push(L, obj.ChangeCardId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargePoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargePoint");
		LuaScriptMgr.Push(L, obj.ChargePoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GemCoin");
		LuaScriptMgr.Push(L, obj.GemCoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SummonCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SummonCoin");
		LuaScriptMgr.Push(L, obj.SummonCoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargeId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeId");
		LuaScriptMgr.Push(L, obj.ChargeId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemLotteryTotalCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GemLotteryTotalCount");
		LuaScriptMgr.Push(L, obj.GemLotteryTotalCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeLotteryCountWithoutClean(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FreeLotteryCountWithoutClean");
		LuaScriptMgr.Push(L, obj.FreeLotteryCountWithoutClean);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmentLotteryTotalCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EquipmentLotteryTotalCount");
		LuaScriptMgr.Push(L, obj.EquipmentLotteryTotalCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetLotteryTotalCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PetLotteryTotalCount");
		LuaScriptMgr.Push(L, obj.PetLotteryTotalCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FarmHelpFriendHistoryNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FarmHelpFriendHistoryNum");
		LuaScriptMgr.Push(L, obj.FarmHelpFriendHistoryNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionTrainingHelpOtherHistoryNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionTrainingHelpOtherHistoryNum");
		LuaScriptMgr.Push(L, obj.FactionTrainingHelpOtherHistoryNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChargeIdTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeIdTime");
		LuaScriptMgr.Push(L, obj.ChargeIdTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossServerBattleHonor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CrossServerBattleHonor");
		LuaScriptMgr.Push(L, obj.CrossServerBattleHonor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossServerBattleBattleValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CrossServerBattleBattleValue");
		LuaScriptMgr.Push(L, obj.CrossServerBattleBattleValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroFashionStrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HeroFashionStrengthenLevel");
		LuaScriptMgr.Push(L, obj.HeroFashionStrengthenLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionTechPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionTechPoint");
		LuaScriptMgr.Push(L, obj.FactionTechPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionGamblingTodaySendPacketCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionGamblingTodaySendPacketCount");
		LuaScriptMgr.Push(L, obj.FactionGamblingTodaySendPacketCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionGamblingDiamondEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionGamblingDiamondEndTime");
		// FactionGamblingDiamondEndTime is a 64-bit value; its setter reads it with GetLong rather
		// than through a double-to-int cast, so it is not cut down to the Int32 range.
		LuaScriptMgr.Push(L, obj.FactionGamblingDiamondEndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionGamblingDiamondTodaySentCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionGamblingDiamondTodaySentCount");
		LuaScriptMgr.Push(L, obj.FactionGamblingDiamondTodaySentCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionWarPointsToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionWarPointsToday");
		LuaScriptMgr.Push(L, obj.FactionWarPointsToday);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FactionWarPointsAccmulated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionWarPointsAccmulated");
		LuaScriptMgr.Push(L, obj.FactionWarPointsAccmulated);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CardExchangeCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CardExchangeCount");
		LuaScriptMgr.Push(L, obj.CardExchangeCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CardSysExchangeCounts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CardSysExchangeCounts");
		// CardSysExchangeCounts is a Dictionary<int, int> and is pushed with PushDictionary rather
		// than Push; its setter reads the new value back with GetNetObject as a Dictionary<int,
		// int>.
		LuaScriptMgr.PushDictionary(L, obj.CardSysExchangeCounts);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CardFriendExchangeDailyCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CardFriendExchangeDailyCount");
		LuaScriptMgr.Push(L, obj.CardFriendExchangeDailyCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastAcrossDayRefreshTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastAcrossDayRefreshTime");
		LuaScriptMgr.Push(L, obj.LastAcrossDayRefreshTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EidolonActivationCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EidolonActivationCoin");
		LuaScriptMgr.Push(L, obj.EidolonActivationCoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FarmTotalSecond(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FarmTotalSecond");
		LuaScriptMgr.Push(L, obj.FarmTotalSecond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HistoryFactionRoutineDungeonFatalCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HistoryFactionRoutineDungeonFatalCount");
		LuaScriptMgr.Push(L, obj.HistoryFactionRoutineDungeonFatalCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TournamentWinCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "TournamentWinCount");
		LuaScriptMgr.Push(L, obj.TournamentWinCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BountyMissionStarHistoryCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "BountyMissionStarHistoryCount");
		LuaScriptMgr.Push(L, obj.BountyMissionStarHistoryCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FriendHistoryMaxCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FriendHistoryMaxCount");
		LuaScriptMgr.Push(L, obj.FriendHistoryMaxCount);
		return 1;
	}

	/// <summary>
	/// Delegate-field setters share this form: Lua's assignment lookup passes the target at stack
	/// index 1, the field name at 2 and the new value at 3. A value that is not a Lua function is
	/// fetched as a C# FFAction and stored as it is; a Lua function is wrapped in a C# closure, so
	/// the field receives an FFAction in both cases. Returning 0 means nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleStatusChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRoleStatusChange");
		// Only the Lua type of slot 3 picks the branch; nil is not LUA_TFUNCTION, so assigning nil
		// goes to the first branch.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 // GetNetObject is asked for an FFAction, so a C# delegate already held by Lua can be
			 // stored directly; the cast throws InvalidCastException if GetNetObject yields an
			 // object of another type.
			 obj.OnRoleStatusChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			// ToLuaFunction wraps the function in slot 3 in a LuaFunction object, and the closure
			// below captures that object for later calls.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each time RoleMan invokes this delegate the captured Lua function runs once, with no
			// arguments because FFAction has no parameters.
			obj.OnRoleStatusChange = () =>
			{
				// The lambda ignores any value Call gives back, matching the void FFAction.
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSkillPointChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnSkillPointChanged");
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnSkillPointChanged = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnSkillPointChanged = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnAchievementPointChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnAchievementPointChange");
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnAchievementPointChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnAchievementPointChange = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoomInfoChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRoomInfoChange");
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.OnRoomInfoChange = (CALTAVIA.FFAction)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnRoomInfoChange = () =>
			{
				func.Call();
			};
		}

		return 0;
	}

	/// <summary>
	/// Works like the other delegate setters, except that FFAction&lt;RoleLevelUpInfo&gt; carries
	/// one argument, so the Lua function is called through the BeginPCall, PCall, EndPCall sequence
	/// with the RoleLevelUpInfo pushed as its only argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnRoleLevelUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnRoleLevelUp");
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 // The type passed to GetNetObject has to name the exact delegate type,
			 // FFAction<RoleLevelUpInfo>, or the cast on this line fails.
			 obj.OnRoleLevelUp = (CALTAVIA.FFAction<CALTAVIA.RoleLevelUpInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<CALTAVIA.RoleLevelUpInfo>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure uses the L captured when the setter ran, so the Lua function is later
			// called on that same state.
			obj.OnRoleLevelUp = (param0) =>
			{
				// The order matters: BeginPCall first, giving the stack top before the call, then
				// the argument pushes, then PCall with the number of pushed arguments, and last
				// EndPCall with the same top value.
				int top = func.BeginPCall();
				// The count given to PCall must match the pushes made after BeginPCall; here one
				// object push goes with PCall(top, 1).
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnActivityPointChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "OnActivityPointChange");
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 // As for the other callback fields, a C# FFAction<int, int> can be assigned directly;
			 // only a Lua function gets the two-argument wrapper below.
			 obj.OnActivityPointChange = (CALTAVIA.FFAction<int, int>)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFAction<int, int>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The two ints are pushed in order, so the Lua function receives param0 first and
			// param1 second, and PCall(top, 2) matches those two pushes. Changing the delegate's
			// number of parameters means changing both the pushes and this count.
			obj.OnActivityPointChange = (param0,param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// Plain value setters read the new value from stack index 3 and assign it directly; unlike the
	/// getters they push nothing and return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableBroadCastChangeEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enableBroadCastChangeEvent");
		// GetBoolean converts slot 3 to a C# bool for the flag.
		obj.enableBroadCastChangeEvent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFirstLoginToday(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsFirstLoginToday");
		obj.IsFirstLoginToday = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChargeStatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ChargeStatus");
		// The Lua number is first truncated to int, then cast to CashStatus; C# does not check
		// that an int names an enum member, so a number such as 99 is stored as CashStatus value
		// 99, and 1.9 becomes 1 before the enum cast.
		obj.ChargeStatus = (CALTAVIA.DataRoleRun.CashStatus)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StockFund(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "StockFund");
		// GetNumber gives a double, and the (int) cast drops the fraction toward zero: 7.8 becomes
		// 7 and -2.5 becomes -2. Every Int32 argument and field in this class is read with this
		// same cast.
		obj.StockFund = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetCoin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "PetCoin");
		obj.PetCoin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroFashionStrengthenLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HeroFashionStrengthenLevel");
		obj.HeroFashionStrengthenLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionTechPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionTechPoint");
		obj.FactionTechPoint = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionGamblingTodaySendPacketCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionGamblingTodaySendPacketCount");
		obj.FactionGamblingTodaySendPacketCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionGamblingDiamondEndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionGamblingDiamondEndTime");
		// GetLong reads slot 3 as an Int64, the form used for every Int64 value in this class,
		// instead of the double-to-int cast used for Int32 values.
		obj.FactionGamblingDiamondEndTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FactionGamblingDiamondTodaySentCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "FactionGamblingDiamondTodaySentCount");
		obj.FactionGamblingDiamondTodaySentCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardExchangeCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CardExchangeCount");
		obj.CardExchangeCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardSysExchangeCounts(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CardSysExchangeCounts");
		// The dictionary reference on RoleMan is replaced by the object from slot 3; entries are
		// not merged into the dictionary held before.
		obj.CardSysExchangeCounts = (System.Collections.Generic.Dictionary<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardFriendExchangeDailyCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CardFriendExchangeDailyCount");
		obj.CardFriendExchangeDailyCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastAcrossDayRefreshTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LastAcrossDayRefreshTime");
		obj.LastAcrossDayRefreshTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Method callbacks share this form: CheckArgsCount checks the number of stack values, which
	/// includes the RoleMan itself, so a method with n parameters expects n + 1; GetNetObjectSelf
	/// then reads the RoleMan from slot 1, given the library name "FF.RoleMan", and arguments
	/// follow from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		// The colon form role:OnInit() puts role in slot 1 and gives a count of 1; the dot form
		// role.OnInit() passes nothing and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// OnInit returns nothing, so the callback returns 0 and Lua gets no result.
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRole(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// The DataRoleRun returned by RoleMan is pushed with PushObject, the call this class uses
		// for class-typed results.
		CALTAVIA.DataRoleRun o = obj.GetRole();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpirit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetSpirit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStamina(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetStamina();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFightPowerLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetFightPowerLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCellphoneBind(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Boolean o = obj.IsCellphoneBind();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChatEnergy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetChatEnergy();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetSkillPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActivityPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetActivityPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAchievementPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetAchievementPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurTowerPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// GetCurTowerPoint, like GetOpenServerTime below, returns an Int64 and is pushed through
		// the Int64 overload of Push; Int32 results elsewhere go through the Int32 overload.
		System.Int64 o = obj.GetCurTowerPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFeaturePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetFeaturePoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOpenServerTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int64 o = obj.GetOpenServerTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes three stack values: the RoleMan, a number cast to CALTAVIA.HeroElement and an Int32
	/// amount, so role:AddPrestige(2, 50) passes HeroElement value 2 and the amount 50.
	/// UpdatePrestigeLevel below reads its arguments in exactly the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPrestige(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// The double from GetNumber is converted to the enum through its underlying type, dropping
		// any fraction; nothing checks that the number names a HeroElement member.
		CALTAVIA.HeroElement arg0 = (CALTAVIA.HeroElement)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.AddPrestige(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdatePrestigeLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.HeroElement arg0 = (CALTAVIA.HeroElement)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.UpdatePrestigeLevel(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrestige(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.HeroElement arg0 = (CALTAVIA.HeroElement)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetPrestige(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPrestigeLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.HeroElement arg0 = (CALTAVIA.HeroElement)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetPrestigeLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCaptainElementPrestigeStatistics(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.HeroElement arg0 = (CALTAVIA.HeroElement)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.CaptainElementPrestigeStatistic o = obj.GetCaptainElementPrestigeStatistics(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChargePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.SetChargePoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChargeId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.SetChargeId(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChargeIdTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// SetChargeIdTime reads its value as Int64 with GetLong, while SetChargeId and
		// SetChargePoint above take truncated Int32 values.
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.SetChargeIdTime(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasRoleName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Boolean o = obj.HasRoleName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroLotteryStatistics(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.LotteryCurrencyMode arg0 = (CALTAVIA.LotteryCurrencyMode)LuaScriptMgr.GetNumber(L, 2);
		// The currency mode number becomes a LotteryCurrencyMode value with no range check, and
		// the statistic object RoleMan returns for it is pushed with PushObject.
		CALTAVIA.HeroLotteryStatistic o = obj.GetHeroLotteryStatistics(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The C# method has an out Int32 parameter that Lua cannot pass, so the wrapper hands it back
	/// as a second result: local ok, n = role:HasFreeLotteryOpportunity(nil, mode). CheckArgsCount
	/// still requires three values; slot 2 is not read, and the currency mode is taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasFreeLotteryOpportunity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0;
		// Slot 3 is used because slot 2 matches the position of the out parameter in the C#
		// signature.
		CALTAVIA.LotteryCurrencyMode arg1 = (CALTAVIA.LotteryCurrencyMode)LuaScriptMgr.GetNumber(L, 3);
		// arg0 is declared above without a value; C# requires the called method to assign an out
		// parameter before returning, so it is set when the push below reads it.
		System.Boolean o = obj.HasFreeLotteryOpportunity(out arg0,arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg0);
		// Two values were pushed, the bool result first and the out value second, so 2 is returned
		// and Lua receives them in that order.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllHeroLotteryTimes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetAllHeroLotteryTimes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroMoneyLotteryTimes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetHeroMoneyLotteryTimes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroCashLotteryTimes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 o = obj.GetHeroCashLotteryTimes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One Int32 argument, truncated from the Lua number, is forwarded as it is; the wrapper
	/// applies no range check, so zero or negative amounts reach RoleMan unchanged. The other
	/// single-count Add callbacks down to AddFactionRoutineDungeonFatalCount work the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEquipmentLotteryWholeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddEquipmentLotteryWholeCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPetLotteryWholeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddPetLotteryWholeCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddGemLotteryWholeCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddGemLotteryWholeCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFarmHelpFriendHistoryNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddFarmHelpFriendHistoryNum(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFactionTrainingHelpOtherHistoryNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddFactionTrainingHelpOtherHistoryNum(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChargePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddChargePoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBountyMissionStarHistoryCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddBountyMissionStarHistoryCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTournamentWinCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddTournamentWinCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFactionRoutineDungeonFatalCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddFactionRoutineDungeonFatalCount(arg0);
		return 0;
	}

	/// <summary>
	/// Unlike the counters above it, AddFarmTotalSecond takes an Int64, read with GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFarmTotalSecond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.AddFarmTotalSecond(arg0);
		return 0;
	}

	/// <summary>
	/// The Int32 is forwarded to RoleMan and the callback returns no result, so Lua gets no report
	/// of what RoleMan did with the value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryResetFriendHistoryMaxCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.TryResetFriendHistoryMaxCount(arg0);
		return 0;
	}

	/// <summary>
	/// Takes no argument beyond the RoleMan and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastChangeEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		obj.BroadCastChangeEvent();
		return 0;
	}

	/// <summary>
	/// Forwards two truncated Int32 values in the order they appear on the stack, slot 2 as the
	/// first argument and slot 3 as the second; Lua scripts must use this exact registered name to
	/// reach it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCaseActivityPointChangeEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.BroadCaseActivityPointChangeEvent(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BroadCastAchievementPointChangeEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		obj.BroadCastAchievementPointChangeEvent();
		return 0;
	}

	/// <summary>
	/// Experience is read as an Int64 with GetLong, so amounts above the Int32 range are not cut by
	/// an int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddExp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.AddExp(arg0);
		return 0;
	}

	/// <summary>
	/// Two Int32 values, both truncated from Lua numbers, are forwarded in order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVIP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.SetVIP(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSpecificalBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// Slot 2 must hold a .NET List<GSpecificalBonus>; it is fetched with GetNetObject for that
		// list type and cast before being passed on.
		System.Collections.Generic.List<LANRAREL.Realm.GSpecificalBonus> arg0 = (System.Collections.Generic.List<LANRAREL.Realm.GSpecificalBonus>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<LANRAREL.Realm.GSpecificalBonus>));
		obj.AddSpecificalBonus(arg0);
		return 0;
	}

	/// <summary>
	/// SetCashWithoutBroadcast takes an Int32, not an Int64 as the AddMoney forms that read GetLong
	/// do.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCashWithoutBroadcast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.SetCashWithoutBroadcast(arg0);
		return 0;
	}

	/// <summary>
	/// Reads the amount with GetLong, so the Int64 AddMoney overload of RoleMan is called; the
	/// plain "AddMoney" entry below does the same.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMoney__MoneyType_Int64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.MoneyType arg0 = (CALTAVIA.MoneyType)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.AddMoney(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.MoneyType arg0 = (CALTAVIA.MoneyType)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.AddMoney(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddMoney__MoneyType_Int32(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.MoneyType arg0 = (CALTAVIA.MoneyType)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		// The amount is an Int32 here, so C# overload resolution picks the RoleMan.AddMoney
		// overload that best fits an int; 12.9 from Lua passes as 12.
		obj.AddMoney(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddActivityPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddActivityPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAchievementPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddAchievementPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTowerPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.AddTowerPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynTowerPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int64 arg0 = LuaScriptMgr.GetLong(L, 2);
		obj.SynTowerPoint(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFeaturePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddFeaturePoint(arg0);
		return 0;
	}

	/// <summary>
	/// Fixed to the single-ConfBonus form: GetNetObject fetches slot 2 as a ConfBonus, so scripts
	/// calling this name skip the run-time type test done in AddBonus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBonus__ConfBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.ConfBonus));
		obj.AddBonus(arg0);
		return 0;
	}

	/// <summary>
	/// Resolves the two C# AddBonus overloads at run time for the plain Lua name "AddBonus". Both
	/// branches need exactly two stack values, the RoleMan and the bonus argument, with the array
	/// form tested first; if neither type list matches, a Lua error is raised.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBonus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes compares the values from slot 1 onward with the listed types, here RoleMan
		// then ConfBonus[]. Should a value pass both tests, this branch wins, so reordering the
		// branches would change which overload it reaches.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.RoleMan), typeof(CALTAVIA.ConfBonus[])))
		{
			CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
			// GetArrayObject<ConfBonus> builds the C# array from slot 2 for the array overload.
			CALTAVIA.ConfBonus[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 2);
			obj.AddBonus(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CALTAVIA.RoleMan), typeof(CALTAVIA.ConfBonus)))
		{
			CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
			// This branch reads slot 2 with GetLuaObject and a direct cast, since CheckTypes has
			// already matched it to ConfBonus.
			CALTAVIA.ConfBonus arg0 = (CALTAVIA.ConfBonus)LuaScriptMgr.GetLuaObject(L, 2);
			obj.AddBonus(arg0);
			return 0;
		}
		else
		{
			// Reached for any argument count other than 2, or when slot 2 matches neither type;
			// the message names FF.RoleMan.AddBonus.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.RoleMan.AddBonus");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBonus__ConfBonusArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// Same array read as the first AddBonus branch, without its type test.
		CALTAVIA.ConfBonus[] arg0 = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfBonus>(L, 2);
		obj.AddBonus(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPhoneNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// GetLuaString reads slot 2 as a C# string, which is forwarded without change.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetPhoneNumber(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards an Int32 and an Int64 in that order; SetStamina, SetChatEnergy, SetSkillPoint,
	/// SynSpecificalBonus and SynSpecificalBonusChanged below read their two arguments the same
	/// way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpirit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SetSpirit(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStamina(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SetStamina(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChatEnergy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SetChatEnergy(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SetSkillPoint(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynSpecificalBonus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SynSpecificalBonus(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRoleImageData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// The Octets object is pushed through PushObject like the other class-typed results.
		LANRAREL.Common.Octets o = obj.GetRoleImageData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SynSpecificalBonusChanged(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int64 arg1 = LuaScriptMgr.GetLong(L, 3);
		obj.SynSpecificalBonusChanged(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReachedMaxSpirit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// The bool from RoleMan is pushed as one Lua result; the two ReachedMax callbacks below do
		// the same.
		System.Boolean o = obj.ReachedMaxSpirit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReachedMaxStamina(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Boolean o = obj.ReachedMaxStamina();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReachedMaxSkillPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.Boolean o = obj.ReachedMaxSkillPoint();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RoleLevelUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// Slot 2 must hold a RoleLevelUpInfo object, the same type the OnRoleLevelUp callback
		// receives as its argument.
		CALTAVIA.RoleLevelUpInfo arg0 = (CALTAVIA.RoleLevelUpInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(CALTAVIA.RoleLevelUpInfo));
		obj.RoleLevelUp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReachMaxSpriteTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// DateTime is a struct, so it goes through PushValue rather than the PushObject used for
		// class results; the stamina and skill point times below are pushed the same way.
		System.DateTime o = obj.GetReachMaxSpriteTime();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReachMaxStaminaTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.DateTime o = obj.GetReachMaxStaminaTime();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReachMaxSkillPointTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		System.DateTime o = obj.GetReachMaxSkillPointTime();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRoleRenameCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		CALTAVIA.ConfCost[] o = obj.GetRoleRenameCost();
		// The ConfCost[] result goes through PushArray, the only array result in this class.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsNowChangeNPCMatchElement(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.RoleMan obj = (CALTAVIA.RoleMan)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.RoleMan");
		// The Int32 argument is truncated from the Lua number and the bool answer is pushed as one
		// result.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IsNowChangeNPCMatchElement(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Holds typeof(CALTAVIA.RoleMan) for GetClassType; Register passes its own typeof expression
	/// rather than reading this field.
	/// </summary>
	static Type classType = typeof(CALTAVIA.RoleMan);
}
