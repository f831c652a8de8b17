/*
 * Exposes LANRAREL.Realm.GRoleStatus objects to Lua scripts through LuaInterface. Register builds
 * a table of four callable methods plus a getter and setter for each data field, and hands both to
 * LuaScriptMgr.RegisterLib under the Lua name LANRAREL.Realm.GRoleStatus. Every callback works on
 * the Lua stack directly: getters take the target object from slot 1 and push one value, setters
 * take the object from slot 1 and the new value from slot 3, and method wrappers check the
 * argument count first. The getter's push helper and the setter's read helper depend on the
 * field's kind: plain numbers, nested objects, lists or dictionaries. The only shared state is the
 * cached classType, so once Register has run for a Lua state the callbacks can be used in any
 * order.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for LANRAREL.Realm.GRoleStatus. Every callback takes the Lua state and returns how many
/// values it left on the Lua stack for the script.
/// </summary>
public class LANRAREL_Realm_GRoleStatusWrap
{
	/// <summary>
	/// Registers the methods and fields below under the global name "LANRAREL.Realm.GRoleStatus". Call
	/// it once per Lua state before any script touches the type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name a script calls with its callback. "New" is the constructor
		// name scripts use and maps to _CreateLANRAREL_Realm_GRoleStatus, so renaming either side
		// breaks every script that calls GRoleStatus.New().
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GRoleStatus),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry binds one Lua-visible key to a getter and a setter, and every entry in this
		// table supplies both, so every listed field can be read and written from Lua. The string
		// is the key scripts index with, as in status.level, so renaming it breaks scripts that
		// still use the old key.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("level", get_level, set_level),
			new LuaField("daily_first_login_level", get_daily_first_login_level, set_daily_first_login_level),
			new LuaField("exp", get_exp, set_exp),
			new LuaField("money", get_money, set_money),
			new LuaField("status", get_status, set_status),
			new LuaField("spirit", get_spirit, set_spirit),
			new LuaField("chat_energy", get_chat_energy, set_chat_energy),
			new LuaField("stamina", get_stamina, set_stamina),
			new LuaField("tutorial", get_tutorial, set_tutorial),
			new LuaField("career", get_career, set_career),
			new LuaField("sex", get_sex, set_sex),
			new LuaField("fightpower", get_fightpower, set_fightpower),
			new LuaField("fraction", get_fraction, set_fraction),
			new LuaField("historical_max_fightpower", get_historical_max_fightpower, set_historical_max_fightpower),
			new LuaField("arena_money", get_arena_money, set_arena_money),
			new LuaField("honour_point", get_honour_point, set_honour_point),
			new LuaField("gem_coin", get_gem_coin, set_gem_coin),
			new LuaField("battle_chance_count", get_battle_chance_count, set_battle_chance_count),
			new LuaField("battle_refresh_chance_count", get_battle_refresh_chance_count, set_battle_refresh_chance_count),
			new LuaField("mysterious_money", get_mysterious_money, set_mysterious_money),
			new LuaField("stock_fund_money", get_stock_fund_money, set_stock_fund_money),
			new LuaField("summon_coin", get_summon_coin, set_summon_coin),
			new LuaField("eidolon_activition_coin", get_eidolon_activition_coin, set_eidolon_activition_coin),
			new LuaField("tower_money", get_tower_money, set_tower_money),
			new LuaField("activity_point", get_activity_point, set_activity_point),
			new LuaField("achievement_point", get_achievement_point, set_achievement_point),
			new LuaField("bounty_mission_money", get_bounty_mission_money, set_bounty_mission_money),
			new LuaField("last_update_spirit_time", get_last_update_spirit_time, set_last_update_spirit_time),
			new LuaField("last_update_stamina_time", get_last_update_stamina_time, set_last_update_stamina_time),
			new LuaField("last_update_chat_energy_time", get_last_update_chat_energy_time, set_last_update_chat_energy_time),
			new LuaField("last_update_skill_point_time", get_last_update_skill_point_time, set_last_update_skill_point_time),
			new LuaField("skill_point", get_skill_point, set_skill_point),
			new LuaField("gemLotteryStatistic", get_gemLotteryStatistic, set_gemLotteryStatistic),
			new LuaField("equipment_lotter_statistic", get_equipment_lotter_statistic, set_equipment_lotter_statistic),
			new LuaField("petLotteryStatistic", get_petLotteryStatistic, set_petLotteryStatistic),
			new LuaField("rage", get_rage, set_rage),
			new LuaField("bounty_mission_count", get_bounty_mission_count, set_bounty_mission_count),
			new LuaField("last_refresh_bounty_mission_time", get_last_refresh_bounty_mission_time, set_last_refresh_bounty_mission_time),
			new LuaField("last_reset_bounty_mission_time", get_last_reset_bounty_mission_time, set_last_reset_bounty_mission_time),
			new LuaField("free_refresh_bounty_mission_count", get_free_refresh_bounty_mission_count, set_free_refresh_bounty_mission_count),
			new LuaField("history_arena_rank", get_history_arena_rank, set_history_arena_rank),
			new LuaField("rename_count", get_rename_count, set_rename_count),
			new LuaField("tower_score", get_tower_score, set_tower_score),
			new LuaField("historical_max_tower_score", get_historical_max_tower_score, set_historical_max_tower_score),
			new LuaField("tower_difficulty", get_tower_difficulty, set_tower_difficulty),
			new LuaField("last_tower_award_time", get_last_tower_award_time, set_last_tower_award_time),
			new LuaField("tower_reset_historical_level", get_tower_reset_historical_level, set_tower_reset_historical_level),
			new LuaField("tower_reset_historical_max_fightpower", get_tower_reset_historical_max_fightpower, set_tower_reset_historical_max_fightpower),
			new LuaField("tower_reset_count", get_tower_reset_count, set_tower_reset_count),
			new LuaField("tower_reset_time", get_tower_reset_time, set_tower_reset_time),
			new LuaField("bounty_mission_star_count", get_bounty_mission_star_count, set_bounty_mission_star_count),
			new LuaField("tournamentWinCountWithoutClean", get_tournamentWinCountWithoutClean, set_tournamentWinCountWithoutClean),
			new LuaField("prestige", get_prestige, set_prestige),
			new LuaField("fightPower_level", get_fightPower_level, set_fightPower_level),
			new LuaField("change_npc_id", get_change_npc_id, set_change_npc_id),
			new LuaField("change_card_id", get_change_card_id, set_change_card_id),
			new LuaField("change_card_item_id", get_change_card_item_id, set_change_card_item_id),
			new LuaField("stop_change_npc_time", get_stop_change_npc_time, set_stop_change_npc_time),
			new LuaField("farm_total_second", get_farm_total_second, set_farm_total_second),
			new LuaField("monthCards", get_monthCards, set_monthCards),
			new LuaField("chargeGiftCountMap", get_chargeGiftCountMap, set_chargeGiftCountMap),
			new LuaField("chargeNormalCountMap", get_chargeNormalCountMap, set_chargeNormalCountMap),
			new LuaField("chargeAmountHistoryMap", get_chargeAmountHistoryMap, set_chargeAmountHistoryMap),
			new LuaField("chargeGiftHistoryMap", get_chargeGiftHistoryMap, set_chargeGiftHistoryMap),
			new LuaField("taskBuyHistoryMap", get_taskBuyHistoryMap, set_taskBuyHistoryMap),
			new LuaField("todayMonthCardGetIds", get_todayMonthCardGetIds, set_todayMonthCardGetIds),
			new LuaField("chargeGiftLastGetTime", get_chargeGiftLastGetTime, set_chargeGiftLastGetTime),
			new LuaField("chargeDailyCountMap", get_chargeDailyCountMap, set_chargeDailyCountMap),
			new LuaField("hero_trial_cleanout_count", get_hero_trial_cleanout_count, set_hero_trial_cleanout_count),
			new LuaField("hero_trial_cleanout_buy_count", get_hero_trial_cleanout_buy_count, set_hero_trial_cleanout_buy_count),
			new LuaField("hero_trial_round_count", get_hero_trial_round_count, set_hero_trial_round_count),
			new LuaField("hero_trial_level_id", get_hero_trial_level_id, set_hero_trial_level_id),
			new LuaField("card_exchange_count", get_card_exchange_count, set_card_exchange_count),
			new LuaField("cardSystemExchangeCount", get_cardSystemExchangeCount, set_cardSystemExchangeCount),
			new LuaField("charge_id", get_charge_id, set_charge_id),
			new LuaField("charge_id_time", get_charge_id_time, set_charge_id_time),
			new LuaField("charge_point", get_charge_point, set_charge_point),
			new LuaField("feature_point", get_feature_point, set_feature_point),
			new LuaField("friend_max_count", get_friend_max_count, set_friend_max_count),
			new LuaField("farm_help_friends_count", get_farm_help_friends_count, set_farm_help_friends_count),
			new LuaField("access_control_awards", get_access_control_awards, set_access_control_awards),
			new LuaField("hero_fashion_id", get_hero_fashion_id, set_hero_fashion_id),
			new LuaField("hero_fashion_level", get_hero_fashion_level, set_hero_fashion_level),
			new LuaField("feature_id", get_feature_id, set_feature_id),
			new LuaField("dailyUpdateTime", get_dailyUpdateTime, set_dailyUpdateTime),
			new LuaField("super_weapon_money", get_super_weapon_money, set_super_weapon_money),
			new LuaField("pet_coin", get_pet_coin, set_pet_coin),
		};

		// The name string here and the one passed to GetNetObjectSelf in GetDataType and AppendTo
		// are the same text. If the Lua name changes, all three must change together, or the
		// method wrappers will look the object up under a different name.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GRoleStatus", typeof(LANRAREL.Realm.GRoleStatus), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	/// <summary>
	/// Evaluated once for the class and shared by all calls; GetClassType pushes this same Type
	/// object each time instead of evaluating typeof again.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GRoleStatus);

	/// <summary>
	/// Lua constructor registered as New. Only a call with no arguments succeeds: GRoleStatus.New()
	/// leaves the new object as the single result. A colon call, GRoleStatus:New(), passes the
	/// table as an argument, so the count becomes 1 and the error branch runs. The same happens
	/// with New(5).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GRoleStatus(IntPtr L)
	{
		// In the Lua C API a called function's stack starts with only its arguments, so the top
		// index is the argument count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GRoleStatus obj = new LANRAREL.Realm.GRoleStatus();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument is rejected with a message naming the Lua-side method, so initial field
			// values cannot be passed here. Scripts assign them one by one after New() through the
			// field setters.
			LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GRoleStatus.New");
		}

		// Reachable only through the error branch, because the success path already returned 1. It
		// gives every path a return value, and 0 means no results were pushed.
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of GRoleStatus as the single result. The stack is never read, so any
	/// arguments a script passes are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every get_ method: slot 1 holds the object being indexed, and the direct
	/// cast lets a null result from GetLuaObject through to the next check. That check reports it
	/// under the field's Lua name. A C# object of any other type makes the cast throw
	/// InvalidCastException. The return value of 1 tells Lua one result is on the stack. set_level
	/// writes this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "level");

		// Push is overloaded by C# type, so the compile-time type of the field picks the overload
		// here. Changing a field's type therefore changes which overload is used without any edit
		// to this line.
		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}

	/// <summary>
	/// Mirrors get_level. set_daily_first_login_level also stores through an (int) cast, so values
	/// written from Lua come back as whole numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_daily_first_login_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "daily_first_login_level");

		LuaScriptMgr.Push(L, obj.daily_first_login_level);
		return 1;
	}

	/// <summary>
	/// exp is one of the fields its setter fills with GetLong rather than an int cast. A value such
	/// as 5000000000 therefore reaches the field without an int conversion, and this getter pushes
	/// it back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "exp");

		LuaScriptMgr.Push(L, obj.exp);
		return 1;
	}

	/// <summary>
	/// Like exp, money is written by GetLong in set_money, so this push receives the wider value.
	/// arena_money and the other currency fields below use the (int) cast instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "money");

		LuaScriptMgr.Push(L, obj.money);
		return 1;
	}

	/// <summary>
	/// Returns whatever set_status or C# code last stored; this binding attaches no meaning to
	/// particular status values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_status(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "status");

		LuaScriptMgr.Push(L, obj.status);
		return 1;
	}

	/// <summary>
	/// Pushes the stored count only. last_update_spirit_time is a separate field with its own
	/// getter, and nothing here recalculates spirit from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spirit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "spirit");

		LuaScriptMgr.Push(L, obj.spirit);
		return 1;
	}

	/// <summary>
	/// As with spirit, the stored count is returned unchanged. Its timestamp,
	/// last_update_chat_energy_time, is read and written independently.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chat_energy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chat_energy");

		LuaScriptMgr.Push(L, obj.chat_energy);
		return 1;
	}

	/// <summary>
	/// Returns the stored stamina count; last_update_stamina_time is separate and is not consulted
	/// here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "stamina");

		LuaScriptMgr.Push(L, obj.stamina);
		return 1;
	}

	/// <summary>
	/// tutorial holds a LANRAREL.Common.Octets object rather than a number, so PushObject is used
	/// instead of Push. It receives whatever reference the field holds. set_tutorial accepts only
	/// that type from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tutorial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tutorial");

		LuaScriptMgr.PushObject(L, obj.tutorial);
		return 1;
	}

	/// <summary>
	/// set_career stores this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_career(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "career");

		LuaScriptMgr.Push(L, obj.career);
		return 1;
	}

	/// <summary>
	/// set_sex narrows the Lua number to byte, so any value written from Lua lands in the range 0
	/// to 255 before this getter reads it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "sex");

		LuaScriptMgr.Push(L, obj.sex);
		return 1;
	}

	/// <summary>
	/// Written with GetLong, like historical_max_fightpower and
	/// tower_reset_historical_max_fightpower further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "fightpower");

		LuaScriptMgr.Push(L, obj.fightpower);
		return 1;
	}

	/// <summary>
	/// set_fraction stores this through an (int) cast; the getter pushes the stored integer back
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fraction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "fraction");

		LuaScriptMgr.Push(L, obj.fraction);
		return 1;
	}

	/// <summary>
	/// Nothing in this binding keeps this value in step with fightpower. Each field is read and
	/// written on its own, so a write to fightpower leaves this one untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_historical_max_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "historical_max_fightpower");

		LuaScriptMgr.Push(L, obj.historical_max_fightpower);
		return 1;
	}

	/// <summary>
	/// Stored through an (int) cast in set_arena_money, unlike money, which goes through GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arena_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "arena_money");

		LuaScriptMgr.Push(L, obj.arena_money);
		return 1;
	}

	/// <summary>
	/// One of the int-cast fields: a Lua write of 99.9 is stored as 99, and this getter returns 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_honour_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "honour_point");

		LuaScriptMgr.Push(L, obj.honour_point);
		return 1;
	}

	/// <summary>
	/// Stored through an (int) cast in set_gem_coin; reading has no side effects on the object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gem_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "gem_coin");

		LuaScriptMgr.Push(L, obj.gem_coin);
		return 1;
	}

	/// <summary>
	/// Independent of battle_refresh_chance_count: reading or writing one never touches the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_chance_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "battle_chance_count");

		LuaScriptMgr.Push(L, obj.battle_chance_count);
		return 1;
	}

	/// <summary>
	/// Stored through an (int) cast in set_battle_refresh_chance_count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_refresh_chance_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "battle_refresh_chance_count");

		LuaScriptMgr.Push(L, obj.battle_refresh_chance_count);
		return 1;
	}

	/// <summary>
	/// set_mysterious_money stores this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mysterious_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "mysterious_money");

		LuaScriptMgr.Push(L, obj.mysterious_money);
		return 1;
	}

	/// <summary>
	/// set_stock_fund_money stores this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stock_fund_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "stock_fund_money");

		LuaScriptMgr.Push(L, obj.stock_fund_money);
		return 1;
	}

	/// <summary>
	/// set_summon_coin stores this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_summon_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "summon_coin");

		LuaScriptMgr.Push(L, obj.summon_coin);
		return 1;
	}

	/// <summary>
	/// The Lua key keeps the C# field's spelling exactly; scripts must use eidolon_activition_coin
	/// as written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eidolon_activition_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "eidolon_activition_coin");

		LuaScriptMgr.Push(L, obj.eidolon_activition_coin);
		return 1;
	}

	/// <summary>
	/// Int-cast on write; separate from tower_score, which its setter fills with GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_money");

		LuaScriptMgr.Push(L, obj.tower_money);
		return 1;
	}

	/// <summary>
	/// set_activity_point stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activity_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "activity_point");

		LuaScriptMgr.Push(L, obj.activity_point);
		return 1;
	}

	/// <summary>
	/// set_achievement_point stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_achievement_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "achievement_point");

		LuaScriptMgr.Push(L, obj.achievement_point);
		return 1;
	}

	/// <summary>
	/// Int-cast on write, unlike the bounty time fields further down, whose setters use GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bounty_mission_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "bounty_mission_money");

		LuaScriptMgr.Push(L, obj.bounty_mission_money);
		return 1;
	}

	/// <summary>
	/// Written through GetLong in its setter, as are the other *_time fields in this binding. A
	/// large timestamp therefore avoids the int conversion that the count fields go through.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_update_spirit_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_spirit_time");

		LuaScriptMgr.Push(L, obj.last_update_spirit_time);
		return 1;
	}

	/// <summary>
	/// Timestamp pushed as stored. Nothing here compares it with the current time or updates
	/// stamina.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_update_stamina_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_stamina_time");

		LuaScriptMgr.Push(L, obj.last_update_stamina_time);
		return 1;
	}

	/// <summary>
	/// Pushed as stored; its setter uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_update_chat_energy_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_chat_energy_time");

		LuaScriptMgr.Push(L, obj.last_update_chat_energy_time);
		return 1;
	}

	/// <summary>
	/// Pushed as stored. It is paired by name with skill_point, but neither getter reads the other
	/// field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_update_skill_point_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_skill_point_time");

		LuaScriptMgr.Push(L, obj.last_update_skill_point_time);
		return 1;
	}

	/// <summary>
	/// set_skill_point stores this count through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skill_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "skill_point");

		LuaScriptMgr.Push(L, obj.skill_point);
		return 1;
	}

	/// <summary>
	/// Holds a LANRAREL.Realm.GGemLotteryStatistic object, so PushObject is used. Its setter
	/// requires that exact type in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gemLotteryStatistic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "gemLotteryStatistic");

		LuaScriptMgr.PushObject(L, obj.gemLotteryStatistic);
		return 1;
	}

	/// <summary>
	/// Despite its name, its setter expects the same GGemLotteryStatistic type as
	/// gemLotteryStatistic, so the object is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_equipment_lotter_statistic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "equipment_lotter_statistic");

		LuaScriptMgr.PushObject(L, obj.equipment_lotter_statistic);
		return 1;
	}

	/// <summary>
	/// The third field whose setter expects GGemLotteryStatistic; it is pushed the same way as the
	/// other two.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_petLotteryStatistic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "petLotteryStatistic");

		LuaScriptMgr.PushObject(L, obj.petLotteryStatistic);
		return 1;
	}

	/// <summary>
	/// set_rage stores this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "rage");

		LuaScriptMgr.Push(L, obj.rage);
		return 1;
	}

	/// <summary>
	/// Int-cast on write. It is separate from bounty_mission_star_count and
	/// free_refresh_bounty_mission_count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bounty_mission_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "bounty_mission_count");

		LuaScriptMgr.Push(L, obj.bounty_mission_count);
		return 1;
	}

	/// <summary>
	/// Written with GetLong in its setter. It is a different field from
	/// last_reset_bounty_mission_time just below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_refresh_bounty_mission_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_refresh_bounty_mission_time");

		LuaScriptMgr.Push(L, obj.last_refresh_bounty_mission_time);
		return 1;
	}

	/// <summary>
	/// Written with GetLong in its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_reset_bounty_mission_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_reset_bounty_mission_time");

		LuaScriptMgr.Push(L, obj.last_reset_bounty_mission_time);
		return 1;
	}

	/// <summary>
	/// set_free_refresh_bounty_mission_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_free_refresh_bounty_mission_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "free_refresh_bounty_mission_count");

		LuaScriptMgr.Push(L, obj.free_refresh_bounty_mission_count);
		return 1;
	}

	/// <summary>
	/// set_history_arena_rank stores this through an (int) cast; the value is pushed as stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_history_arena_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "history_arena_rank");

		LuaScriptMgr.Push(L, obj.history_arena_rank);
		return 1;
	}

	/// <summary>
	/// set_rename_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rename_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "rename_count");

		LuaScriptMgr.Push(L, obj.rename_count);
		return 1;
	}

	/// <summary>
	/// tower_score is written through GetLong, while tower_money and tower_difficulty use the (int)
	/// cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_score");

		LuaScriptMgr.Push(L, obj.tower_score);
		return 1;
	}

	/// <summary>
	/// Written with GetLong. Nothing here keeps it in step with tower_score.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_historical_max_tower_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "historical_max_tower_score");

		LuaScriptMgr.Push(L, obj.historical_max_tower_score);
		return 1;
	}

	/// <summary>
	/// set_tower_difficulty stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_difficulty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_difficulty");

		LuaScriptMgr.Push(L, obj.tower_difficulty);
		return 1;
	}

	/// <summary>
	/// Timestamp written with GetLong in set_last_tower_award_time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_last_tower_award_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_tower_award_time");

		LuaScriptMgr.Push(L, obj.last_tower_award_time);
		return 1;
	}

	/// <summary>
	/// Int-cast on write, while its neighbour tower_reset_historical_max_fightpower uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_reset_historical_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_historical_level");

		LuaScriptMgr.Push(L, obj.tower_reset_historical_level);
		return 1;
	}

	/// <summary>
	/// Written with GetLong, matching the other fightpower fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_reset_historical_max_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_historical_max_fightpower");

		LuaScriptMgr.Push(L, obj.tower_reset_historical_max_fightpower);
		return 1;
	}

	/// <summary>
	/// set_tower_reset_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_reset_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_count");

		LuaScriptMgr.Push(L, obj.tower_reset_count);
		return 1;
	}

	/// <summary>
	/// Timestamp written with GetLong in set_tower_reset_time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tower_reset_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_time");

		LuaScriptMgr.Push(L, obj.tower_reset_time);
		return 1;
	}

	/// <summary>
	/// set_bounty_mission_star_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bounty_mission_star_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "bounty_mission_star_count");

		LuaScriptMgr.Push(L, obj.bounty_mission_star_count);
		return 1;
	}

	/// <summary>
	/// The Lua key uses the field's camel-case spelling, unlike most snake_case keys here. Scripts
	/// must match it exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tournamentWinCountWithoutClean(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tournamentWinCountWithoutClean");

		LuaScriptMgr.Push(L, obj.tournamentWinCountWithoutClean);
		return 1;
	}

	/// <summary>
	/// set_prestige stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prestige(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "prestige");

		LuaScriptMgr.Push(L, obj.prestige);
		return 1;
	}

	/// <summary>
	/// Int-cast on write, unlike fightpower itself, which uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightPower_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "fightPower_level");

		LuaScriptMgr.Push(L, obj.fightPower_level);
		return 1;
	}

	/// <summary>
	/// set_change_npc_id stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_change_npc_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "change_npc_id");

		LuaScriptMgr.Push(L, obj.change_npc_id);
		return 1;
	}

	/// <summary>
	/// Int-cast on write, while change_card_item_id, though named similarly, goes through GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_change_card_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "change_card_id");

		LuaScriptMgr.Push(L, obj.change_card_id);
		return 1;
	}

	/// <summary>
	/// Written with GetLong in set_change_card_item_id, so ids beyond the int range reach the field
	/// without an int conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_change_card_item_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "change_card_item_id");

		LuaScriptMgr.Push(L, obj.change_card_item_id);
		return 1;
	}

	/// <summary>
	/// Timestamp written with GetLong in set_stop_change_npc_time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stop_change_npc_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "stop_change_npc_time");

		LuaScriptMgr.Push(L, obj.stop_change_npc_time);
		return 1;
	}

	/// <summary>
	/// Written with GetLong. The field is a count of seconds by name, but this code only stores and
	/// returns it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_farm_total_second(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "farm_total_second");

		LuaScriptMgr.Push(L, obj.farm_total_second);
		return 1;
	}

	/// <summary>
	/// monthCards is a List&lt;LANRAREL.Realm.GMonthCard&gt;, so PushList is used. Its setter
	/// replaces the whole list reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_monthCards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "monthCards");

		LuaScriptMgr.PushList(L, obj.monthCards);
		return 1;
	}

	/// <summary>
	/// Dictionary&lt;int,int&gt;, pushed with PushDictionary; set_chargeGiftCountMap expects
	/// exactly that key and value type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGiftCountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeGiftCountMap");

		LuaScriptMgr.PushDictionary(L, obj.chargeGiftCountMap);
		return 1;
	}

	/// <summary>
	/// Same Dictionary&lt;int,int&gt; shape as chargeGiftCountMap, pushed the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeNormalCountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeNormalCountMap");

		LuaScriptMgr.PushDictionary(L, obj.chargeNormalCountMap);
		return 1;
	}

	/// <summary>
	/// Keyed by long rather than int: its setter expects Dictionary&lt;long,int&gt;, unlike the
	/// count maps above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeAmountHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeAmountHistoryMap");

		LuaScriptMgr.PushDictionary(L, obj.chargeAmountHistoryMap);
		return 1;
	}

	/// <summary>
	/// Dictionary&lt;long,int&gt;, like chargeAmountHistoryMap; pushed with PushDictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGiftHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeGiftHistoryMap");

		LuaScriptMgr.PushDictionary(L, obj.chargeGiftHistoryMap);
		return 1;
	}

	/// <summary>
	/// Dictionary&lt;long,int&gt;, pushed with PushDictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_taskBuyHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "taskBuyHistoryMap");

		LuaScriptMgr.PushDictionary(L, obj.taskBuyHistoryMap);
		return 1;
	}

	/// <summary>
	/// List&lt;int&gt;, pushed with PushList; set_todayMonthCardGetIds replaces the whole list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_todayMonthCardGetIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "todayMonthCardGetIds");

		LuaScriptMgr.PushList(L, obj.todayMonthCardGetIds);
		return 1;
	}

	/// <summary>
	/// The only map here with long values, Dictionary&lt;int,long&gt;. It is pushed with
	/// PushDictionary like the other maps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeGiftLastGetTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeGiftLastGetTime");

		LuaScriptMgr.PushDictionary(L, obj.chargeGiftLastGetTime);
		return 1;
	}

	/// <summary>
	/// Dictionary&lt;int,int&gt;, pushed with PushDictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeDailyCountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeDailyCountMap");

		LuaScriptMgr.PushDictionary(L, obj.chargeDailyCountMap);
		return 1;
	}

	/// <summary>
	/// set_hero_trial_cleanout_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_trial_cleanout_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_cleanout_count");

		LuaScriptMgr.Push(L, obj.hero_trial_cleanout_count);
		return 1;
	}

	/// <summary>
	/// Independent of hero_trial_cleanout_count: each has its own setter and neither adjusts the
	/// other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_trial_cleanout_buy_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_cleanout_buy_count");

		LuaScriptMgr.Push(L, obj.hero_trial_cleanout_buy_count);
		return 1;
	}

	/// <summary>
	/// set_hero_trial_round_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_trial_round_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_round_count");

		LuaScriptMgr.Push(L, obj.hero_trial_round_count);
		return 1;
	}

	/// <summary>
	/// An id stored through an (int) cast in set_hero_trial_level_id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_trial_level_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_level_id");

		LuaScriptMgr.Push(L, obj.hero_trial_level_id);
		return 1;
	}

	/// <summary>
	/// A single number, int-cast on write. Compare cardSystemExchangeCount, which is a whole
	/// dictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_card_exchange_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "card_exchange_count");

		LuaScriptMgr.Push(L, obj.card_exchange_count);
		return 1;
	}

	/// <summary>
	/// Despite the similar name to card_exchange_count, this is a Dictionary&lt;int,int&gt; and is
	/// pushed with PushDictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cardSystemExchangeCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "cardSystemExchangeCount");

		LuaScriptMgr.PushDictionary(L, obj.cardSystemExchangeCount);
		return 1;
	}

	/// <summary>
	/// Int-cast on write, while charge_id_time uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charge_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "charge_id");

		LuaScriptMgr.Push(L, obj.charge_id);
		return 1;
	}

	/// <summary>
	/// Timestamp written with GetLong in set_charge_id_time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charge_id_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "charge_id_time");

		LuaScriptMgr.Push(L, obj.charge_id_time);
		return 1;
	}

	/// <summary>
	/// set_charge_point stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charge_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "charge_point");

		LuaScriptMgr.Push(L, obj.charge_point);
		return 1;
	}

	/// <summary>
	/// Int-cast on write; feature_id, by contrast, goes through GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_feature_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "feature_point");

		LuaScriptMgr.Push(L, obj.feature_point);
		return 1;
	}

	/// <summary>
	/// set_friend_max_count stores this through an (int) cast. Nothing here enforces it against any
	/// friend list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friend_max_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "friend_max_count");

		LuaScriptMgr.Push(L, obj.friend_max_count);
		return 1;
	}

	/// <summary>
	/// set_farm_help_friends_count stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_farm_help_friends_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "farm_help_friends_count");

		LuaScriptMgr.Push(L, obj.farm_help_friends_count);
		return 1;
	}

	/// <summary>
	/// List&lt;int&gt;, pushed with PushList; set_access_control_awards replaces the list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_access_control_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "access_control_awards");

		LuaScriptMgr.PushList(L, obj.access_control_awards);
		return 1;
	}

	/// <summary>
	/// set_hero_fashion_id stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_fashion_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_fashion_id");

		LuaScriptMgr.Push(L, obj.hero_fashion_id);
		return 1;
	}

	/// <summary>
	/// set_hero_fashion_level stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hero_fashion_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_fashion_level");

		LuaScriptMgr.Push(L, obj.hero_fashion_level);
		return 1;
	}

	/// <summary>
	/// Written with GetLong, so this id keeps values beyond the int range.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_feature_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "feature_id");

		LuaScriptMgr.Push(L, obj.feature_id);
		return 1;
	}

	/// <summary>
	/// Written with GetLong, like the *_time fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dailyUpdateTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "dailyUpdateTime");

		LuaScriptMgr.Push(L, obj.dailyUpdateTime);
		return 1;
	}

	/// <summary>
	/// set_super_weapon_money stores this through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_super_weapon_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "super_weapon_money");

		LuaScriptMgr.Push(L, obj.super_weapon_money);
		return 1;
	}

	/// <summary>
	/// Last getter registered. set_pet_coin stores this field through an (int) cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pet_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "pet_coin");

		LuaScriptMgr.Push(L, obj.pet_coin);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every set_ method: slot 1 is the object, slot 2 (the key) is skipped, and
	/// slot 3 holds the assigned value, the order in which Lua's __newindex passes table, key and
	/// value. The return value of 0 leaves no results. Example: status.level = 12.7 puts 12.7 in
	/// slot 3 and the cast stores 12; -2.7 would store -2, because the cast truncates toward zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "level");

		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same int-cast path as set_level: 5.5 is stored as 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_daily_first_login_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "daily_first_login_level");

		obj.daily_first_login_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong replaces GetNumber plus a cast for this wider field, so exp = 5000000000 is not
	/// pushed through an int conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_exp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "exp");

		obj.exp = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path, like set_exp; money and exp are the only two of the early fields that use it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "money");

		obj.money = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// The cast stores 3.0 as 3. This binding checks no range of valid status values before
	/// assigning.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_status(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "status");

		obj.status = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Overwrites the count only; last_update_spirit_time is left as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spirit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "spirit");

		obj.spirit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Overwrites the count only, with the same truncation: 7.8 is stored as 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chat_energy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chat_energy");

		obj.chat_energy = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Overwrites the count only; last_update_stamina_time has its own setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stamina(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "stamina");

		obj.stamina = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// The type argument tells GetNetObject which C# type slot 3 must hold. The result is cast to
	/// Octets and replaces the field's reference as a whole.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tutorial(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tutorial");

		obj.tutorial = (LANRAREL.Common.Octets)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Common.Octets));
		return 0;
	}

	/// <summary>
	/// Int-cast: 2.0 is stored as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_career(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "career");

		obj.career = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Narrowed to byte rather than int: 1 stores 1 and 2.9 stores 2. Only 0 through 255 fit a
	/// byte.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "sex");

		obj.sex = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path, as for the other fightpower fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "fightpower");

		obj.fightpower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 4.2 is stored as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fraction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "fraction");

		obj.fraction = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path; it is assigned directly, with no comparison against the stored value or
	/// against fightpower.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_historical_max_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "historical_max_fightpower");

		obj.historical_max_fightpower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, in contrast to money: 150.6 is stored as 150.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_arena_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "arena_money");

		obj.arena_money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 99.9 is stored as 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_honour_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "honour_point");

		obj.honour_point = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; the new value simply replaces the old one with no delta applied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gem_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "gem_coin");

		obj.gem_coin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; battle_refresh_chance_count is unaffected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battle_chance_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "battle_chance_count");

		obj.battle_chance_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 1.5 is stored as 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battle_refresh_chance_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "battle_refresh_chance_count");

		obj.battle_refresh_chance_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, like the other currency fields except money.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mysterious_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "mysterious_money");

		obj.mysterious_money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; fractional input is truncated toward zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stock_fund_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "stock_fund_money");

		obj.stock_fund_money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 10.99 is stored as 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_summon_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "summon_coin");

		obj.summon_coin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; the key spelling must match the LuaField entry exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eidolon_activition_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "eidolon_activition_coin");

		obj.eidolon_activition_coin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, while tower_score uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_money");

		obj.tower_money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 30.4 is stored as 30.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activity_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "activity_point");

		obj.activity_point = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; negative input such as -1.5 is stored as -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_achievement_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "achievement_point");

		obj.achievement_point = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, like the other currency fields except money.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bounty_mission_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "bounty_mission_money");

		obj.bounty_mission_money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for a timestamp; spirit itself is not touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_update_spirit_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_spirit_time");

		obj.last_update_spirit_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path; stamina itself is not touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_update_stamina_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_stamina_time");

		obj.last_update_stamina_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path; chat_energy itself is not touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_update_chat_energy_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_chat_energy_time");

		obj.last_update_chat_energy_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path; skill_point itself is not touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_update_skill_point_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_update_skill_point_time");

		obj.last_update_skill_point_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 3.7 is stored as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skill_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "skill_point");

		obj.skill_point = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Slot 3 must hold a C# GGemLotteryStatistic, and the field's reference is replaced with it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gemLotteryStatistic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "gemLotteryStatistic");

		obj.gemLotteryStatistic = (LANRAREL.Realm.GGemLotteryStatistic)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GGemLotteryStatistic));
		return 0;
	}

	/// <summary>
	/// Expects GGemLotteryStatistic, the same type as gemLotteryStatistic, and replaces the
	/// reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_equipment_lotter_statistic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "equipment_lotter_statistic");

		obj.equipment_lotter_statistic = (LANRAREL.Realm.GGemLotteryStatistic)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GGemLotteryStatistic));
		return 0;
	}

	/// <summary>
	/// Expects GGemLotteryStatistic as well, so a statistic object from either of the other two
	/// fields has the type this setter asks for.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_petLotteryStatistic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "petLotteryStatistic");

		obj.petLotteryStatistic = (LANRAREL.Realm.GGemLotteryStatistic)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GGemLotteryStatistic));
		return 0;
	}

	/// <summary>
	/// Int-cast: 50.5 is stored as 50.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "rage");

		obj.rage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; no other bounty field changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bounty_mission_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "bounty_mission_count");

		obj.bounty_mission_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for the refresh timestamp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_refresh_bounty_mission_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_refresh_bounty_mission_time");

		obj.last_refresh_bounty_mission_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for the reset timestamp, separate from the refresh one above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_reset_bounty_mission_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_reset_bounty_mission_time");

		obj.last_reset_bounty_mission_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; bounty_mission_count is unaffected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_free_refresh_bounty_mission_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "free_refresh_bounty_mission_count");

		obj.free_refresh_bounty_mission_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 12.0 is stored as 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_history_arena_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "history_arena_rank");

		obj.history_arena_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; assigned directly, with no increment logic.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rename_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "rename_count");

		obj.rename_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path; historical_max_tower_score is not updated alongside it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_score");

		obj.tower_score = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path, assigned directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_historical_max_tower_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "historical_max_tower_score");

		obj.historical_max_tower_score = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 2.6 is stored as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_difficulty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_difficulty");

		obj.tower_difficulty = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for the award timestamp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_last_tower_award_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "last_tower_award_time");

		obj.last_tower_award_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, while the paired fightpower field uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_reset_historical_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_historical_level");

		obj.tower_reset_historical_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path, matching the other fightpower fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_reset_historical_max_fightpower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_historical_max_fightpower");

		obj.tower_reset_historical_max_fightpower = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 1.9 is stored as 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_reset_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_count");

		obj.tower_reset_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for the reset timestamp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tower_reset_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tower_reset_time");

		obj.tower_reset_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; separate from bounty_mission_count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bounty_mission_star_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "bounty_mission_star_count");

		obj.bounty_mission_star_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 8.4 is stored as 8.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tournamentWinCountWithoutClean(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "tournamentWinCountWithoutClean");

		obj.tournamentWinCountWithoutClean = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 1200.75 is stored as 1200.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_prestige(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "prestige");

		obj.prestige = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, while fightpower uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightPower_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "fightPower_level");

		obj.fightPower_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast for this id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_change_npc_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "change_npc_id");

		obj.change_npc_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, unlike change_card_item_id just below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_change_card_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "change_card_id");

		obj.change_card_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path, so an item id such as 4000000000 reaches the field without an int conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_change_card_item_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "change_card_item_id");

		obj.change_card_item_id = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for the timestamp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stop_change_npc_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "stop_change_npc_time");

		obj.stop_change_npc_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path: a total such as 86400 seconds is stored as given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_farm_total_second(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "farm_total_second");

		obj.farm_total_second = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Slot 3 must carry a C# List&lt;GMonthCard&gt;. The assignment replaces the whole list
	/// reference; entries already on the object are not merged in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_monthCards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "monthCards");

		obj.monthCards = (System.Collections.Generic.List<LANRAREL.Realm.GMonthCard>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GMonthCard>));
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;int,int&gt;, and the old map reference is replaced, not updated key by
	/// key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGiftCountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeGiftCountMap");

		obj.chargeGiftCountMap = (System.Collections.Generic.Dictionary<int,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Same Dictionary&lt;int,int&gt; shape and full-replacement behaviour as chargeGiftCountMap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeNormalCountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeNormalCountMap");

		obj.chargeNormalCountMap = (System.Collections.Generic.Dictionary<int,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;long,int&gt;, not &lt;int,int&gt;. The key type differs from the count
	/// maps above, so those maps do not match this setter's expected type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeAmountHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeAmountHistoryMap");

		obj.chargeAmountHistoryMap = (System.Collections.Generic.Dictionary<long,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<long, int>));
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;long,int&gt;, like chargeAmountHistoryMap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGiftHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeGiftHistoryMap");

		obj.chargeGiftHistoryMap = (System.Collections.Generic.Dictionary<long,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<long, int>));
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;long,int&gt;; the reference is replaced as a whole.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_taskBuyHistoryMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "taskBuyHistoryMap");

		obj.taskBuyHistoryMap = (System.Collections.Generic.Dictionary<long,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<long, int>));
		return 0;
	}

	/// <summary>
	/// Expects List&lt;int&gt;; the whole list reference is replaced.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_todayMonthCardGetIds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "todayMonthCardGetIds");

		obj.todayMonthCardGetIds = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;int,long&gt;, the only map here whose values are long.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeGiftLastGetTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeGiftLastGetTime");

		obj.chargeGiftLastGetTime = (System.Collections.Generic.Dictionary<int,long>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, long>));
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;int,int&gt;, like the other count maps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeDailyCountMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "chargeDailyCountMap");

		obj.chargeDailyCountMap = (System.Collections.Generic.Dictionary<int,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Int-cast: 2.2 is stored as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_trial_cleanout_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_cleanout_count");

		obj.hero_trial_cleanout_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; hero_trial_cleanout_count is unaffected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_trial_cleanout_buy_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_cleanout_buy_count");

		obj.hero_trial_cleanout_buy_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast for the round counter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_trial_round_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_round_count");

		obj.hero_trial_round_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast for this id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_trial_level_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_trial_level_id");

		obj.hero_trial_level_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast for the single counter; the cardSystemExchangeCount map is separate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_card_exchange_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "card_exchange_count");

		obj.card_exchange_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects Dictionary&lt;int,int&gt;, in contrast to card_exchange_count, which takes a plain
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardSystemExchangeCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "cardSystemExchangeCount");

		obj.cardSystemExchangeCount = (System.Collections.Generic.Dictionary<int,int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, int>));
		return 0;
	}

	/// <summary>
	/// Int-cast, while charge_id_time uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charge_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "charge_id");

		obj.charge_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for the timestamp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charge_id_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "charge_id_time");

		obj.charge_id_time = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 9.99 is stored as 9.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charge_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "charge_point");

		obj.charge_point = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, unlike feature_id, which uses GetLong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_feature_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "feature_point");

		obj.feature_point = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast; assigned with no check against other fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_friend_max_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "friend_max_count");

		obj.friend_max_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast for this counter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_farm_help_friends_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "farm_help_friends_count");

		obj.farm_help_friends_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects List&lt;int&gt;; the whole list reference is replaced.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_access_control_awards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "access_control_awards");

		obj.access_control_awards = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	/// <summary>
	/// Int-cast for this id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_fashion_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_fashion_id");

		obj.hero_fashion_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast: 3.5 is stored as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hero_fashion_level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "hero_fashion_level");

		obj.hero_fashion_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path for this id, in contrast to feature_point.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_feature_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "feature_id");

		obj.feature_id = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// GetLong path, like the *_time fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dailyUpdateTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "dailyUpdateTime");

		obj.dailyUpdateTime = LuaScriptMgr.GetLong(L, 3);
		return 0;
	}

	/// <summary>
	/// Int-cast, like the other currency fields except money.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_super_weapon_money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "super_weapon_money");

		obj.super_weapon_money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Last setter registered: int-cast, so 20.8 is stored as 20.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pet_coin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)o;

		if (obj == null) 
			LuaScriptMgr.NilTargetError(L, "pet_coin");

		obj.pet_coin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Called with colon syntax, status:GetDataType(), so that the object arrives as the sole
	/// argument. The int that GRoleStatus.GetDataType returns is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// The count must be 1. A dot call without the object, or one with extra arguments, fails
		// this check before slot 1 is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Fetches slot 1 by the Lua type name passed to RegisterLib in Register, so the two
		// strings must match.
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRoleStatus");
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Called as status:AppendTo(sb): slot 1 is the object and slot 2 a System.Text.StringBuilder.
	/// Whatever StringBuilder GRoleStatus.AppendTo returns is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Two arguments, self and the builder. A dot call that omits self, or a call without the
		// builder, fails this check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GRoleStatus obj = (LANRAREL.Realm.GRoleStatus)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRoleStatus");
		// Slot 2 is read with the StringBuilder type, so the script must pass a C# StringBuilder
		// object rather than a Lua string.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
