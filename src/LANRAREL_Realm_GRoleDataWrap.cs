/*
 * Exposes LANRAREL.Realm.GRoleData objects to Lua scripts. Register builds a table of four
 * callable methods and a table of 43 fields, each field pairing a get_ and a set_ callback, and
 * hands both to LuaScriptMgr.RegisterLib under the dotted type name. When a script reads a field,
 * its get_ callback takes the target object from stack slot 1 and pushes the member. When a script
 * writes a field, its set_ callback takes the new value from slot 3 and stores it. The push helper
 * follows the member's C# type: Push for the three int fields, PushObject for single objects,
 * PushList for lists and PushDictionary for dictionaries.
 */
using System;
using LuaInterface;
using LANRAREL;

/// <summary>
/// Binds LANRAREL.Realm.GRoleData to Lua. Every callback takes the raw Lua state, reads its arguments
/// from the Lua stack, and returns the number of values it pushed back. Scripts see the profile's
/// parts as plain fields, each backed by one get_ and one set_ callback below.
/// </summary>
public class LANRAREL_Realm_GRoleDataWrap
{
	/// <summary>
	/// Call this once per Lua state before any script touches LANRAREL.Realm.GRoleData. The method and
	/// field tables are handed over whole, so a callback defined here but missing from them cannot
	/// be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Only these four entries can be called as functions. New maps to
		// _CreateLANRAREL_Realm_GRoleData, so scripts write GRoleData.New() and never see the C#
		// name. GetDataType and AppendTo forward to the GRoleData instance methods of the same
		// names, and GetClassType returns the static classType.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetDataType", GetDataType),
			new LuaMethod("AppendTo", AppendTo),
			new LuaMethod("New", _CreateLANRAREL_Realm_GRoleData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each string must match the name a script uses. The C# member a callback touches is fixed
		// inside that callback's own body. Every entry supplies both a reader and a writer, so
		// each of the 43 fields can be read and written from Lua. Renaming a member on GRoleData
		// means changing this string, both callback bodies and their NilTargetError texts
		// together.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("rolebase", get_rolebase, set_rolebase),
			new LuaField("rolestatus", get_rolestatus, set_rolestatus),
			new LuaField("hero", get_hero, set_hero),
			new LuaField("partners", get_partners, set_partners),
			new LuaField("herofashions", get_herofashions, set_herofashions),
			new LuaField("rolebags", get_rolebags, set_rolebags),
			new LuaField("eidolons", get_eidolons, set_eidolons),
			new LuaField("eidolonCouple", get_eidolonCouple, set_eidolonCouple),
			new LuaField("rolesurface", get_rolesurface, set_rolesurface),
			new LuaField("roledungeonhistories", get_roledungeonhistories, set_roledungeonhistories),
			new LuaField("dungeonid", get_dungeonid, set_dungeonid),
			new LuaField("task_info", get_task_info, set_task_info),
			new LuaField("hero_troops", get_hero_troops, set_hero_troops),
			new LuaField("hero_assist_troops", get_hero_assist_troops, set_hero_assist_troops),
			new LuaField("hero_war_troops", get_hero_war_troops, set_hero_war_troops),
			new LuaField("equipment_slots", get_equipment_slots, set_equipment_slots),
			new LuaField("rolechapterhistories", get_rolechapterhistories, set_rolechapterhistories),
			new LuaField("activity_point_award", get_activity_point_award, set_activity_point_award),
			new LuaField("achievement_point_award", get_achievement_point_award, set_achievement_point_award),
			new LuaField("shops", get_shops, set_shops),
			new LuaField("bounty_missions", get_bounty_missions, set_bounty_missions),
			new LuaField("hero_lottery_statistics", get_hero_lottery_statistics, set_hero_lottery_statistics),
			new LuaField("treasure_slots", get_treasure_slots, set_treasure_slots),
			new LuaField("daily_dungeons", get_daily_dungeons, set_daily_dungeons),
			new LuaField("captains", get_captains, set_captains),
			new LuaField("captain_planes", get_captain_planes, set_captain_planes),
			new LuaField("captain_record", get_captain_record, set_captain_record),
			new LuaField("titles", get_titles, set_titles),
			new LuaField("titleInShow", get_titleInShow, set_titleInShow),
			new LuaField("hero_awaken_joints", get_hero_awaken_joints, set_hero_awaken_joints),
			new LuaField("vip_bonuses", get_vip_bonuses, set_vip_bonuses),
			new LuaField("tower_remained_data", get_tower_remained_data, set_tower_remained_data),
			new LuaField("arena_obtained_records", get_arena_obtained_records, set_arena_obtained_records),
			new LuaField("tower_obtained_records", get_tower_obtained_records, set_tower_obtained_records),
			new LuaField("team_dungeon_today_single_count", get_team_dungeon_today_single_count, set_team_dungeon_today_single_count),
			new LuaField("team_dungeon_has_pass", get_team_dungeon_has_pass, set_team_dungeon_has_pass),
			new LuaField("hero_trial_chapter_award", get_hero_trial_chapter_award, set_hero_trial_chapter_award),
			new LuaField("team_dungeon_has_obatin_first_pass_reward", get_team_dungeon_has_obatin_first_pass_reward, set_team_dungeon_has_obatin_first_pass_reward),
			new LuaField("team_dungeon_total_time", get_team_dungeon_total_time, set_team_dungeon_total_time),
			new LuaField("gem_slots", get_gem_slots, set_gem_slots),
			new LuaField("heroGot", get_heroGot, set_heroGot),
			new LuaField("heroRecommendHasObtainReward", get_heroRecommendHasObtainReward, set_heroRecommendHasObtainReward),
			new LuaField("roleFactionIndispensableData", get_roleFactionIndispensableData, set_roleFactionIndispensableData),
		};

		// The registered name is the dotted string scripts use to reach the type. RegisterLib also
		// receives the runtime type, both tables, and LANRAREL.Common.MarshalData as an additional
		// type argument.
		LuaScriptMgr.RegisterLib(L, "LANRAREL.Realm.GRoleData", typeof(LANRAREL.Realm.GRoleData), regs, fields, typeof(LANRAREL.Common.MarshalData));
	}

	/// <summary>
	/// Backs New and accepts only an empty argument list. GRoleData.New() leaves 0 values on the
	/// stack and gets one new instance. GRoleData:New() passes the library table as a first
	/// argument, so count is 1 and the call ends in the error below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLANRAREL_Realm_GRoleData(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack, because a C function called from
		// Lua sees only its own arguments, starting at slot 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LANRAREL.Realm.GRoleData obj = new LANRAREL.Realm.GRoleData();
			// PushObject hands the new instance to Lua, and returning 1 tells Lua that one value,
			// the instance, is the result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error carrying this message and does not return normally. The
		// return 0 after it only completes the C# method signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: LANRAREL.Realm.GRoleData.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type cached in classType rather than evaluating typeof on each call.
		// It reads nothing from the stack, so any arguments passed are ignored.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter has the same shape. Slot 1 holds the GRoleData being indexed. A non-null object
	/// of another C# type makes the cast throw InvalidCastException, while a nil target is reported
	/// through NilTargetError using the field name. Exactly one value is pushed, hence return 1.
	/// This getter pushes rolebase, a single GRoleBase, with PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rolebase(IntPtr L)
	{
		// For a field read, slot 1 is the object the script indexed: in data.rolebase it is data,
		// read back here as a plain C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		// The string passed here is the field name in the error text, so it must match the Lua
		// field this callback backs.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolebase");
        LuaScriptMgr.PushObject(L, obj.rolebase);
		return 1;
	}

	/// <summary>
	/// rolestatus is a single GRoleStatus, so it is pushed with PushObject, like rolebase.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rolestatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolestatus");
        LuaScriptMgr.PushObject(L, obj.rolestatus);
		return 1;
	}

	/// <summary>
	/// hero is one GHero pushed with PushObject. partners below holds the same element type inside
	/// a List, so it uses PushList instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero");
        LuaScriptMgr.PushObject(L, obj.hero);
		return 1;
	}

	/// <summary>
	/// The helper is chosen from the member's declared C# type, which the matching setter's cast
	/// confirms: partners is a List of GHero, so PushList is used.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_partners(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "partners");
        LuaScriptMgr.PushList(L, obj.partners);
		return 1;
	}

	/// <summary>
	/// herofashions is a List of GHeroFashion, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_herofashions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "herofashions");
        LuaScriptMgr.PushList(L, obj.herofashions);
		return 1;
	}

	/// <summary>
	/// rolebags is a List of GRoleBag, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rolebags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolebags");
        LuaScriptMgr.PushList(L, obj.rolebags);
		return 1;
	}

	/// <summary>
	/// eidolons is a List of GEidolon, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_eidolons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "eidolons");
        LuaScriptMgr.PushList(L, obj.eidolons);
		return 1;
	}

	/// <summary>
	/// The setter's cast shows eidolonCouple is a List of GEidolonCouple, so it goes through
	/// PushList rather than PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_eidolonCouple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "eidolonCouple");
        LuaScriptMgr.PushList(L, obj.eidolonCouple);
		return 1;
	}

	/// <summary>
	/// rolesurface is a single GRoleSurface and is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rolesurface(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolesurface");
        LuaScriptMgr.PushObject(L, obj.rolesurface);
		return 1;
	}

	/// <summary>
	/// roledungeonhistories is a List of GDungeonHistory, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roledungeonhistories(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roledungeonhistories");
        LuaScriptMgr.PushList(L, obj.roledungeonhistories);
		return 1;
	}

	/// <summary>
	/// dungeonid is one of three plain int members. Push sends it as a Lua number, so a script
	/// reading 1005 gets the number itself, not a wrapped object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dungeonid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dungeonid");
        LuaScriptMgr.Push(L, obj.dungeonid);
		return 1;
	}

	/// <summary>
	/// task_info is a single GTaskInfo pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_task_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "task_info");
        LuaScriptMgr.PushObject(L, obj.task_info);
		return 1;
	}

	/// <summary>
	/// hero_troops is a List of Int64 values, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero_troops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_troops");
        LuaScriptMgr.PushList(L, obj.hero_troops);
		return 1;
	}

	/// <summary>
	/// hero_assist_troops has the same List of Int64 type as hero_troops but is a separate member
	/// with its own setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero_assist_troops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_assist_troops");
        LuaScriptMgr.PushList(L, obj.hero_assist_troops);
		return 1;
	}

	/// <summary>
	/// hero_war_troops is a Dictionary whose Int32 keys each map to a List of Int32. It is pushed
	/// with PushDictionary.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero_war_troops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_war_troops");
        LuaScriptMgr.PushDictionary(L, obj.hero_war_troops);
		return 1;
	}

	/// <summary>
	/// equipment_slots is a Dictionary from Int32 to Int64. treasure_slots and gem_slots have the
	/// same shape.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_equipment_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "equipment_slots");
        LuaScriptMgr.PushDictionary(L, obj.equipment_slots);
		return 1;
	}

	/// <summary>
	/// rolechapterhistories is a List of GChapterHistory, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rolechapterhistories(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolechapterhistories");
        LuaScriptMgr.PushList(L, obj.rolechapterhistories);
		return 1;
	}

	/// <summary>
	/// activity_point_award is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_activity_point_award(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "activity_point_award");
        LuaScriptMgr.PushList(L, obj.activity_point_award);
		return 1;
	}

	/// <summary>
	/// achievement_point_award is a List of Int32, with the same type as activity_point_award.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_achievement_point_award(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "achievement_point_award");
        LuaScriptMgr.PushList(L, obj.achievement_point_award);
		return 1;
	}

	/// <summary>
	/// shops is a List of GShop, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shops");
        LuaScriptMgr.PushList(L, obj.shops);
		return 1;
	}

	/// <summary>
	/// bounty_missions is a List of GBountyMission, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bounty_missions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bounty_missions");
        LuaScriptMgr.PushList(L, obj.bounty_missions);
		return 1;
	}

	/// <summary>
	/// hero_lottery_statistics is a List of GHeroLotteryStatistic, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero_lottery_statistics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_lottery_statistics");
        LuaScriptMgr.PushList(L, obj.hero_lottery_statistics);
		return 1;
	}

	/// <summary>
	/// treasure_slots is a Dictionary from Int32 to Int64, pushed with PushDictionary.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_treasure_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "treasure_slots");
        LuaScriptMgr.PushDictionary(L, obj.treasure_slots);
		return 1;
	}

	/// <summary>
	/// daily_dungeons is a Dictionary from Int32 to Int32, the same shape as
	/// team_dungeon_today_single_count.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_daily_dungeons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "daily_dungeons");
        LuaScriptMgr.PushDictionary(L, obj.daily_dungeons);
		return 1;
	}

	/// <summary>
	/// captains is a List of GCaptain, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_captains(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captains");
        LuaScriptMgr.PushList(L, obj.captains);
		return 1;
	}

	/// <summary>
	/// captain_planes is a List of GCaptainPlane, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_captain_planes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_planes");
        LuaScriptMgr.PushList(L, obj.captain_planes);
		return 1;
	}

	/// <summary>
	/// The setter's cast shows captain_record is a List of Int32 values, not a single record
	/// object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_captain_record(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_record");
        LuaScriptMgr.PushList(L, obj.captain_record);
		return 1;
	}

	/// <summary>
	/// titles is a List of GTitle, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_titles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titles");
        LuaScriptMgr.PushList(L, obj.titles);
		return 1;
	}

	/// <summary>
	/// titleInShow is a plain int and is pushed as a Lua number with Push.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_titleInShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleInShow");
        LuaScriptMgr.Push(L, obj.titleInShow);
		return 1;
	}

	/// <summary>
	/// hero_awaken_joints is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero_awaken_joints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_awaken_joints");
        LuaScriptMgr.PushList(L, obj.hero_awaken_joints);
		return 1;
	}

	/// <summary>
	/// vip_bonuses is a Dictionary whose Int32 keys each map to a List of GVipAward. It is pushed
	/// with PushDictionary.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_vip_bonuses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "vip_bonuses");
        LuaScriptMgr.PushDictionary(L, obj.vip_bonuses);
		return 1;
	}

	/// <summary>
	/// tower_remained_data is a single GTowerRemain pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tower_remained_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "tower_remained_data");
        LuaScriptMgr.PushObject(L, obj.tower_remained_data);
		return 1;
	}

	/// <summary>
	/// arena_obtained_records is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_arena_obtained_records(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "arena_obtained_records");
        LuaScriptMgr.PushList(L, obj.arena_obtained_records);
		return 1;
	}

	/// <summary>
	/// tower_obtained_records is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tower_obtained_records(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "tower_obtained_records");
        LuaScriptMgr.PushList(L, obj.tower_obtained_records);
		return 1;
	}

	/// <summary>
	/// Although it reads like a single count, team_dungeon_today_single_count is a Dictionary from
	/// Int32 to Int32, so it goes through PushDictionary.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_team_dungeon_today_single_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_today_single_count");
        LuaScriptMgr.PushDictionary(L, obj.team_dungeon_today_single_count);
		return 1;
	}

	/// <summary>
	/// team_dungeon_has_pass is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_team_dungeon_has_pass(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_has_pass");
        LuaScriptMgr.PushList(L, obj.team_dungeon_has_pass);
		return 1;
	}

	/// <summary>
	/// hero_trial_chapter_award is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hero_trial_chapter_award(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_trial_chapter_award");
        LuaScriptMgr.PushList(L, obj.hero_trial_chapter_award);
		return 1;
	}

	/// <summary>
	/// Scripts must use this field name exactly as it is spelled in Register and here. It is a List
	/// of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_team_dungeon_has_obatin_first_pass_reward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_has_obatin_first_pass_reward");
        LuaScriptMgr.PushList(L, obj.team_dungeon_has_obatin_first_pass_reward);
		return 1;
	}

	/// <summary>
	/// team_dungeon_total_time is the third plain int member and is pushed with Push.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_team_dungeon_total_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_total_time");
        LuaScriptMgr.Push(L, obj.team_dungeon_total_time);
		return 1;
	}

	/// <summary>
	/// gem_slots is a Dictionary from Int32 to Int64, pushed with PushDictionary.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gem_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "gem_slots");
        LuaScriptMgr.PushDictionary(L, obj.gem_slots);
		return 1;
	}

	/// <summary>
	/// heroGot is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_heroGot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroGot");
        LuaScriptMgr.PushList(L, obj.heroGot);
		return 1;
	}

	/// <summary>
	/// heroRecommendHasObtainReward is a List of Int32, pushed with PushList.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_heroRecommendHasObtainReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroRecommendHasObtainReward");
        LuaScriptMgr.PushList(L, obj.heroRecommendHasObtainReward);
		return 1;
	}

	/// <summary>
	/// roleFactionIndispensableData is a single GRoleFactionIndispensableData, pushed with
	/// PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleFactionIndispensableData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleFactionIndispensableData");
        LuaScriptMgr.PushObject(L, obj.roleFactionIndispensableData);
		return 1;
	}

	/// <summary>
	/// Every setter has the same shape. Slot 1 is the target, slot 2 is not read, and slot 3 is the
	/// new value. That value is fetched as the member's C# type, cast and assigned. Nothing is
	/// pushed, hence return 0. For data.rolebase = b, slot 1 holds data and slot 3 holds b.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rolebase(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolebase");
		// If GetNetObject yields an object of another type, the cast throws InvalidCastException.
		// The assignment replaces the reference outright, so nothing from the previous GRoleBase
		// is kept.
		obj.rolebase = (LANRAREL.Realm.GRoleBase)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GRoleBase));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rolestatus(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolestatus");
		// Replaces the whole GRoleStatus reference with the object from slot 3.
		obj.rolestatus = (LANRAREL.Realm.GRoleStatus)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GRoleStatus));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero");
		// Replaces the single GHero. The partners list is a separate member and is not touched.
		obj.hero = (LANRAREL.Realm.GHero)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GHero));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_partners(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "partners");
		// The type requested and the cast target are both the constructed List of GHero, and they
		// must stay in step with each other and with the member's type.
		obj.partners = (System.Collections.Generic.List<LANRAREL.Realm.GHero>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GHero>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_herofashions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "herofashions");
		// Assigns a whole new List of GHeroFashion; entries in the old list are not carried over.
		obj.herofashions = (System.Collections.Generic.List<LANRAREL.Realm.GHeroFashion>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GHeroFashion>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rolebags(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolebags");
		// Assigns a whole new List of GRoleBag in place of the old one.
		obj.rolebags = (System.Collections.Generic.List<LANRAREL.Realm.GRoleBag>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GRoleBag>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_eidolons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "eidolons");
		// Assigns a whole new List of GEidolon in place of the old one.
		obj.eidolons = (System.Collections.Generic.List<LANRAREL.Realm.GEidolon>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GEidolon>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_eidolonCouple(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "eidolonCouple");
		// Assigns a List of GEidolonCouple, matching the PushList used by the getter.
		obj.eidolonCouple = (System.Collections.Generic.List<LANRAREL.Realm.GEidolonCouple>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GEidolonCouple>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rolesurface(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolesurface");
		// Replaces the single GRoleSurface reference.
		obj.rolesurface = (LANRAREL.Realm.GRoleSurface)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GRoleSurface));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_roledungeonhistories(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roledungeonhistories");
		// Assigns a whole new List of GDungeonHistory.
		obj.roledungeonhistories = (System.Collections.Generic.List<LANRAREL.Realm.GDungeonHistory>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GDungeonHistory>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dungeonid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dungeonid");
		// GetNumber reads slot 3 as a number, and the int cast drops any fraction toward zero. If
		// 12.7 arrives, dungeonid becomes 12; if -3.5 arrives, it becomes -3.
		obj.dungeonid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_task_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "task_info");
		// Replaces the single GTaskInfo reference.
		obj.task_info = (LANRAREL.Realm.GTaskInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GTaskInfo));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero_troops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_troops");
		// Expects a List of Int64 at slot 3. Any other C# type there makes the cast throw.
		obj.hero_troops = (System.Collections.Generic.List<System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int64>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero_assist_troops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_assist_troops");
		// Same List of Int64 type as hero_troops, but stored in a separate member.
		obj.hero_assist_troops = (System.Collections.Generic.List<System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int64>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero_war_troops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_war_troops");
		// Requests the full nested type, a Dictionary from Int32 to List of Int32. The object at
		// slot 3 must be of that constructed type or the cast fails.
		obj.hero_war_troops = (System.Collections.Generic.Dictionary<System.Int32,System.Collections.Generic.List<System.Int32>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Collections.Generic.List<System.Int32>>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_equipment_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "equipment_slots");
		// Replaces the whole Dictionary from Int32 to Int64. Keys absent from the new dictionary
		// are gone afterwards.
		obj.equipment_slots = (System.Collections.Generic.Dictionary<System.Int32,System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int64>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rolechapterhistories(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "rolechapterhistories");
		// Assigns a whole new List of GChapterHistory.
		obj.rolechapterhistories = (System.Collections.Generic.List<LANRAREL.Realm.GChapterHistory>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GChapterHistory>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_activity_point_award(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "activity_point_award");
		// Assigns a whole new List of Int32.
		obj.activity_point_award = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_achievement_point_award(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "achievement_point_award");
		// Assigns a whole new List of Int32 in place of the old one.
		obj.achievement_point_award = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shops(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "shops");
		// Assigns a whole new List of GShop.
		obj.shops = (System.Collections.Generic.List<LANRAREL.Realm.GShop>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GShop>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bounty_missions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bounty_missions");
		// Assigns a whole new List of GBountyMission.
		obj.bounty_missions = (System.Collections.Generic.List<LANRAREL.Realm.GBountyMission>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GBountyMission>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero_lottery_statistics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_lottery_statistics");
		// Assigns a whole new List of GHeroLotteryStatistic.
		obj.hero_lottery_statistics = (System.Collections.Generic.List<LANRAREL.Realm.GHeroLotteryStatistic>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GHeroLotteryStatistic>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_treasure_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "treasure_slots");
		// Replaces the Dictionary from Int32 to Int64. It has the same type as equipment_slots but
		// is a separate member.
		obj.treasure_slots = (System.Collections.Generic.Dictionary<System.Int32,System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int64>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_daily_dungeons(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "daily_dungeons");
		// Replaces the Dictionary from Int32 to Int32.
		obj.daily_dungeons = (System.Collections.Generic.Dictionary<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_captains(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captains");
		// Assigns a whole new List of GCaptain.
		obj.captains = (System.Collections.Generic.List<LANRAREL.Realm.GCaptain>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GCaptain>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_captain_planes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_planes");
		// Assigns a whole new List of GCaptainPlane.
		obj.captain_planes = (System.Collections.Generic.List<LANRAREL.Realm.GCaptainPlane>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GCaptainPlane>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_captain_record(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_record");
		// Assigns a List of Int32, matching what the getter pushes.
		obj.captain_record = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_titles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titles");
		// Assigns a whole new List of GTitle.
		obj.titles = (System.Collections.Generic.List<LANRAREL.Realm.GTitle>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<LANRAREL.Realm.GTitle>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_titleInShow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleInShow");
		// Reads a number from slot 3 and truncates it to int, so 4.9 is stored as 4.
		obj.titleInShow = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero_awaken_joints(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_awaken_joints");
		// Assigns a whole new List of Int32.
		obj.hero_awaken_joints = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_vip_bonuses(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "vip_bonuses");
		// Requests a Dictionary from Int32 to List of GVipAward. Both the key type and the nested
		// list's element type must match for the cast to succeed.
		obj.vip_bonuses = (System.Collections.Generic.Dictionary<System.Int32,System.Collections.Generic.List<LANRAREL.Realm.GVipAward>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Collections.Generic.List<LANRAREL.Realm.GVipAward>>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tower_remained_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "tower_remained_data");
		// Replaces the single GTowerRemain reference.
		obj.tower_remained_data = (LANRAREL.Realm.GTowerRemain)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GTowerRemain));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arena_obtained_records(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "arena_obtained_records");
		// Assigns a whole new List of Int32.
		obj.arena_obtained_records = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tower_obtained_records(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "tower_obtained_records");
		// Assigns a whole new List of Int32, separate from the arena records.
		obj.tower_obtained_records = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_team_dungeon_today_single_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_today_single_count");
		// Replaces the Dictionary from Int32 to Int32. Per-key counts held only in the old
		// dictionary are dropped.
		obj.team_dungeon_today_single_count = (System.Collections.Generic.Dictionary<System.Int32,System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_team_dungeon_has_pass(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_has_pass");
		// Assigns a whole new List of Int32.
		obj.team_dungeon_has_pass = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hero_trial_chapter_award(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_trial_chapter_award");
		// Assigns a whole new List of Int32.
		obj.hero_trial_chapter_award = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_team_dungeon_has_obatin_first_pass_reward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_has_obatin_first_pass_reward");
		// Assigns a whole new List of Int32 under the name spelled as registered.
		obj.team_dungeon_has_obatin_first_pass_reward = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_team_dungeon_total_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dungeon_total_time");
		// Truncates the number at slot 3 to int, so 90.5 is stored as 90.
		obj.team_dungeon_total_time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gem_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "gem_slots");
		// Replaces the Dictionary from Int32 to Int64.
		obj.gem_slots = (System.Collections.Generic.Dictionary<System.Int32,System.Int64>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<System.Int32,System.Int64>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_heroGot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroGot");
		// Assigns a whole new List of Int32.
		obj.heroGot = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_heroRecommendHasObtainReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroRecommendHasObtainReward");
		// Assigns a whole new List of Int32.
		obj.heroRecommendHasObtainReward = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_roleFactionIndispensableData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roleFactionIndispensableData");
		// Replaces the single GRoleFactionIndispensableData reference.
		obj.roleFactionIndispensableData = (LANRAREL.Realm.GRoleFactionIndispensableData)LuaScriptMgr.GetNetObject(L, 3, typeof(LANRAREL.Realm.GRoleFactionIndispensableData));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDataType(IntPtr L)
	{
		// Requires exactly one argument, the instance, so scripts must call data:GetDataType().
		// The dot form data.GetDataType() passes zero arguments and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the receiver from slot 1. The type name string is what it checks
		// against and reports.
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRoleData");
		// The int comes from GRoleData.GetDataType itself and is pushed back as a Lua number.
		int o = obj.GetDataType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AppendTo(IntPtr L)
	{
		// Requires two arguments, the instance in slot 1 and a StringBuilder in slot 2, so scripts
		// call data:AppendTo(sb).
		LuaScriptMgr.CheckArgsCount(L, 2);
		LANRAREL.Realm.GRoleData obj = (LANRAREL.Realm.GRoleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "LANRAREL.Realm.GRoleData");
		// Slot 2 is read with StringBuilder as the expected type and then cast. Any other C# type
		// there makes the cast throw.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Text.StringBuilder));
		System.Text.StringBuilder o = obj.AppendTo(arg0);
		// Pushes whatever StringBuilder GRoleData.AppendTo returned as the single result, so the
		// script receives it back.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Evaluated once as a static field initializer, so GetClassType pushes this same Type object
	/// on every call.
	/// </summary>
	static Type classType = typeof(LANRAREL.Realm.GRoleData);
}
