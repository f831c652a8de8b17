/*
 * Exposes CALTAVIA.ConfSkill to Lua as the library FF.ConfSkill. Register gives the Lua state one
 * table of callable methods and one table of fields, and binds each field key to a getter and,
 * except for ten read-only keys, a setter. Every callback takes the raw Lua state, reads its
 * arguments from numbered stack slots, and returns how many results it pushed. Getters read the
 * target object from slot 1 and push one value; setters read the target from slot 1 and the new
 * value from slot 3, and push nothing. Enums cross the boundary as plain integers, arrays go
 * through the manager's array helpers, and Register must run on a state before script can reach
 * any of these callbacks.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no instance members. The only shared state is the static classType at the end, so each
/// callback depends only on the Lua state and the stack it is handed.
/// </summary>
public class FF_ConfSkillWrap {
	/// <summary>
	/// Builds both tables afresh on every call and passes them straight to RegisterLib, so the
	/// wrapper itself records nothing about which states it was registered on.
	/// </summary>
	public static void Register(IntPtr L) {
		// Names here are the keys script calls. New and GetClassType need no instance.
		// GetSkillCommonData and GetEffectDataListID read their instance from slot 1, so script
		// must call them with colon syntax, as in conf:GetEffectDataListID(a, b).
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("GetSkillCommonData", GetSkillCommonData),
			new LuaMethod("GetEffectDataListID", GetEffectDataListID),
			new LuaMethod("New", _CreateFF_ConfSkill),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible key with its getter and setter. Keys keep the C# member
		// spelling exactly, including mixed casing and the captainEffectUnlockCondtion spelling,
		// because script looks fields up by this string. The last ten entries pass null as the
		// setter, so this table gives script no way to assign them.
		LuaField[] fields = new LuaField[] {
			new LuaField("id", get_id, set_id),
			new LuaField("name", get_name, set_name),
			new LuaField("destiny_name", get_destiny_name, set_destiny_name),
			new LuaField("icon_path", get_icon_path, set_icon_path),
			new LuaField("desc", get_desc, set_desc),
			new LuaField("short_desc", get_short_desc, set_short_desc),
			new LuaField("levelup_desc", get_levelup_desc, set_levelup_desc),
			new LuaField("destiny_desc", get_destiny_desc, set_destiny_desc),
			new LuaField("captain_effect_desc", get_captain_effect_desc, set_captain_effect_desc),
			new LuaField("super_weapon_desc", get_super_weapon_desc, set_super_weapon_desc),
			new LuaField("comment", get_comment, set_comment),
			new LuaField("destiny_base_coe", get_destiny_base_coe, set_destiny_base_coe),
			new LuaField("destiny_buff_coe", get_destiny_buff_coe, set_destiny_buff_coe),
			new LuaField("no_destiny_base_coe", get_no_destiny_base_coe, set_no_destiny_base_coe),
			new LuaField("no_destiny_buff_coe", get_no_destiny_buff_coe, set_no_destiny_buff_coe),
			new LuaField("default_attribute_factor", get_default_attribute_factor, set_default_attribute_factor),
			new LuaField("max_level", get_max_level, set_max_level),
			new LuaField("skill_datas", get_skill_datas, set_skill_datas),
			new LuaField("damageDampingEffectListID", get_damageDampingEffectListID, set_damageDampingEffectListID),
			new LuaField("prompt_hero_type", get_prompt_hero_type, set_prompt_hero_type),
			new LuaField("skill_type", get_skill_type, set_skill_type),
			new LuaField("is_roll_skill", get_is_roll_skill, set_is_roll_skill),
			new LuaField("ignore_buff_for_shadows", get_ignore_buff_for_shadows, set_ignore_buff_for_shadows),
			new LuaField("GainUI", get_GainUI, set_GainUI),
			new LuaField("UseAttackSpeed", get_UseAttackSpeed, set_UseAttackSpeed),
			new LuaField("UseCastSpeed", get_UseCastSpeed, set_UseCastSpeed),
			new LuaField("UseNormalAttackDamageRate", get_UseNormalAttackDamageRate, set_UseNormalAttackDamageRate),
			new LuaField("UseSkillDamageRate", get_UseSkillDamageRate, set_UseSkillDamageRate),
			new LuaField("UseUltimateDamageRate", get_UseUltimateDamageRate, set_UseUltimateDamageRate),
			new LuaField("promotion_value", get_promotion_value, set_promotion_value),
			new LuaField("skill_power_per_promotion", get_skill_power_per_promotion, set_skill_power_per_promotion),
			new LuaField("can_level_up", get_can_level_up, set_can_level_up),
			new LuaField("UseHaloCarrierAttributes", get_UseHaloCarrierAttributes, set_UseHaloCarrierAttributes),
			new LuaField("combo_show_infos", get_combo_show_infos, set_combo_show_infos),
			new LuaField("cancel_hit", get_cancel_hit, set_cancel_hit),
			new LuaField("DamageType", get_DamageType, set_DamageType),
			new LuaField("DamageAttribute", get_DamageAttribute, set_DamageAttribute),
			new LuaField("DamageRage", get_DamageRage, set_DamageRage),
			new LuaField("VampirismParam", get_VampirismParam, set_VampirismParam),
			new LuaField("VampirismMaxValue", get_VampirismMaxValue, set_VampirismMaxValue),
			new LuaField("IsHealSkill", get_IsHealSkill, set_IsHealSkill),
			new LuaField("DeathPosture", get_DeathPosture, set_DeathPosture),
			new LuaField("IsShowCoolTime", get_IsShowCoolTime, set_IsShowCoolTime),
			new LuaField("levelupAddDesc", get_levelupAddDesc, set_levelupAddDesc),
			new LuaField("ShieldDamageValue", get_ShieldDamageValue, set_ShieldDamageValue),
			new LuaField("EffectDataLists", get_EffectDataLists, set_EffectDataLists),
			new LuaField("captainEffectUnlockCondtion", get_captainEffectUnlockCondtion, set_captainEffectUnlockCondtion),
			new LuaField("captainSkillDamageRate", get_captainSkillDamageRate, set_captainSkillDamageRate),
			new LuaField("captainBuffDamageRate", get_captainBuffDamageRate, set_captainBuffDamageRate),
			new LuaField("pvpSkillDamageRate", get_pvpSkillDamageRate, set_pvpSkillDamageRate),
			new LuaField("pvpBuffDamageRate", get_pvpBuffDamageRate, set_pvpBuffDamageRate),
			new LuaField("topArenaSkillDamageRate", get_topArenaSkillDamageRate, set_topArenaSkillDamageRate),
			new LuaField("topArenaBuffDamageRate", get_topArenaBuffDamageRate, set_topArenaBuffDamageRate),
			new LuaField("elementConditions", get_elementConditions, set_elementConditions),
			new LuaField("heroConditions", get_heroConditions, set_heroConditions),
			new LuaField("basic_description", get_basic_description, set_basic_description),
			new LuaField("Name", get_Name, null),
			new LuaField("Comment", get_Comment, null),
			new LuaField("Description", get_Description, null),
			new LuaField("LevelUpDescription", get_LevelUpDescription, null),
			new LuaField("ShortDescription", get_ShortDescription, null),
			new LuaField("DestinyName", get_DestinyName, null),
			new LuaField("CaptainEffectDescription", get_CaptainEffectDescription, null),
			new LuaField("SuperWeaponDescription", get_SuperWeaponDescription, null),
			new LuaField("SkillTypeName", get_SkillTypeName, null),
			new LuaField("DamageAttributeName", get_DamageAttributeName, null),
		};

		// Registers the tables under the dotted name FF.ConfSkill, binds that name to
		// CALTAVIA.ConfSkill, and names System.Object as the base type. Both arrays must be
		// complete at this point, because nothing in this class adds entries afterwards.
		LuaScriptMgr.RegisterLib(L, "FF.ConfSkill", typeof(CALTAVIA.ConfSkill), methods, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs FF.ConfSkill.New. Only a call with no arguments succeeds. FF.ConfSkill.New() creates
	/// an instance, but FF.ConfSkill.New(5) reaches the error branch. FF.ConfSkill:New() also
	/// fails, because colon syntax passes the library table and makes the count 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFF_ConfSkill(IntPtr L) {
		// Inside a C function called from Lua, lua_gettop gives the number of arguments the caller
		// passed, because the stack holds exactly those values on entry.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			// The parameterless constructor is the only one this wrapper makes reachable from
			// script. Any other starting values have to be filled in afterwards through the set_
			// callbacks.
			CALTAVIA.ConfSkill obj = new CALTAVIA.ConfSkill();
			// PushObject wraps the new instance for Lua. Later field reads and writes on it arrive
			// at the get_ and set_ callbacks with this object in slot 1, and the 1 returned tells
			// Lua one result is waiting.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else  {
			// The message names the Lua-facing method rather than the C# type, so script authors
			// can find the failing call. Nothing is pushed on this path, which is why the result
			// count is zero.
			LuaDLL.luaL_error(L, "invalid arguments to method: FF.ConfSkill.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type held in classType, so script can obtain the type without an instance.
	/// The argument count is not checked, so any arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// All getters below follow this pattern. The C# cast turns the slot 1 value into a ConfSkill:
	/// a null reference casts without error and is caught by the next check, while an object of
	/// another type throws InvalidCastException. The single value pushed becomes the result of the
	/// field read in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L) {
		// GetLuaObject fetches the object in slot 1. The key in slot 2 is never read, because each
		// getter is already bound to one field by the registration table.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		// The key passed here is the same string used in the field table, so the error names the
		// field exactly as the script wrote it.
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// id goes to Lua as a number. set_id truncates it back to int on the way in, so only whole
		// values survive a round trip.
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	/// <summary>
	/// Lua keys are case-sensitive, so conf.name reaches this writable field while conf.Name
	/// reaches the separate read-only member behind get_Name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	/// <summary>
	/// Split in the same way as name: destiny_name can be read and written from script, while
	/// DestinyName can only be read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_destiny_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_name");
		LuaScriptMgr.Push(L, obj.destiny_name);
		return 1;
	}

	/// <summary>
	/// Pushes the stored path text unchanged; nothing in this wrapper resolves it or checks that it
	/// exists.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_path");
		LuaScriptMgr.Push(L, obj.icon_path);
		return 1;
	}

	/// <summary>
	/// desc and Description are separate members of ConfSkill. This getter returns the desc field
	/// and never consults Description.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "desc");
		LuaScriptMgr.Push(L, obj.desc);
		return 1;
	}

	/// <summary>
	/// short_desc is the writable field and ShortDescription the read-only key. Each has its own
	/// getter, and neither calls the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_short_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "short_desc");
		LuaScriptMgr.Push(L, obj.short_desc);
		return 1;
	}

	/// <summary>
	/// This key is separate from levelupAddDesc and LevelUpDescription, which have their own
	/// getters; each key maps to exactly one member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelup_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "levelup_desc");
		LuaScriptMgr.Push(L, obj.levelup_desc);
		return 1;
	}

	/// <summary>
	/// Unlike destiny_name, destiny_desc has no capitalised read-only counterpart in the field
	/// table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_destiny_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_desc");
		LuaScriptMgr.Push(L, obj.destiny_desc);
		return 1;
	}

	/// <summary>
	/// CaptainEffectDescription is the read-only counterpart key. set_captain_effect_desc writes
	/// only this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captain_effect_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_effect_desc");
		LuaScriptMgr.Push(L, obj.captain_effect_desc);
		return 1;
	}

	/// <summary>
	/// Returns the field as stored. The SuperWeaponDescription key reaches a different member
	/// through its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_super_weapon_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "super_weapon_desc");
		LuaScriptMgr.Push(L, obj.super_weapon_desc);
		return 1;
	}

	/// <summary>
	/// comment and Comment differ only in the case of their first letter, so a one-letter slip in
	/// script switches between the writable field and the read-only member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comment(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "comment");
		LuaScriptMgr.Push(L, obj.comment);
		return 1;
	}

	/// <summary>
	/// Float fields widen to a Lua number when pushed, and whole or binary-exact values come back
	/// unchanged: a stored 1.5f reads as 1.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_destiny_base_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_base_coe");
		LuaScriptMgr.Push(L, obj.destiny_base_coe);
		return 1;
	}

	/// <summary>
	/// This is one of four coefficient floats: destiny and no_destiny, each with a base and a buff
	/// variant. All four share identical get and set handling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_destiny_buff_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_buff_coe");
		LuaScriptMgr.Push(L, obj.destiny_buff_coe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_no_destiny_base_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "no_destiny_base_coe");
		LuaScriptMgr.Push(L, obj.no_destiny_base_coe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_no_destiny_buff_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "no_destiny_buff_coe");
		LuaScriptMgr.Push(L, obj.no_destiny_buff_coe);
		return 1;
	}

	/// <summary>
	/// Unlike the float coefficients, set_default_attribute_factor assigns GetNumber's result
	/// without a cast, so the value read here keeps whatever precision that call returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_default_attribute_factor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "default_attribute_factor");
		LuaScriptMgr.Push(L, obj.default_attribute_factor);
		return 1;
	}

	/// <summary>
	/// Pushed as an int. Because set_max_level truncates fractional input, assigning 10.9 from
	/// script stores 10, and this getter then returns 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_max_level(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "max_level");
		LuaScriptMgr.Push(L, obj.max_level);
		return 1;
	}

	/// <summary>
	/// Arrays go out through PushArray instead of Push. set_skill_datas reads them back with
	/// GetArrayObject typed to SkillCommonData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skill_datas(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "skill_datas");
		LuaScriptMgr.PushArray(L, obj.skill_datas);
		return 1;
	}

	/// <summary>
	/// An integer field with plain Push and truncating set handling, the same as id and max_level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_damageDampingEffectListID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "damageDampingEffectListID");
		LuaScriptMgr.Push(L, obj.damageDampingEffectListID);
		return 1;
	}

	/// <summary>
	/// Enum fields are cast to int before pushing, so script sees the underlying numeric value, not
	/// a member name. set_prompt_hero_type converts the number back to HeroFeatureType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prompt_hero_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prompt_hero_type");
		LuaScriptMgr.Push(L, (int)obj.prompt_hero_type);
		return 1;
	}

	/// <summary>
	/// Script code that tests skill_type must compare against numeric SkillType values.
	/// SkillTypeName is a separate read-only key with its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skill_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "skill_type");
		LuaScriptMgr.Push(L, (int)obj.skill_type);
		return 1;
	}

	/// <summary>
	/// Bool fields push a Lua boolean, and their setters read slot 3 with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_is_roll_skill(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "is_roll_skill");
		LuaScriptMgr.Push(L, obj.is_roll_skill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ignore_buff_for_shadows(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ignore_buff_for_shadows");
		LuaScriptMgr.Push(L, obj.ignore_buff_for_shadows);
		return 1;
	}

	/// <summary>
	/// A boolean field; set_GainUI is its only writer in this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GainUI(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GainUI");
		LuaScriptMgr.Push(L, obj.GainUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseAttackSpeed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseAttackSpeed");
		LuaScriptMgr.Push(L, obj.UseAttackSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseCastSpeed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseCastSpeed");
		LuaScriptMgr.Push(L, obj.UseCastSpeed);
		return 1;
	}

	/// <summary>
	/// Although its name ends in Rate, this key holds a bool: the setter reads it with GetBoolean,
	/// the same as the other Use flags.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseNormalAttackDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseNormalAttackDamageRate");
		LuaScriptMgr.Push(L, obj.UseNormalAttackDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseSkillDamageRate");
		LuaScriptMgr.Push(L, obj.UseSkillDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseUltimateDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseUltimateDamageRate");
		LuaScriptMgr.Push(L, obj.UseUltimateDamageRate);
		return 1;
	}

	/// <summary>
	/// promotion_value and skill_power_per_promotion are both floats and narrow through a (float)
	/// cast when script assigns them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_promotion_value(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "promotion_value");
		LuaScriptMgr.Push(L, obj.promotion_value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skill_power_per_promotion(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "skill_power_per_promotion");
		LuaScriptMgr.Push(L, obj.skill_power_per_promotion);
		return 1;
	}

	/// <summary>
	/// A boolean that script can overwrite freely. This wrapper does not tie it to max_level in any
	/// way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_can_level_up(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "can_level_up");
		LuaScriptMgr.Push(L, obj.can_level_up);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseHaloCarrierAttributes(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseHaloCarrierAttributes");
		LuaScriptMgr.Push(L, obj.UseHaloCarrierAttributes);
		return 1;
	}

	/// <summary>
	/// Pushed with PushArray. set_combo_show_infos reads the array back with GetArrayObject typed
	/// to SkillComboInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_combo_show_infos(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "combo_show_infos");
		LuaScriptMgr.PushArray(L, obj.combo_show_infos);
		return 1;
	}

	/// <summary>
	/// A plain boolean flag, read and written like is_roll_skill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cancel_hit(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cancel_hit");
		LuaScriptMgr.Push(L, obj.cancel_hit);
		return 1;
	}

	/// <summary>
	/// The key shares its name with the enum type CALTAVIA.DamageType that set_DamageType casts to,
	/// but in Lua the value is only a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageType");
		LuaScriptMgr.Push(L, (int)obj.DamageType);
		return 1;
	}

	/// <summary>
	/// Pushed as the underlying int of the DamageAttribute enum. DamageAttributeName is the
	/// matching read-only key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageAttribute(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageAttribute");
		LuaScriptMgr.Push(L, (int)obj.DamageAttribute);
		return 1;
	}

	/// <summary>
	/// A float field. The (float) cast in set_DamageRage narrows whatever number script assigns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageRage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageRage");
		LuaScriptMgr.Push(L, obj.DamageRage);
		return 1;
	}

	/// <summary>
	/// VampirismParam and VampirismMaxValue are two independent floats. This wrapper applies no
	/// relation between them when either is set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VampirismParam(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VampirismParam");
		LuaScriptMgr.Push(L, obj.VampirismParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VampirismMaxValue(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VampirismMaxValue");
		LuaScriptMgr.Push(L, obj.VampirismMaxValue);
		return 1;
	}

	/// <summary>
	/// A boolean read by key IsHealSkill. It has no link to DamageType in this code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHealSkill(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsHealSkill");
		LuaScriptMgr.Push(L, obj.IsHealSkill);
		return 1;
	}

	/// <summary>
	/// An enum pushed as its underlying int. set_DeathPosture casts the number back to
	/// CALTAVIA.DeathPosture.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeathPosture(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeathPosture");
		LuaScriptMgr.Push(L, (int)obj.DeathPosture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowCoolTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsShowCoolTime");
		LuaScriptMgr.Push(L, obj.IsShowCoolTime);
		return 1;
	}

	/// <summary>
	/// A string field, separate from levelup_desc and LevelUpDescription.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelupAddDesc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "levelupAddDesc");
		LuaScriptMgr.Push(L, obj.levelupAddDesc);
		return 1;
	}

	/// <summary>
	/// A float field, pushed widened to a Lua number the same way as the other floats.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShieldDamageValue(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShieldDamageValue");
		LuaScriptMgr.Push(L, obj.ShieldDamageValue);
		return 1;
	}

	/// <summary>
	/// Pushed with PushArray like the object arrays, but written back through
	/// GetArrayNumber&lt;System.Int32&gt;, so it holds numbers. GetEffectDataListID is a separate
	/// instance method that takes two ints.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectDataLists(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EffectDataLists");
		LuaScriptMgr.PushArray(L, obj.EffectDataLists);
		return 1;
	}

	/// <summary>
	/// The only field pushed with PushObject. Script receives the CaptainEffectUnlockCondtion
	/// object as a wrapped reference, and the setter fetches it back with GetNetObject typed to
	/// that class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captainEffectUnlockCondtion(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captainEffectUnlockCondtion");
		LuaScriptMgr.PushObject(L, obj.captainEffectUnlockCondtion);
		return 1;
	}

	/// <summary>
	/// First of six damage-rate floats, covering captain, pvp and topArena, each split into a Skill
	/// and a Buff variant. All six share float handling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captainSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captainSkillDamageRate");
		LuaScriptMgr.Push(L, obj.captainSkillDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_captainBuffDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captainBuffDamageRate");
		LuaScriptMgr.Push(L, obj.captainBuffDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pvpSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pvpSkillDamageRate");
		LuaScriptMgr.Push(L, obj.pvpSkillDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pvpBuffDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pvpBuffDamageRate");
		LuaScriptMgr.Push(L, obj.pvpBuffDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_topArenaSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "topArenaSkillDamageRate");
		LuaScriptMgr.Push(L, obj.topArenaSkillDamageRate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_topArenaBuffDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "topArenaBuffDamageRate");
		LuaScriptMgr.Push(L, obj.topArenaBuffDamageRate);
		return 1;
	}

	/// <summary>
	/// Pushed with PushArray. set_elementConditions reads the array back with elements typed as
	/// TroopElementCondition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_elementConditions(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "elementConditions");
		LuaScriptMgr.PushArray(L, obj.elementConditions);
		return 1;
	}

	/// <summary>
	/// Pushed with PushArray. set_heroConditions reads the array back with elements typed as
	/// TroopHeroCondition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroConditions(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroConditions");
		LuaScriptMgr.PushArray(L, obj.heroConditions);
		return 1;
	}

	/// <summary>
	/// A writable string field. It has no read-only counterpart in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_basic_description(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "basic_description");
		LuaScriptMgr.Push(L, obj.basic_description);
		return 1;
	}

	/// <summary>
	/// From here on the getters have no setters. Name is a ConfSkill member distinct from the name
	/// field, and its value at the moment of the read is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Name");
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	/// <summary>
	/// Reads the Comment member, not the comment field. Script can change comment, but this key has
	/// no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Comment(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Comment");
		LuaScriptMgr.Push(L, obj.Comment);
		return 1;
	}

	/// <summary>
	/// Reads the Description member. desc remains the writable key for the raw text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Description(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "Description");
		LuaScriptMgr.Push(L, obj.Description);
		return 1;
	}

	/// <summary>
	/// Reads the LevelUpDescription member, which is distinct from levelup_desc and levelupAddDesc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelUpDescription(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "LevelUpDescription");
		LuaScriptMgr.Push(L, obj.LevelUpDescription);
		return 1;
	}

	/// <summary>
	/// Reads the ShortDescription member. Only short_desc can be written from script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShortDescription(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShortDescription");
		LuaScriptMgr.Push(L, obj.ShortDescription);
		return 1;
	}

	/// <summary>
	/// Reads the DestinyName member, the read-only partner of destiny_name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestinyName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DestinyName");
		LuaScriptMgr.Push(L, obj.DestinyName);
		return 1;
	}

	/// <summary>
	/// Reads the CaptainEffectDescription member, the read-only partner of captain_effect_desc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CaptainEffectDescription(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "CaptainEffectDescription");
		LuaScriptMgr.Push(L, obj.CaptainEffectDescription);
		return 1;
	}

	/// <summary>
	/// Reads the SuperWeaponDescription member. Script writes go to super_weapon_desc instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SuperWeaponDescription(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SuperWeaponDescription");
		LuaScriptMgr.Push(L, obj.SuperWeaponDescription);
		return 1;
	}

	/// <summary>
	/// Reads SkillTypeName, which sits alongside the numeric skill_type key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillTypeName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "SkillTypeName");
		LuaScriptMgr.Push(L, obj.SkillTypeName);
		return 1;
	}

	/// <summary>
	/// Reads DamageAttributeName, which sits alongside the numeric DamageAttribute key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageAttributeName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageAttributeName");
		LuaScriptMgr.Push(L, obj.DamageAttributeName);
		return 1;
	}

	/// <summary>
	/// All setters below follow this pattern. Slot 1 holds the target and slot 2 the key, which
	/// goes unused because the callback already knows its field. Slot 3 holds the assigned value,
	/// which is the order Lua passes to a __newindex handler. The zero return means no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "id");
		// The (int) cast truncates toward zero, so assigning 7.8 stores 7 and -7.8 stores -7.
		// Under C#'s default unchecked context, a value outside the int range gives an unspecified
		// result.
		obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes only the name field; the read-only Name key is not touched by this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "name");
		// GetString reads slot 3 as text, replacing the previous reference in the field.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destiny_name(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_name");
		obj.destiny_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon_path(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "icon_path");
		obj.icon_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "desc");
		obj.desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_short_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "short_desc");
		obj.short_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelup_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "levelup_desc");
		obj.levelup_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destiny_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_desc");
		obj.destiny_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captain_effect_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captain_effect_desc");
		obj.captain_effect_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_super_weapon_desc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "super_weapon_desc");
		obj.super_weapon_desc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_comment(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "comment");
		obj.comment = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The (float) cast narrows the Lua double, so assigning 0.1 stores the nearest float and a
	/// later read returns 0.10000000149011612 rather than 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destiny_base_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_base_coe");
		obj.destiny_base_coe = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destiny_buff_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "destiny_buff_coe");
		obj.destiny_buff_coe = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_no_destiny_base_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "no_destiny_base_coe");
		obj.no_destiny_base_coe = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_no_destiny_buff_coe(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "no_destiny_buff_coe");
		obj.no_destiny_buff_coe = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_default_attribute_factor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "default_attribute_factor");
		// This is the only numeric setter that assigns GetNumber's result with no cast, so no
		// narrowing or truncation happens here.
		obj.default_attribute_factor = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_max_level(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "max_level");
		// Truncation applies here as well: 10.9 stores 10, and 0.5 stores 0.
		obj.max_level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skill_datas(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "skill_datas");
		// Replaces the whole array reference with the array GetArrayObject builds from slot 3. The
		// SkillCommonData type argument fixes the element type requested.
		obj.skill_datas = LuaScriptMgr.GetArrayObject<CALTAVIA.SkillCommonData>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_damageDampingEffectListID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "damageDampingEffectListID");
		obj.damageDampingEffectListID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_prompt_hero_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "prompt_hero_type");
		// The number is truncated to int and then cast to HeroFeatureType. C# accepts any int in
		// that cast, so assigning 99 stores 99 even if the enum names no such member, and
		// get_prompt_hero_type hands 99 back.
		obj.prompt_hero_type = (CALTAVIA.HeroFeatureType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skill_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "skill_type");
		// The same two-step conversion as prompt_hero_type: assigning 2.7 stores SkillType value
		// 2.
		obj.skill_type = (CALTAVIA.SkillType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_is_roll_skill(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "is_roll_skill");
		// GetBoolean reads slot 3; the result replaces the flag outright.
		obj.is_roll_skill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ignore_buff_for_shadows(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ignore_buff_for_shadows");
		obj.ignore_buff_for_shadows = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GainUI(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "GainUI");
		obj.GainUI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseAttackSpeed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseAttackSpeed");
		obj.UseAttackSpeed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseCastSpeed(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseCastSpeed");
		obj.UseCastSpeed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseNormalAttackDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseNormalAttackDamageRate");
		obj.UseNormalAttackDamageRate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseSkillDamageRate");
		obj.UseSkillDamageRate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseUltimateDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseUltimateDamageRate");
		obj.UseUltimateDamageRate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_promotion_value(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "promotion_value");
		obj.promotion_value = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skill_power_per_promotion(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "skill_power_per_promotion");
		obj.skill_power_per_promotion = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_can_level_up(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "can_level_up");
		obj.can_level_up = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseHaloCarrierAttributes(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "UseHaloCarrierAttributes");
		obj.UseHaloCarrierAttributes = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_combo_show_infos(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "combo_show_infos");
		// Replaces the combo array with one whose elements are read as SkillComboInfo.
		obj.combo_show_infos = LuaScriptMgr.GetArrayObject<CALTAVIA.SkillComboInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cancel_hit(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "cancel_hit");
		obj.cancel_hit = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DamageType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageType");
		// The number is truncated and then cast to CALTAVIA.DamageType. No range check is made, so
		// any int is accepted.
		obj.DamageType = (CALTAVIA.DamageType)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DamageAttribute(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageAttribute");
		// Converted the same way as DamageType, with CALTAVIA.DamageAttribute as the target enum.
		obj.DamageAttribute = (CALTAVIA.DamageAttribute)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DamageRage(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DamageRage");
		obj.DamageRage = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VampirismParam(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VampirismParam");
		obj.VampirismParam = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VampirismMaxValue(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "VampirismMaxValue");
		obj.VampirismMaxValue = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsHealSkill(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsHealSkill");
		obj.IsHealSkill = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeathPosture(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "DeathPosture");
		// Truncated to int and then cast to CALTAVIA.DeathPosture, the same way as the other enum
		// setters.
		obj.DeathPosture = (CALTAVIA.DeathPosture)(int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowCoolTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "IsShowCoolTime");
		obj.IsShowCoolTime = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelupAddDesc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "levelupAddDesc");
		obj.levelupAddDesc = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShieldDamageValue(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "ShieldDamageValue");
		obj.ShieldDamageValue = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectDataLists(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "EffectDataLists");
		// GetArrayNumber requests Int32 elements, so fractional numbers in the Lua value go
		// through that conversion rather than an object lookup.
		obj.EffectDataLists = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captainEffectUnlockCondtion(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captainEffectUnlockCondtion");
		// Passes the expected type to GetNetObject and then casts the result, so a returned object
		// of another type would throw InvalidCastException at the cast.
		obj.captainEffectUnlockCondtion = (CALTAVIA.CaptainEffectUnlockCondtion)LuaScriptMgr.GetNetObject(L, 3, typeof(CALTAVIA.CaptainEffectUnlockCondtion));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captainSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captainSkillDamageRate");
		obj.captainSkillDamageRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_captainBuffDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "captainBuffDamageRate");
		obj.captainBuffDamageRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pvpSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pvpSkillDamageRate");
		obj.pvpSkillDamageRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pvpBuffDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "pvpBuffDamageRate");
		obj.pvpBuffDamageRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_topArenaSkillDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "topArenaSkillDamageRate");
		obj.topArenaSkillDamageRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_topArenaBuffDamageRate(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "topArenaBuffDamageRate");
		obj.topArenaBuffDamageRate = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_elementConditions(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "elementConditions");
		// Replaces the array reference with one whose elements are read as TroopElementCondition.
		obj.elementConditions = LuaScriptMgr.GetArrayObject<CALTAVIA.TroopElementCondition>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroConditions(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "heroConditions");
		// Replaces the array reference with one whose elements are read as TroopHeroCondition.
		obj.heroConditions = LuaScriptMgr.GetArrayObject<CALTAVIA.TroopHeroCondition>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_basic_description(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)o;
		if (obj == null) LuaScriptMgr.NilTargetError(L, "basic_description");
		obj.basic_description = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The count of 2 includes the instance, so conf:GetSkillCommonData(3) passes the check while
	/// conf.GetSkillCommonData(3) supplies only one value and fails it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSkillCommonData(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf receives the Lua type name, so a failure to find a ConfSkill in slot 1
		// is reported against FF.ConfSkill.
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfSkill");
		// The argument is truncated before the call, so 2.9 passed from script arrives as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CALTAVIA.SkillCommonData o = obj.GetSkillCommonData(arg0);
		// The SkillCommonData result is pushed with PushObject, the same call New uses for its
		// instance.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectDataListID(IntPtr L) {
		// Expects three values: the instance and two numbers, as in conf:GetEffectDataListID(2,
		// 5). Both numbers are truncated to int and passed in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CALTAVIA.ConfSkill obj = (CALTAVIA.ConfSkill)LuaScriptMgr.GetNetObjectSelf(L, 1, "FF.ConfSkill");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetEffectDataListID(arg0, arg1);
		// The int result goes back to script as a Lua number.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialised once for the class. Within this class, GetClassType is its only reader; Register
	/// uses typeof directly.
	/// </summary>
	static Type classType = typeof(CALTAVIA.ConfSkill);
}
