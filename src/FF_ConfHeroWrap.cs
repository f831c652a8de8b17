/// <summary>
/// Exposes CALTAVIA.ConfHero to Lua under the name FF.ConfHero. Register hands RegisterLib one
/// table of callable methods and one table of named fields, and each entry points at a static
/// callback in this class. Every callback receives only the Lua state pointer, reads its target and
/// arguments from the Lua stack, works on the ConfHero instance, pushes any result and returns how
/// many values it pushed. Field getters find the object at stack slot 1 and return 1. Setters read
/// the same object plus a new value from slot 3 and return 0. Method wrappers check the argument
/// count, then forward to the ConfHero method of the same name; the static classType field is the
/// only state kept between calls.
/// </summary>
public class FF_ConfHeroWrap
{
	/// <summary>
	/// Builds both binding tables and registers them in a single RegisterLib call. It has to run
	/// against a given Lua state before Lua code there uses FF.ConfHero, because the callbacks
	/// below can only be reached through these tables.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each LuaMethod pairs the name Lua code calls with the static callback that services it.
		// "New" is the only entry whose Lua name differs from its callback's name; it routes
		// construction to _CreateFF_ConfHero.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetCastSkillIds", GetCastSkillIds),
			new LuaMethod("GetAllCastSkillIds", GetAllCastSkillIds),
			new LuaMethod("GetInnateSkillIds", GetInnateSkillIds),
			new LuaMethod("GetAllInnateSkillIds", GetAllInnateSkillIds),
			new LuaMethod("GetLeaderSkillIds", GetLeaderSkillIds),
			new LuaMethod("GetCaptainLeaderSkillIds", GetCaptainLeaderSkillIds),
			new LuaMethod("GetAttributeSkillIds", GetAttributeSkillIds),
			new LuaMethod("GetQualificationByUpStar", GetQualificationByUpStar),
			new LuaMethod("GetHeroStarConf", GetHeroStarConf),
			new LuaMethod("New", _CreateFF_ConfHero),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a Lua-visible name with a getter and a setter. Entries whose setter
		// is null, from feature_icon_sprite to the end of the list, can be read from Lua but have
		// no write callback. Several lowercase names have a capitalized read-only partner, such as
		// name and Name or init_star and InitStar. These read separate ConfHero members, so
		// assigning name from Lua changes only what obj.name holds.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("alias_name", get_alias_name, set_alias_name),
			new LuaField("name", get_name, set_name),
			new LuaField("english_name", get_english_name, set_english_name),
			new LuaField("init_level", get_init_level, set_init_level),
			new LuaField("desc1", get_desc1, set_desc1),
			new LuaField("hero_grade_ids", get_hero_grade_ids, set_hero_grade_ids),
			new LuaField("hero_star_ids", get_hero_star_ids, set_hero_star_ids),
			new LuaField("hero_link_groups", get_hero_link_groups, set_hero_link_groups),
			new LuaField("quality_bg_1", get_quality_bg_1, set_quality_bg_1),
			new LuaField("quality_bg_2", get_quality_bg_2, set_quality_bg_2),
			new LuaField("quality_bg_3", get_quality_bg_3, set_quality_bg_3),
			new LuaField("hero_element", get_hero_element, set_hero_element),
			new LuaField("destiny_hero_id", get_destiny_hero_id, set_destiny_hero_id),
			new LuaField("destiny_passive_skills", get_destiny_passive_skills, set_destiny_passive_skills),
			new LuaField("victory_action", get_victory_action, set_victory_action),
			new LuaField("weak_action", get_weak_action, set_weak_action),
			new LuaField("demo_stand_action", get_demo_stand_action, set_demo_stand_action),
			new LuaField("demo_selection_action", get_demo_selection_action, set_demo_selection_action),
			new LuaField("hh_hit_offset", get_hh_hit_offset, set_hh_hit_offset),
			new LuaField("hh_center_offset", get_hh_center_offset, set_hh_center_offset),
			new LuaField("hh_head_offset", get_hh_head_offset, set_hh_head_offset),
			new LuaField("titleHeight", get_titleHeight, set_titleHeight),
			new LuaField("damageNumShowHeight", get_damageNumShowHeight, set_damageNumShowHeight),
			new LuaField("physicsRadius", get_physicsRadius, set_physicsRadius),
			new LuaField("hitBoxRadius", get_hitBoxRadius, set_hitBoxRadius),
			new LuaField("visualRadius", get_visualRadius, set_visualRadius),
			new LuaField("physicsHeight", get_physicsHeight, set_physicsHeight),
			new LuaField("viewFieldRadius", get_viewFieldRadius, set_viewFieldRadius),
			new LuaField("viewFieldDegree", get_viewFieldDegree, set_viewFieldDegree),
			new LuaField("attack_sections", get_attack_sections, set_attack_sections),
			new LuaField("switch_skill", get_switch_skill, set_switch_skill),
			new LuaField("attack_wait_time_min", get_attack_wait_time_min, set_attack_wait_time_min),
			new LuaField("attack_wait_time_max", get_attack_wait_time_max, set_attack_wait_time_max),
			new LuaField("to_fragment_id_if_overlap", get_to_fragment_id_if_overlap, set_to_fragment_id_if_overlap),
			new LuaField("attack_distance_min", get_attack_distance_min, set_attack_distance_min),
			new LuaField("attack_distance_max", get_attack_distance_max, set_attack_distance_max),
			new LuaField("withdraw_distance", get_withdraw_distance, set_withdraw_distance),
			new LuaField("withdraw_dialog_id", get_withdraw_dialog_id, set_withdraw_dialog_id),
			new LuaField("bloodBarLength", get_bloodBarLength, set_bloodBarLength),
			new LuaField("bloodBarMarkCount", get_bloodBarMarkCount, set_bloodBarMarkCount),
			new LuaField("entrance_voice", get_entrance_voice, set_entrance_voice),
			new LuaField("leave_voice", get_leave_voice, set_leave_voice),
			new LuaField("feature", get_feature, set_feature),
			new LuaField("prompt_dialogue_id", get_prompt_dialogue_id, set_prompt_dialogue_id),
			new LuaField("prompt_priority", get_prompt_priority, set_prompt_priority),
			new LuaField("hurt_rate", get_hurt_rate, set_hurt_rate),
			new LuaField("dead_drop_rage", get_dead_drop_rage, set_dead_drop_rage),
			new LuaField("robotAttrId", get_robotAttrId, set_robotAttrId),
			new LuaField("auto_fight_camera_weight", get_auto_fight_camera_weight, set_auto_fight_camera_weight),
			new LuaField("obtain_way_ids", get_obtain_way_ids, set_obtain_way_ids),
			new LuaField("hatred", get_hatred, set_hatred),
			new LuaField("physicsRadius_pvp", get_physicsRadius_pvp, set_physicsRadius_pvp),
			new LuaField("hitBoxRadius_pvp", get_hitBoxRadius_pvp, set_hitBoxRadius_pvp),
			new LuaField("physicsHeight_pvp", get_physicsHeight_pvp, set_physicsHeight_pvp),
			new LuaField("run_away_from_enemy_longest_time", get_run_away_from_enemy_longest_time, set_run_away_from_enemy_longest_time),
			new LuaField("selection_voice", get_selection_voice, set_selection_voice),
			new LuaField("can_shift", get_can_shift, set_can_shift),
			new LuaField("weak_shield", get_weak_shield, set_weak_shield),
			new LuaField("weak_shield_recover_per_second", get_weak_shield_recover_per_second, set_weak_shield_recover_per_second),
			new LuaField("strong_shield", get_strong_shield, set_strong_shield),
			new LuaField("strong_shield_recover_per_second", get_strong_shield_recover_per_second, set_strong_shield_recover_per_second),
			new LuaField("attack_type", get_attack_type, set_attack_type),
			new LuaField("position_in_team", get_position_in_team, set_position_in_team),
			new LuaField("quality_induced_fightpower_factor", get_quality_induced_fightpower_factor, set_quality_induced_fightpower_factor),
			new LuaField("individual_dps", get_individual_dps, set_individual_dps),
			new LuaField("team_dps", get_team_dps, set_team_dps),
			new LuaField("leader_dps_increase_ratio", get_leader_dps_increase_ratio, set_leader_dps_increase_ratio),
			new LuaField("enter_fight_dialogues", get_enter_fight_dialogues, set_enter_fight_dialogues),
			new LuaField("enter_fight_dialogue_probability", get_enter_fight_dialogue_probability, set_enter_fight_dialogue_probability),
			new LuaField("stay_fight_dialogues", get_stay_fight_dialogues, set_stay_fight_dialogues),
			new LuaField("stay_fight_dialogue_probability", get_stay_fight_dialogue_probability, set_stay_fight_dialogue_probability),
			new LuaField("exit_fight_dialogues", get_exit_fight_dialogues, set_exit_fight_dialogues),
			new LuaField("exit_fight_dialogue_probability", get_exit_fight_dialogue_probability, set_exit_fight_dialogue_probability),
			new LuaField("init_star", get_init_star, set_init_star),
			new LuaField("mvp_animId", get_mvp_animId, set_mvp_animId),
			new LuaField("get_anim_id", get_get_anim_id, set_get_anim_id),
			new LuaField("get_desc", get_get_desc, set_get_desc),
			new LuaField("ulti_skill", get_ulti_skill, set_ulti_skill),
			new LuaField("roll_skill", get_roll_skill, set_roll_skill),
			new LuaField("cast_skills", get_cast_skills, set_cast_skills),
			new LuaField("innate_skills", get_innate_skills, set_innate_skills),
			new LuaField("leader_skills", get_leader_skills, set_leader_skills),
			new LuaField("attribute_skills", get_attribute_skills, set_attribute_skills),
			new LuaField("captain_leader_skills", get_captain_leader_skills, set_captain_leader_skills),
			new LuaField("captain_skills", get_captain_skills, set_captain_skills),
			new LuaField("superweapon_id", get_superweapon_id, set_superweapon_id),
			new LuaField("superweapon_skills", get_superweapon_skills, set_superweapon_skills),
			new LuaField("is_fashion", get_is_fashion, set_is_fashion),
			new LuaField("sit_to_pose", get_sit_to_pose, set_sit_to_pose),
			new LuaField("top_arena_sit_Pose", get_top_arena_sit_Pose, set_top_arena_sit_Pose),
			new LuaField("stand_pose", get_stand_pose, set_stand_pose),
			new LuaField("courtesan_pose", get_courtesan_pose, set_courtesan_pose),
			new LuaField("main_city_display_priority", get_main_city_display_priority, set_main_city_display_priority),
			new LuaField("superWeaponFeatureId", get_superWeaponFeatureId, set_superWeaponFeatureId),
			new LuaField("link_hero_id", get_link_hero_id, set_link_hero_id),
			new LuaField("feature_icon_sprite", get_feature_icon_sprite, null),
			new LuaField("UltiSkillId", get_UltiSkillId, null),
			new LuaField("RollSkillId", get_RollSkillId, null),
			new LuaField("NameWithColor", get_NameWithColor, null),
			new LuaField("Name", get_Name, null),
			new LuaField("AliasName", get_AliasName, null),
			new LuaField("Description1", get_Description1, null),
			new LuaField("HasDestiny", get_HasDestiny, null),
			new LuaField("InitialLeaderSkillId", get_InitialLeaderSkillId, null),
			new LuaField("InitialLeaderSkillConf", get_InitialLeaderSkillConf, null),
			new LuaField("CaptainLeaderSkillId", get_CaptainLeaderSkillId, null),
			new LuaField("CaptainLeaderSkillConf", get_CaptainLeaderSkillConf, null),
			new LuaField("InitQuality", get_InitQuality, null),
			new LuaField("InitStar", get_InitStar, null),
			new LuaField("InitQualification", get_InitQualification, null),
			new LuaField("IsFashion", get_IsFashion, null),
			new LuaField("HasGetAnimation", get_HasGetAnimation, null),
			new LuaField("IsAugiteHero", get_IsAugiteHero, null),
		};

		// Registers everything under the dotted name FF.ConfHero, with ConfHero as the wrapped
		// type and CharacterPresent as the last type argument. The method wrappers below pass this
		// same string to GetNetObjectSelf, so renaming the library means changing those calls too.
		LuaScriptMgr.RegisterLib(L, "FF.ConfHero", typeof(CALTAVIA.ConfHero), regs, fields, typeof(CALTAVIA.CharacterPresent));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so that ahead-of-time compiled Mono or IL2CPP
	/// builds can hand it to native Lua as a function pointer. Every callback in this class carries
	/// the attribute with the same LuaCSFunction delegate type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFF_ConfHero(System.IntPtr L)
	{
		// lua_gettop returns the index of the top stack slot. On entry to a Lua C function this
		// equals the number of arguments the caller passed.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. FF.ConfHero.New() gives a count of 0.
		// FF.ConfHero:New() passes FF.ConfHero itself as a hidden first argument, so the count is
		// 1 and the error branch runs.
		if (count == 0)
		{
			// The parameterless constructor leaves each field at whatever ConfHero's own
			// initializers give it. Lua code fills in fields afterwards through the setters
			// registered in Register.
			CALTAVIA.ConfHero obj = new CALTAVIA.ConfHero();
			// The new instance becomes the one value on the stack that this call returns. Later
			// field reads and writes on it find it at slot 1.
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value was pushed and is the call's result.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, so the Lua caller gets an error
			// instead of a nil result. The return 0 below only gives this C# path a value.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfHero.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type held in classType. The same Type object comes back on every call,
		// so repeated calls from Lua compare equal on the C# side.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_alias_name(System.IntPtr L)
	{
		// Every getter starts the same way: slot 1 holds the object the field was read on, and
		// GetLuaObject fetches it as a plain object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast is used: a value of some other C# type in slot 1 throws
		// InvalidCastException here, while a null reference passes the cast and reaches the check
		// below.
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		// On a null target, NilTargetError receives the Lua field name, the same string registered
		// in Register, so the message names the exact field that was read.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "alias_name");
		// Strings go out through the general Push overload. The getter returns 1 because this is
		// the only value it places on the stack.
		LuaScriptMgr.Push(L, obj.alias_name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		// name and the read-only Name are distinct members; this getter reads the lowercase one,
		// which set_name can overwrite from Lua.
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_english_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "english_name");
		// english_name is stored as given by its setter. No conversion or lookup happens between
		// the field and Lua.
		LuaScriptMgr.Push(L, obj.english_name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_init_level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "init_level");
		// init_level is an int, and Lua receives it as a number. The matching setter drops any
		// fractional part on the way back in, so writing 7.5 and reading again yields 7.
		LuaScriptMgr.Push(L, obj.init_level);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_desc1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "desc1");
		// desc1 and the read-only Description1 are separate members. This getter returns the raw
		// stored string and never touches Description1.
		LuaScriptMgr.Push(L, obj.desc1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_grade_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_grade_ids");
		// Array fields go out through PushArray rather than Push. set_hero_grade_ids replaces the
		// whole array, so changing the field from Lua means assigning a complete new sequence.
		LuaScriptMgr.PushArray(L, obj.hero_grade_ids);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_star_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_star_ids");
		// hero_star_ids is an int array like hero_grade_ids and follows the same PushArray /
		// GetArrayNumber<int> round trip.
		LuaScriptMgr.PushArray(L, obj.hero_star_ids);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_link_groups(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_link_groups");
		// Unlike the int arrays, this field holds HeroRelationGroup objects. PushArray still
		// carries it out, but set_hero_link_groups reads it back with GetArrayObject, not
		// GetArrayNumber.
		LuaScriptMgr.PushArray(L, obj.hero_link_groups);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quality_bg_1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_bg_1");
		// The three quality_bg fields are independent strings with their own getters and setters;
		// nothing here keeps them in step.
		LuaScriptMgr.Push(L, obj.quality_bg_1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quality_bg_2(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_bg_2");
		// Same string round trip as quality_bg_1; writing this field leaves the other two
		// untouched.
		LuaScriptMgr.Push(L, obj.quality_bg_2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quality_bg_3(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_bg_3");
		// Last of the three quality_bg strings; its setter reads slot 3 with GetString like the
		// other two.
		LuaScriptMgr.Push(L, obj.quality_bg_3);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hero_element(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_element");
		// hero_element is a plain int here, not an enum, so unlike feature and attack_type it is
		// pushed without a cast.
		LuaScriptMgr.Push(L, obj.hero_element);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_destiny_hero_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_hero_id");
		// destiny_hero_id is the stored int, pushed as is. The read-only HasDestiny is a separate
		// member with its own getter further down.
		LuaScriptMgr.Push(L, obj.destiny_hero_id);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_destiny_passive_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_passive_skills");
		// destiny_passive_skills is an int array. Its setter converts a Lua sequence with
		// GetArrayNumber<int>, so fractional entries are not kept.
		LuaScriptMgr.PushArray(L, obj.destiny_passive_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_victory_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "victory_action");
		// victory_action is a plain string, handed out unchanged.
		LuaScriptMgr.Push(L, obj.victory_action);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_weak_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "weak_action");
		// weak_action is a string with the same round trip as victory_action.
		LuaScriptMgr.Push(L, obj.weak_action);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_demo_stand_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "demo_stand_action");
		// demo_stand_action is a string; its setter takes slot 3 with GetString.
		LuaScriptMgr.Push(L, obj.demo_stand_action);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_demo_selection_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "demo_selection_action");
		// demo_selection_action is the last of the four action strings and is handled the same
		// way.
		LuaScriptMgr.Push(L, obj.demo_selection_action);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hh_hit_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hh_hit_offset");
		// The three hh offsets are FFVector3 values and go out through PushValue, not Push. Their
		// setters read them back with GetNetObject typed as FFVector3.
		LuaScriptMgr.PushValue(L, obj.hh_hit_offset);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hh_center_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hh_center_offset");
		// Same FFVector3 handling as hh_hit_offset; the three offsets are read and written
		// independently.
		LuaScriptMgr.PushValue(L, obj.hh_center_offset);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hh_head_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hh_head_offset");
		// Third FFVector3 field; like the other two it uses PushValue here and GetNetObject in its
		// setter.
		LuaScriptMgr.PushValue(L, obj.hh_head_offset);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_titleHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleHeight");
		// titleHeight is a float. Lua reads it as a number, and set_titleHeight narrows the
		// incoming number back to float.
		LuaScriptMgr.Push(L, obj.titleHeight);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_damageNumShowHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "damageNumShowHeight");
		// damageNumShowHeight is another float field with the same round trip as titleHeight.
		LuaScriptMgr.Push(L, obj.damageNumShowHeight);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_physicsRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsRadius");
		// physicsRadius has a separate _pvp partner further down. Each has its own member, and
		// writing one leaves the other alone.
		LuaScriptMgr.Push(L, obj.physicsRadius);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hitBoxRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hitBoxRadius");
		// hitBoxRadius is a float and, like physicsRadius, has an independent _pvp counterpart.
		LuaScriptMgr.Push(L, obj.hitBoxRadius);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_visualRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "visualRadius");
		// visualRadius is a float and has no _pvp partner in this binding.
		LuaScriptMgr.Push(L, obj.visualRadius);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_physicsHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsHeight");
		// physicsHeight is a float; physicsHeight_pvp is stored separately.
		LuaScriptMgr.Push(L, obj.physicsHeight);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_viewFieldRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "viewFieldRadius");
		// viewFieldRadius is a float, handed to Lua without conversion.
		LuaScriptMgr.Push(L, obj.viewFieldRadius);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_viewFieldDegree(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "viewFieldDegree");
		// viewFieldDegree is a float. The getter pushes the stored number and does no unit
		// conversion.
		LuaScriptMgr.Push(L, obj.viewFieldDegree);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack_sections(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_sections");
		// attack_sections is an int array; its setter rebuilds it from a Lua sequence with
		// GetArrayNumber<int>.
		LuaScriptMgr.PushArray(L, obj.attack_sections);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_switch_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "switch_skill");
		// switch_skill is a single int, not a SkillSlot like ulti_skill, so it goes through Push
		// rather than PushObject.
		LuaScriptMgr.Push(L, obj.switch_skill);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack_wait_time_min(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_wait_time_min");
		// Unlike the other numeric arrays, the two attack_wait_time fields hold floats. Their
		// setters use GetArrayNumber<float>, so a wait of 1.5 survives the round trip instead of
		// becoming 1.
		LuaScriptMgr.PushArray(L, obj.attack_wait_time_min);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack_wait_time_max(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_wait_time_max");
		// min and max are separate arrays, pushed and stored on their own. No code here relates
		// their lengths or their values.
		LuaScriptMgr.PushArray(L, obj.attack_wait_time_max);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_to_fragment_id_if_overlap(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "to_fragment_id_if_overlap");
		// to_fragment_id_if_overlap is an int pushed as is. Its setter truncates, so 3001.9 would
		// be stored as 3001.
		LuaScriptMgr.Push(L, obj.to_fragment_id_if_overlap);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack_distance_min(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_distance_min");
		// attack_distance_min is a float. Like its max partner it is written independently, and
		// nothing here requires min to stay at or below max.
		LuaScriptMgr.Push(L, obj.attack_distance_min);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack_distance_max(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_distance_max");
		// attack_distance_max is a float with the same handling as attack_distance_min.
		LuaScriptMgr.Push(L, obj.attack_distance_max);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_withdraw_distance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "withdraw_distance");
		// withdraw_distance is a float, pushed unchanged.
		LuaScriptMgr.Push(L, obj.withdraw_distance);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_withdraw_dialog_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "withdraw_dialog_id");
		// withdraw_dialog_id is an int, so its setter drops any fractional part of the Lua number.
		LuaScriptMgr.Push(L, obj.withdraw_dialog_id);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_bloodBarLength(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bloodBarLength");
		// bloodBarLength is a float, while its neighbor bloodBarMarkCount is an int; the two
		// setters convert differently.
		LuaScriptMgr.Push(L, obj.bloodBarLength);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_bloodBarMarkCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bloodBarMarkCount");
		// bloodBarMarkCount is an int. Writing 5.99 from Lua stores 5, because the setter
		// truncates toward zero.
		LuaScriptMgr.Push(L, obj.bloodBarMarkCount);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_entrance_voice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "entrance_voice");
		// entrance_voice is a string passed straight through.
		LuaScriptMgr.Push(L, obj.entrance_voice);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_leave_voice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "leave_voice");
		// leave_voice is a string with the same handling as entrance_voice.
		LuaScriptMgr.Push(L, obj.leave_voice);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_feature(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "feature");
		// feature is an enum on the C# side. The (int) cast hands Lua its underlying number, and
		// set_feature casts a number back, so Lua only ever sees and writes numeric values.
		LuaScriptMgr.Push(L, (int)obj.feature);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_prompt_dialogue_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prompt_dialogue_id");
		// prompt_dialogue_id is an int pushed as is.
		LuaScriptMgr.Push(L, obj.prompt_dialogue_id);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_prompt_priority(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prompt_priority");
		// prompt_priority is an int, and its setter truncates fractional input.
		LuaScriptMgr.Push(L, obj.prompt_priority);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hurt_rate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hurt_rate");
		// hurt_rate is a float, so a written value of 0.25 reads back as 0.25.
		LuaScriptMgr.Push(L, obj.hurt_rate);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_dead_drop_rage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dead_drop_rage");
		// dead_drop_rage is an int. The setter truncates, so 10.8 becomes 10.
		LuaScriptMgr.Push(L, obj.dead_drop_rage);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_robotAttrId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "robotAttrId");
		// robotAttrId is an int handed out without lookup.
		LuaScriptMgr.Push(L, obj.robotAttrId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_auto_fight_camera_weight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "auto_fight_camera_weight");
		// auto_fight_camera_weight is an int, not a float, so fractional weights written from Lua
		// lose their fraction.
		LuaScriptMgr.Push(L, obj.auto_fight_camera_weight);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_obtain_way_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "obtain_way_ids");
		// obtain_way_ids is an int array handled with PushArray and GetArrayNumber<int>.
		LuaScriptMgr.PushArray(L, obj.obtain_way_ids);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hatred(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hatred");
		// hatred is an int pushed unchanged.
		LuaScriptMgr.Push(L, obj.hatred);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_physicsRadius_pvp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsRadius_pvp");
		// physicsRadius_pvp is stored apart from physicsRadius, and this getter reads only the
		// _pvp member.
		LuaScriptMgr.Push(L, obj.physicsRadius_pvp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_hitBoxRadius_pvp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hitBoxRadius_pvp");
		// hitBoxRadius_pvp is read independently of hitBoxRadius.
		LuaScriptMgr.Push(L, obj.hitBoxRadius_pvp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_physicsHeight_pvp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsHeight_pvp");
		// physicsHeight_pvp is read independently of physicsHeight.
		LuaScriptMgr.Push(L, obj.physicsHeight_pvp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_run_away_from_enemy_longest_time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "run_away_from_enemy_longest_time");
		// run_away_from_enemy_longest_time is a float pushed as is.
		LuaScriptMgr.Push(L, obj.run_away_from_enemy_longest_time);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_selection_voice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "selection_voice");
		// selection_voice is a string, separate from entrance_voice and leave_voice.
		LuaScriptMgr.Push(L, obj.selection_voice);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_can_shift(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "can_shift");
		// can_shift is a bool, so Lua receives a boolean rather than a number; its setter reads
		// slot 3 with GetBoolean.
		LuaScriptMgr.Push(L, obj.can_shift);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_weak_shield(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "weak_shield");
		// weak_shield is a float, paired with weak_shield_recover_per_second but stored
		// separately.
		LuaScriptMgr.Push(L, obj.weak_shield);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_weak_shield_recover_per_second(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "weak_shield_recover_per_second");
		// weak_shield_recover_per_second is a float, read without reference to weak_shield.
		LuaScriptMgr.Push(L, obj.weak_shield_recover_per_second);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_strong_shield(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strong_shield");
		// strong_shield is a float with its own recover-per-second partner.
		LuaScriptMgr.Push(L, obj.strong_shield);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_strong_shield_recover_per_second(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strong_shield_recover_per_second");
		// strong_shield_recover_per_second is a float, written and read independently of
		// strong_shield.
		LuaScriptMgr.Push(L, obj.strong_shield_recover_per_second);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_type");
		// attack_type is a HeroAttackType enum handed out as its int value, mirroring how feature
		// is handled.
		LuaScriptMgr.Push(L, (int)obj.attack_type);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_position_in_team(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "position_in_team");
		// position_in_team is stored as a float; its setter casts to float, so 2.5 stays 2.5
		// instead of being cut to 2 as the int fields are.
		LuaScriptMgr.Push(L, obj.position_in_team);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_quality_induced_fightpower_factor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_induced_fightpower_factor");
		// quality_induced_fightpower_factor is a float pushed unchanged.
		LuaScriptMgr.Push(L, obj.quality_induced_fightpower_factor);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_individual_dps(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "individual_dps");
		// individual_dps is a float.
		LuaScriptMgr.Push(L, obj.individual_dps);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_team_dps(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dps");
		// team_dps is a float, stored apart from individual_dps.
		LuaScriptMgr.Push(L, obj.team_dps);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_leader_dps_increase_ratio(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "leader_dps_increase_ratio");
		// leader_dps_increase_ratio is a float, so a ratio such as 0.15 is kept exactly as float
		// allows.
		LuaScriptMgr.Push(L, obj.leader_dps_increase_ratio);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enter_fight_dialogues(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enter_fight_dialogues");
		// The enter, stay and exit dialogue lists are int arrays, each with a float probability
		// field next to it. Lists and probabilities are read and written separately.
		LuaScriptMgr.PushArray(L, obj.enter_fight_dialogues);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enter_fight_dialogue_probability(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enter_fight_dialogue_probability");
		// enter_fight_dialogue_probability is a float; nothing here clamps it to any range.
		LuaScriptMgr.Push(L, obj.enter_fight_dialogue_probability);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_stay_fight_dialogues(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stay_fight_dialogues");
		// stay_fight_dialogues is an int array like enter_fight_dialogues.
		LuaScriptMgr.PushArray(L, obj.stay_fight_dialogues);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_stay_fight_dialogue_probability(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stay_fight_dialogue_probability");
		// stay_fight_dialogue_probability is a float, read independently of its list.
		LuaScriptMgr.Push(L, obj.stay_fight_dialogue_probability);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_exit_fight_dialogues(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "exit_fight_dialogues");
		// exit_fight_dialogues is an int array with the same round trip as the other two lists.
		LuaScriptMgr.PushArray(L, obj.exit_fight_dialogues);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_exit_fight_dialogue_probability(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "exit_fight_dialogue_probability");
		// exit_fight_dialogue_probability is a float, last of the three probabilities.
		LuaScriptMgr.Push(L, obj.exit_fight_dialogue_probability);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_init_star(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "init_star");
		// init_star is the writable int; the read-only InitStar further down is a separate member
		// and gets its own getter.
		LuaScriptMgr.Push(L, obj.init_star);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mvp_animId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "mvp_animId");
		// mvp_animId is an int pushed as is.
		LuaScriptMgr.Push(L, obj.mvp_animId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_get_anim_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "get_anim_id");
		// The Lua field get_anim_id maps to a ConfHero member of that same name, so this getter is
		// called get_get_anim_id.
		LuaScriptMgr.Push(L, obj.get_anim_id);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_get_desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "get_desc");
		// get_desc is a string field whose name starts with get_, which gives its getter the
		// doubled name get_get_desc.
		LuaScriptMgr.Push(L, obj.get_desc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ulti_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ulti_skill");
		// ulti_skill is a SkillSlot object and goes out through PushObject. The read-only
		// UltiSkillId is a separate member pushed with Push by its own getter.
		LuaScriptMgr.PushObject(L, obj.ulti_skill);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_roll_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roll_skill");
		// roll_skill is a SkillSlot handled like ulti_skill; RollSkillId is its separate read-only
		// partner.
		LuaScriptMgr.PushObject(L, obj.roll_skill);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cast_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cast_skills");
		// cast_skills is a SkillSlot array. GetCastSkillIds and GetAllCastSkillIds, wrapped below,
		// return int id arrays instead of the slots themselves.
		LuaScriptMgr.PushArray(L, obj.cast_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_innate_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "innate_skills");
		// innate_skills is a SkillSlot array; GetInnateSkillIds and GetAllInnateSkillIds give its
		// id views.
		LuaScriptMgr.PushArray(L, obj.innate_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_leader_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "leader_skills");
		// leader_skills is a SkillSlot array; GetLeaderSkillIds takes a level and returns ids.
		LuaScriptMgr.PushArray(L, obj.leader_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_attribute_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attribute_skills");
		// attribute_skills is a SkillSlot array; GetAttributeSkillIds takes a level and returns
		// ids.
		LuaScriptMgr.PushArray(L, obj.attribute_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captain_leader_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_leader_skills");
		// captain_leader_skills is a SkillSlot array, distinct from captain_skills below.
		LuaScriptMgr.PushArray(L, obj.captain_leader_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_captain_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_skills");
		// captain_skills holds CaptainSkill entries, a different element type from the SkillSlot
		// arrays above, as set_captain_skills shows.
		LuaScriptMgr.PushArray(L, obj.captain_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_superweapon_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "superweapon_id");
		// superweapon_id is an int pushed as is.
		LuaScriptMgr.Push(L, obj.superweapon_id);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_superweapon_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "superweapon_skills");
		// superweapon_skills holds SuperWeaponSkill entries, read back by its setter with
		// GetArrayObject of that type.
		LuaScriptMgr.PushArray(L, obj.superweapon_skills);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_is_fashion(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "is_fashion");
		// is_fashion is the writable bool; IsFashion further down is a separate read-only member.
		LuaScriptMgr.Push(L, obj.is_fashion);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_sit_to_pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "sit_to_pose");
		// sit_to_pose is a string.
		LuaScriptMgr.Push(L, obj.sit_to_pose);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_top_arena_sit_Pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "top_arena_sit_Pose");
		// top_arena_sit_Pose is a string; the mixed case in its name is kept exactly, since Lua
		// looks it up by this spelling.
		LuaScriptMgr.Push(L, obj.top_arena_sit_Pose);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_stand_pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stand_pose");
		// stand_pose is a string.
		LuaScriptMgr.Push(L, obj.stand_pose);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_courtesan_pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "courtesan_pose");
		// courtesan_pose is a string with the same round trip as the other pose fields.
		LuaScriptMgr.Push(L, obj.courtesan_pose);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_main_city_display_priority(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "main_city_display_priority");
		// main_city_display_priority is an int, truncated on write.
		LuaScriptMgr.Push(L, obj.main_city_display_priority);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_superWeaponFeatureId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "superWeaponFeatureId");
		// superWeaponFeatureId is an int, separate from superweapon_id.
		LuaScriptMgr.Push(L, obj.superWeaponFeatureId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_link_hero_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "link_hero_id");
		// link_hero_id is an int, last of the writable fields.
		LuaScriptMgr.Push(L, obj.link_hero_id);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_feature_icon_sprite(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "feature_icon_sprite");
		// First of the entries registered with a null setter. This getter is the only callback for
		// feature_icon_sprite, so Lua code cannot assign it through this binding.
		LuaScriptMgr.Push(L, obj.feature_icon_sprite);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UltiSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UltiSkillId");
		// UltiSkillId is read-only here and pushed with Push, not PushObject, unlike ulti_skill.
		LuaScriptMgr.Push(L, obj.UltiSkillId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RollSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "RollSkillId");
		// RollSkillId is read-only and separate from the roll_skill SkillSlot.
		LuaScriptMgr.Push(L, obj.RollSkillId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NameWithColor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "NameWithColor");
		// NameWithColor is read-only and is pushed exactly as ConfHero returns it.
		LuaScriptMgr.Push(L, obj.NameWithColor);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		// Name is read-only here, unlike the lowercase name field, which has a setter.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AliasName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "AliasName");
		// AliasName is read-only, unlike alias_name.
		LuaScriptMgr.Push(L, obj.AliasName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Description1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Description1");
		// Description1 is read-only, unlike desc1.
		LuaScriptMgr.Push(L, obj.Description1);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasDestiny(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasDestiny");
		// HasDestiny is read-only, and Lua receives whatever value ConfHero gives for it.
		LuaScriptMgr.Push(L, obj.HasDestiny);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InitialLeaderSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitialLeaderSkillId");
		// InitialLeaderSkillId is read-only and pushed as a plain value.
		LuaScriptMgr.Push(L, obj.InitialLeaderSkillId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InitialLeaderSkillConf(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitialLeaderSkillConf");
		// InitialLeaderSkillConf is an object, so it goes out through PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.InitialLeaderSkillConf);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CaptainLeaderSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CaptainLeaderSkillId");
		// CaptainLeaderSkillId is read-only, pushed with Push.
		LuaScriptMgr.Push(L, obj.CaptainLeaderSkillId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CaptainLeaderSkillConf(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CaptainLeaderSkillConf");
		// CaptainLeaderSkillConf is an object pushed through PushObject, like
		// InitialLeaderSkillConf.
		LuaScriptMgr.PushObject(L, obj.CaptainLeaderSkillConf);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InitQuality(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitQuality");
		// InitQuality is read-only.
		LuaScriptMgr.Push(L, obj.InitQuality);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InitStar(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitStar");
		// InitStar is read-only and is a different member from the writable init_star.
		LuaScriptMgr.Push(L, obj.InitStar);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InitQualification(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "InitQualification");
		// InitQualification is read-only; GetQualificationByUpStar, wrapped below, takes a star
		// value instead.
		LuaScriptMgr.Push(L, obj.InitQualification);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsFashion(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsFashion");
		// IsFashion is read-only and distinct from the writable is_fashion.
		LuaScriptMgr.Push(L, obj.IsFashion);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HasGetAnimation(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "HasGetAnimation");
		// HasGetAnimation is read-only.
		LuaScriptMgr.Push(L, obj.HasGetAnimation);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsAugiteHero(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsAugiteHero");
		// IsAugiteHero is the last read-only field in the table built by Register.
		LuaScriptMgr.Push(L, obj.IsAugiteHero);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_alias_name(System.IntPtr L)
	{
		// Setters begin like getters, taking the target from slot 1. The new value sits at slot 3
		// and slot 2 is never read, matching the object, key, value order in which Lua passes a
		// field assignment.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "alias_name");
		// GetString reads slot 3 as a string. The assignment replaces the old reference outright,
		// and the setter returns 0 because it pushes nothing.
		obj.alias_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		// Writes only the lowercase name member; the read-only Name is not assigned here.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_english_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "english_name");
		// Replaces english_name with the string found at slot 3.
		obj.english_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_init_level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "init_level");
		// (int) on a Lua number truncates toward zero: 12.9 is stored as 12 and -3.7 as -3. A
		// number outside int's range gives an unspecified value, because this conversion is
		// unchecked.
		obj.init_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_desc1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "desc1");
		// Writes desc1 only; Description1 has no setter.
		obj.desc1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_grade_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_grade_ids");
		// GetArrayNumber<int> turns the Lua value at slot 3 into an int array, and the field is
		// pointed at that array instead of being edited element by element.
		obj.hero_grade_ids = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_star_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_star_ids");
		// Same whole-array replacement as hero_grade_ids.
		obj.hero_star_ids = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_link_groups(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_link_groups");
		// GetArrayObject<HeroRelationGroup> reads slot 3 as an array of that type, replacing the
		// field's previous array.
		obj.hero_link_groups = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.HeroRelationGroup>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quality_bg_1(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_bg_1");
		// Each quality_bg setter replaces only its own string.
		obj.quality_bg_1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quality_bg_2(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_bg_2");
		// Replaces quality_bg_2 alone.
		obj.quality_bg_2 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quality_bg_3(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_bg_3");
		// Replaces quality_bg_3 alone.
		obj.quality_bg_3 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hero_element(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hero_element");
		// Truncated to int like the other int fields; hero_element gets no enum cast, unlike
		// feature.
		obj.hero_element = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_destiny_hero_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_hero_id");
		// Truncated to int; HasDestiny is not written here.
		obj.destiny_hero_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_destiny_passive_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_passive_skills");
		// Rebuilds destiny_passive_skills as an int array, so an entry of 2.5 becomes 2.
		obj.destiny_passive_skills = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_victory_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "victory_action");
		// Replaces victory_action with the string at slot 3.
		obj.victory_action = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_weak_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "weak_action");
		// Replaces weak_action.
		obj.weak_action = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_demo_stand_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "demo_stand_action");
		// Replaces demo_stand_action.
		obj.demo_stand_action = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_demo_selection_action(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "demo_selection_action");
		// Replaces demo_selection_action.
		obj.demo_selection_action = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hh_hit_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hh_hit_offset");
		// GetNetObject is asked for an FFVector3 at slot 3, and the result is cast to that type
		// before it is stored. The other two offset setters use the same pattern.
		obj.hh_hit_offset = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hh_center_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hh_center_offset");
		// Same FFVector3 read as hh_hit_offset, written to hh_center_offset only.
		obj.hh_center_offset = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hh_head_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hh_head_offset");
		// Same FFVector3 read, written to hh_head_offset only.
		obj.hh_head_offset = (CALTAVIA.FFVector3)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.FFVector3));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_titleHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "titleHeight");
		// (float) narrows Lua's number. 0.1 becomes the nearest float, about 0.100000001, and
		// magnitudes beyond float's range become infinity.
		obj.titleHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_damageNumShowHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "damageNumShowHeight");
		// Narrowed to float like titleHeight.
		obj.damageNumShowHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_physicsRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsRadius");
		// Writes physicsRadius only; physicsRadius_pvp keeps its value.
		obj.physicsRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hitBoxRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hitBoxRadius");
		// Writes hitBoxRadius only; hitBoxRadius_pvp is untouched.
		obj.hitBoxRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_visualRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "visualRadius");
		// Narrowed to float.
		obj.visualRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_physicsHeight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsHeight");
		// Writes physicsHeight only; physicsHeight_pvp is untouched.
		obj.physicsHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_viewFieldRadius(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "viewFieldRadius");
		// Narrowed to float.
		obj.viewFieldRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_viewFieldDegree(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "viewFieldDegree");
		// Narrowed to float with no range check, so values such as 400 or -30 are stored as given.
		obj.viewFieldDegree = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack_sections(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_sections");
		// Rebuilds attack_sections as an int array.
		obj.attack_sections = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_switch_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "switch_skill");
		// Truncated to int; switch_skill stays a plain number, not a SkillSlot.
		obj.switch_skill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack_wait_time_min(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_wait_time_min");
		// GetArrayNumber<float> keeps fractions, so a Lua entry of 0.75 is stored as 0.75 and not
		// 0.
		obj.attack_wait_time_min = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack_wait_time_max(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_wait_time_max");
		// Replaces the max array on its own; the min array is not consulted.
		obj.attack_wait_time_max = LuaScriptMgr.GetArrayNumber<float>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_to_fragment_id_if_overlap(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "to_fragment_id_if_overlap");
		// Truncated to int.
		obj.to_fragment_id_if_overlap = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack_distance_min(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_distance_min");
		// Narrowed to float and stored without comparing it to attack_distance_max.
		obj.attack_distance_min = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack_distance_max(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_distance_max");
		// Narrowed to float and stored without comparing it to attack_distance_min.
		obj.attack_distance_max = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_withdraw_distance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "withdraw_distance");
		// Narrowed to float.
		obj.withdraw_distance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_withdraw_dialog_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "withdraw_dialog_id");
		// Truncated to int.
		obj.withdraw_dialog_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_bloodBarLength(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bloodBarLength");
		// Narrowed to float, while bloodBarMarkCount next to it is truncated to int.
		obj.bloodBarLength = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_bloodBarMarkCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "bloodBarMarkCount");
		// Truncated to int, so 4.5 marks become 4.
		obj.bloodBarMarkCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_entrance_voice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "entrance_voice");
		// Replaces entrance_voice.
		obj.entrance_voice = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_leave_voice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "leave_voice");
		// Replaces leave_voice.
		obj.leave_voice = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_feature(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "feature");
		// The number is truncated to int and then cast to HeroFeatureType. C# does not check enum
		// casts, so an int with no named member, such as 99, is stored as is.
		obj.feature = (CALTAVIA.HeroFeatureType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_prompt_dialogue_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prompt_dialogue_id");
		// Truncated to int.
		obj.prompt_dialogue_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_prompt_priority(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prompt_priority");
		// Truncated to int.
		obj.prompt_priority = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hurt_rate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hurt_rate");
		// Narrowed to float.
		obj.hurt_rate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dead_drop_rage(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "dead_drop_rage");
		// Truncated to int.
		obj.dead_drop_rage = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_robotAttrId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "robotAttrId");
		// Truncated to int.
		obj.robotAttrId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_auto_fight_camera_weight(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "auto_fight_camera_weight");
		// Truncated to int, so a weight of 0.5 is stored as 0.
		obj.auto_fight_camera_weight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_obtain_way_ids(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "obtain_way_ids");
		// Rebuilds obtain_way_ids as an int array.
		obj.obtain_way_ids = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hatred(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hatred");
		// Truncated to int.
		obj.hatred = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_physicsRadius_pvp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsRadius_pvp");
		// Writes the _pvp radius only, leaving physicsRadius as it was.
		obj.physicsRadius_pvp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hitBoxRadius_pvp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "hitBoxRadius_pvp");
		// Writes the _pvp hit box radius only.
		obj.hitBoxRadius_pvp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_physicsHeight_pvp(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "physicsHeight_pvp");
		// Writes the _pvp height only.
		obj.physicsHeight_pvp = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_run_away_from_enemy_longest_time(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "run_away_from_enemy_longest_time");
		// Narrowed to float.
		obj.run_away_from_enemy_longest_time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_selection_voice(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "selection_voice");
		// Replaces selection_voice.
		obj.selection_voice = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_can_shift(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "can_shift");
		// GetBoolean reads slot 3 as a bool for can_shift.
		obj.can_shift = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_weak_shield(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "weak_shield");
		// Narrowed to float; weak_shield_recover_per_second is not touched.
		obj.weak_shield = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_weak_shield_recover_per_second(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "weak_shield_recover_per_second");
		// Narrowed to float.
		obj.weak_shield_recover_per_second = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_strong_shield(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strong_shield");
		// Narrowed to float; strong_shield_recover_per_second is not touched.
		obj.strong_shield = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_strong_shield_recover_per_second(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "strong_shield_recover_per_second");
		// Narrowed to float.
		obj.strong_shield_recover_per_second = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attack_type");
		// Truncated to int, then cast to HeroAttackType without checking that the value names a
		// member, mirroring set_feature.
		obj.attack_type = (CALTAVIA.HeroAttackType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_position_in_team(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "position_in_team");
		// Cast to float, not int: 2.5 stays 2.5 here, while int setters such as set_hatred would
		// store 2.
		obj.position_in_team = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_quality_induced_fightpower_factor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "quality_induced_fightpower_factor");
		// Narrowed to float.
		obj.quality_induced_fightpower_factor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_individual_dps(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "individual_dps");
		// Narrowed to float.
		obj.individual_dps = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_team_dps(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "team_dps");
		// Narrowed to float.
		obj.team_dps = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_leader_dps_increase_ratio(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "leader_dps_increase_ratio");
		// Narrowed to float.
		obj.leader_dps_increase_ratio = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enter_fight_dialogues(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enter_fight_dialogues");
		// Rebuilds enter_fight_dialogues as an int array; its probability field is left as it was.
		obj.enter_fight_dialogues = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enter_fight_dialogue_probability(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "enter_fight_dialogue_probability");
		// Narrowed to float and stored with no clamping, so 1.5 or -1 are kept as written.
		obj.enter_fight_dialogue_probability = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_stay_fight_dialogues(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stay_fight_dialogues");
		// Rebuilds stay_fight_dialogues as an int array.
		obj.stay_fight_dialogues = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_stay_fight_dialogue_probability(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stay_fight_dialogue_probability");
		// Narrowed to float, unclamped.
		obj.stay_fight_dialogue_probability = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_exit_fight_dialogues(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "exit_fight_dialogues");
		// Rebuilds exit_fight_dialogues as an int array.
		obj.exit_fight_dialogues = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_exit_fight_dialogue_probability(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "exit_fight_dialogue_probability");
		// Narrowed to float, unclamped.
		obj.exit_fight_dialogue_probability = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_init_star(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "init_star");
		// Writes init_star only; InitStar has no setter.
		obj.init_star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mvp_animId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "mvp_animId");
		// Truncated to int.
		obj.mvp_animId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_get_anim_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "get_anim_id");
		// Writes the member named get_anim_id, truncated to int.
		obj.get_anim_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_get_desc(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "get_desc");
		// Writes the string member named get_desc.
		obj.get_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ulti_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ulti_skill");
		// Reads a SkillSlot from slot 3 through GetNetObject and casts it; UltiSkillId is not set
		// here.
		obj.ulti_skill = (CALTAVIA.ConfHero.SkillSlot)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfHero.SkillSlot));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_roll_skill(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "roll_skill");
		// Same SkillSlot read as ulti_skill, stored in roll_skill.
		obj.roll_skill = (CALTAVIA.ConfHero.SkillSlot)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.ConfHero.SkillSlot));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cast_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cast_skills");
		// GetArrayObject<SkillSlot> replaces the whole cast_skills array. What GetCastSkillIds
		// returns next time depends on the new contents.
		obj.cast_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.SkillSlot>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_innate_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "innate_skills");
		// Replaces innate_skills with a new SkillSlot array.
		obj.innate_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.SkillSlot>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_leader_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "leader_skills");
		// Replaces leader_skills with a new SkillSlot array.
		obj.leader_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.SkillSlot>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_attribute_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "attribute_skills");
		// Replaces attribute_skills with a new SkillSlot array.
		obj.attribute_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.SkillSlot>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captain_leader_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_leader_skills");
		// Replaces captain_leader_skills with a new SkillSlot array.
		obj.captain_leader_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.SkillSlot>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_captain_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_skills");
		// Reads CaptainSkill elements, not SkillSlot, since captain_skills has that element type.
		obj.captain_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.CaptainSkill>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_superweapon_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "superweapon_id");
		// Truncated to int.
		obj.superweapon_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_superweapon_skills(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "superweapon_skills");
		// Reads SuperWeaponSkill elements for superweapon_skills.
		obj.superweapon_skills = LuaScriptMgr.GetArrayObject<CALTAVIA.ConfHero.SuperWeaponSkill>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_is_fashion(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "is_fashion");
		// GetBoolean at slot 3 writes is_fashion only; the read-only IsFashion is not assigned.
		obj.is_fashion = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sit_to_pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "sit_to_pose");
		// Replaces sit_to_pose.
		obj.sit_to_pose = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_top_arena_sit_Pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "top_arena_sit_Pose");
		// Replaces top_arena_sit_Pose.
		obj.top_arena_sit_Pose = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_stand_pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "stand_pose");
		// Replaces stand_pose.
		obj.stand_pose = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_courtesan_pose(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "courtesan_pose");
		// Replaces courtesan_pose.
		obj.courtesan_pose = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_main_city_display_priority(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "main_city_display_priority");
		// Truncated to int.
		obj.main_city_display_priority = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_superWeaponFeatureId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "superWeaponFeatureId");
		// Truncated to int.
		obj.superWeaponFeatureId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_link_hero_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "link_hero_id");
		// Truncated to int; last setter in the field table.
		obj.link_hero_id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCastSkillIds(System.IntPtr L)
	{
		// CheckArgsCount is given 2: the object and one level. Lua has to call
		// obj:GetCastSkillIds(lv), because obj.GetCastSkillIds(lv) leaves out the object and
		// passes only one value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf takes the instance from slot 1 and is given the same library name used
		// in Register.
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		// The level is truncated to int, so a level of 4.9 reaches ConfHero as 4.
		int lv = (int)LuaScriptMgr.GetNumber(L, 2);
		// ConfHero works out the ids for that level; this wrapper adds no logic of its own and
		// pushes the returned int array as its single result.
		int[] o = obj.GetCastSkillIds(lv);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAllCastSkillIds(System.IntPtr L)
	{
		// The All variant takes no level, so only the object is counted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		// Returns the cast skill ids without a level filter, pushed with PushArray.
		int[] o = obj.GetAllCastSkillIds();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetInnateSkillIds(System.IntPtr L)
	{
		// Same shape as GetCastSkillIds: object plus level.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		// Truncated level; 0.6 becomes 0.
		int lv = (int)LuaScriptMgr.GetNumber(L, 2);
		int[] o = obj.GetInnateSkillIds(lv);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAllInnateSkillIds(System.IntPtr L)
	{
		// Object only, as in GetAllCastSkillIds.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		int[] o = obj.GetAllInnateSkillIds();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLeaderSkillIds(System.IntPtr L)
	{
		// Object plus level, checked before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		// Level is truncated before it reaches ConfHero.
		int lv = (int)LuaScriptMgr.GetNumber(L, 2);
		int[] o = obj.GetLeaderSkillIds(lv);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCaptainLeaderSkillIds(System.IntPtr L)
	{
		// Object plus level.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		int lv = (int)LuaScriptMgr.GetNumber(L, 2);
		// Forwards to the ConfHero method of the same name and pushes its int array.
		int[] o = obj.GetCaptainLeaderSkillIds(lv);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAttributeSkillIds(System.IntPtr L)
	{
		// Object plus level.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		int lv = (int)LuaScriptMgr.GetNumber(L, 2);
		// Forwards to GetAttributeSkillIds; the int array it returns is the only value pushed.
		int[] o = obj.GetAttributeSkillIds(lv);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetQualificationByUpStar(System.IntPtr L)
	{
		// Object plus a star value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		// The star argument is truncated to int, so 3.2 becomes 3.
		int star = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns a single int, pushed with Push rather than PushArray.
		int o = obj.GetQualificationByUpStar(star);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetHeroStarConf(System.IntPtr L)
	{
		// Object plus a star value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CALTAVIA.ConfHero obj = (CALTAVIA.ConfHero)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfHero");
		int star = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns a ConfHeroStar object, so the wrapper pushes it with PushObject instead of Push.
		CALTAVIA.ConfHeroStar o = obj.GetHeroStarConf(star);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Set once by the static initializer before the wrapper's static members are first used.
	/// GetClassType pushes this same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(CALTAVIA.ConfHero);
}
