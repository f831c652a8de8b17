/*
 * Converts configuration records to and from a compact binary form with BinaryReader and
 * BinaryWriter, one serializer class per record type. Each class has a static Read and Write pair
 * that must mirror each other exactly. Write puts a presence flag first and then every field in a
 * fixed order, and Read consumes the same sequence. Nested strings, arrays, vectors, ranges and
 * costs are handed to their own serializers, which consume their part of the stream in turn. The
 * explicit IConfigSerializer members let generic loaders reach these typed methods with untyped
 * objects.
 */
#pragma warning disable 612, 618, 109
using System;
using System.IO;

namespace CALTAVIA.Generated {
/// <summary>
/// For a record with base_damage 10 and coins_spent 5, Write emits 9 bytes: a flag byte of 1, then
/// two little-endian Int32 values, 0A 00 00 00 and 05 00 00 00. A null record emits the single byte
/// 00.
/// </summary>
public class ConfEidolonCumulatedCoinsDamageSerializer : IConfigSerializer
{
	/// <summary>
	/// Returns null, so no per-field metadata comes from this serializer; the same holds for every
	/// class here, and callers must handle a null array.
	/// </summary>
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	/// <summary>
	/// Routes the untyped interface call to the static typed Read, so generic and direct callers go
	/// through the same byte layout.
	/// </summary>
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	/// <summary>
	/// The cast throws InvalidCastException for an object of another type, while a null object
	/// casts cleanly and is written as a false flag only.
	/// </summary>
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEidolonCumulatedCoinsDamage)o);
	}
	public static ConfEidolonCumulatedCoinsDamage Read(BinaryReader o) {
		// A false flag means the writer stored null, so nothing more belongs to this record and
		// the reader is left at the next one. A stream that ends early makes BinaryReader throw
		// EndOfStreamException.
		if (!o.ReadBoolean()) return null;
		ConfEidolonCumulatedCoinsDamage a = new ConfEidolonCumulatedCoinsDamage();
		a.base_damage = o.ReadInt32();
		a.coins_spent = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEidolonCumulatedCoinsDamage d) {
		// The flag is written before the null check returns, so Read always finds it, even for a
		// null record.
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.base_damage);
		o.Write(d.coins_spent);
	}
}

public class ConfEidolonExtraEffectSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEidolonExtraEffect)o);
	}
	public static ConfEidolonExtraEffect Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEidolonExtraEffect a = new ConfEidolonExtraEffect();
		// Both strings go through StringSerializer, whose own encoding decides how null and empty
		// names are kept. bone_name must stay ahead of effect_bundle_name here and in Write.
		a.bone_name = StringSerializer.Read(o);
		a.effect_bundle_name = StringSerializer.Read(o);
		return a;
	}
	public static void Write(BinaryWriter o, ConfEidolonExtraEffect d) {
		o.Write(d != null);
		if (d == null) return;
		StringSerializer.Write(o, d.bone_name);
		StringSerializer.Write(o, d.effect_bundle_name);
	}
}

public class ConfEidolonLevelSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEidolonLevel)o);
	}
	public static ConfEidolonLevel Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEidolonLevel a = new ConfEidolonLevel();
		// Each array serializer consumes its whole variable-length block before the next read. id
		// therefore sits after both arrays and has no fixed offset in the stream.
		a.activation_costs = ArrayConfCostSerializer.Read(o);
		a.attr_value_steps = ArrayConfEidolonAttrValuesSerializer.Read(o);
		a.id = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEidolonLevel d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfCostSerializer.Write(o, d.activation_costs);
		ArrayConfEidolonAttrValuesSerializer.Write(o, d.attr_value_steps);
		o.Write(d.id);
	}
}

public class ConfEidolonSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEidolon)o);
	}
	/// <summary>
	/// Reads the widest record in this group, 24 fields. Adding, removing or moving a field in only
	/// one of Read and Write shifts every later field, and all following reads in the stream go out
	/// of step.
	/// </summary>
	public static ConfEidolon Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEidolon a = new ConfEidolon();
		a.anim_id = o.ReadInt32();
		a.couple_skills = ArrayConfEidolonCoupleSkillSerializer.Read(o);
		a.desc = StringSerializer.Read(o);
		a.icon_frame_path = StringSerializer.Read(o);
		a.icon_path = StringSerializer.Read(o);
		a.id = o.ReadInt32();
		a.levels = ArrayInt32Serializer.Read(o);
		a.model_path = StringSerializer.Read(o);
		// The vector serializer takes its bytes first, so model_scale is read only after the whole
		// rotation.
		a.model_rotation = FFVector3Serializer.Read(o);
		// Scales are 4-byte single-precision floats, unlike the Int32 ids around them.
		a.model_scale = o.ReadSingle();
		a.name = StringSerializer.Read(o);
		a.proj_model_scale = o.ReadSingle();
		a.quality = o.ReadInt32();
		a.restitutions = ArrayConfBonusSerializer.Read(o);
		a.sample_motion_names = ArrayStringSerializer.Read(o);
		a.star_map_pattern_ordinal = o.ReadInt32();
		a.star_map_sprite_path = StringSerializer.Read(o);
		a.summon_skill_id = o.ReadInt32();
		a.troop_attrs_on_summons = ArrayConfCommonAttrSetPackSerializer.Read(o);
		a.ui_extra_effects = ArrayConfEidolonExtraEffectSerializer.Read(o);
		a.unlock_condition_text = StringSerializer.Read(o);
		a.unlock_conditions = ArrayObjectiveConditionSerializer.Read(o);
		a.unlock_next_level = o.ReadInt32();
		a.unlocks_eidolon_id = o.ReadInt32();
		return a;
	}
	/// <summary>
	/// Field order here must match Read above exactly. In every class shown, that order follows the
	/// ordinal sort of the field names, so an underscore comes before a lowercase letter, as with
	/// unlock_conditions before unlocks_eidolon_id.
	/// </summary>
	public static void Write(BinaryWriter o, ConfEidolon d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.anim_id);
		ArrayConfEidolonCoupleSkillSerializer.Write(o, d.couple_skills);
		StringSerializer.Write(o, d.desc);
		StringSerializer.Write(o, d.icon_frame_path);
		StringSerializer.Write(o, d.icon_path);
		o.Write(d.id);
		ArrayInt32Serializer.Write(o, d.levels);
		StringSerializer.Write(o, d.model_path);
		FFVector3Serializer.Write(o, d.model_rotation);
		o.Write(d.model_scale);
		StringSerializer.Write(o, d.name);
		o.Write(d.proj_model_scale);
		o.Write(d.quality);
		ArrayConfBonusSerializer.Write(o, d.restitutions);
		ArrayStringSerializer.Write(o, d.sample_motion_names);
		o.Write(d.star_map_pattern_ordinal);
		StringSerializer.Write(o, d.star_map_sprite_path);
		o.Write(d.summon_skill_id);
		ArrayConfCommonAttrSetPackSerializer.Write(o, d.troop_attrs_on_summons);
		ArrayConfEidolonExtraEffectSerializer.Write(o, d.ui_extra_effects);
		StringSerializer.Write(o, d.unlock_condition_text);
		ArrayObjectiveConditionSerializer.Write(o, d.unlock_conditions);
		o.Write(d.unlock_next_level);
		o.Write(d.unlocks_eidolon_id);
	}
}

public class ConfEidolonSkillSetSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEidolonSkillSet)o);
	}
	public static ConfEidolonSkillSet Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEidolonSkillSet a = new ConfEidolonSkillSet();
		a.eidolon_id = o.ReadInt32();
		// skills is the last field, so the whole variable-length skill list ends this record.
		a.skills = ArrayConfEidolonSkillSet_ConfEidolonSkillSerializer.Read(o);
		return a;
	}
	public static void Write(BinaryWriter o, ConfEidolonSkillSet d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.eidolon_id);
		ArrayConfEidolonSkillSet_ConfEidolonSkillSerializer.Write(o, d.skills);
	}
}

/// <summary>
/// Handles the nested ConfEidolonSkillSet.ConfEidolonSkill type. A present record is 13 bytes: the
/// flag, then three Int32 values.
/// </summary>
public class ConfEidolonSkillSet_ConfEidolonSkillSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEidolonSkillSet.ConfEidolonSkill)o);
	}
	public static ConfEidolonSkillSet.ConfEidolonSkill Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEidolonSkillSet.ConfEidolonSkill a = new ConfEidolonSkillSet.ConfEidolonSkill();
		a.level_needed_to_unlock = o.ReadInt32();
		a.skill_id = o.ReadInt32();
		a.ui_skill_id = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEidolonSkillSet.ConfEidolonSkill d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.level_needed_to_unlock);
		o.Write(d.skill_id);
		o.Write(d.ui_skill_id);
	}
}

public class ConfEndlessChallengeBuffSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEndlessChallengeBuff)o);
	}
	public static ConfEndlessChallengeBuff Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEndlessChallengeBuff a = new ConfEndlessChallengeBuff();
		a.buffIcon = StringSerializer.Read(o);
		a.buff_id = o.ReadInt32();
		a.id = o.ReadInt32();
		a.star_cost = o.ReadInt32();
		// The Int32 is cast to the enum without any check, so a number with no named member is
		// kept as it is, not rejected.
		a.type = (ConfEndlessChallengeBuff.Type)o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEndlessChallengeBuff d) {
		o.Write(d != null);
		if (d == null) return;
		StringSerializer.Write(o, d.buffIcon);
		o.Write(d.buff_id);
		o.Write(d.id);
		o.Write(d.star_cost);
		// The enum is written as an int to match ReadInt32 in Read; a change to the enum's
		// underlying type must not change this width.
		o.Write((int)d.type);
	}
}

public class ConfEndlessChallengeConstSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEndlessChallengeConst)o);
	}
	public static ConfEndlessChallengeConst Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEndlessChallengeConst a = new ConfEndlessChallengeConst();
		a.buy_challenge_hideitem_id = o.ReadInt32();
		a.buy_refresh_hideitem_id = o.ReadInt32();
		a.challenge_count = o.ReadInt32();
		// Durations are stored as whole seconds in an Int64 and scaled to ticks. A stored 3600
		// becomes 3600 × 10,000,000 = 36,000,000,000 ticks, one hour. A count above about 922
		// billion seconds exceeds the Int64 tick range.
		a.challengecount_refresh_time = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
		a.fake_buff_ratio = o.ReadInt32();
		a.free_refresh_count = o.ReadInt32();
		a.icon_path_locked = StringSerializer.Read(o);
		a.level_sprite = StringSerializer.Read(o);
		a.level_sprite_with_buffs = StringSerializer.Read(o);
		a.levelreset_refresh_time = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
		// A 4-byte float ratio, read between the second time span and the final Int32.
		a.skip_fight_power_ratio = o.ReadSingle();
		a.skip_require_leve = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEndlessChallengeConst d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.buy_challenge_hideitem_id);
		o.Write(d.buy_refresh_hideitem_id);
		o.Write(d.challenge_count);
		// Integer division drops any part of a second: 15,000,000 ticks (1.5 s) is written as 1
		// and reads back as 1 s, so fractional durations do not survive a round trip.
		o.Write(d.challengecount_refresh_time.Ticks / TimeSpan.TicksPerSecond);
		o.Write(d.fake_buff_ratio);
		o.Write(d.free_refresh_count);
		StringSerializer.Write(o, d.icon_path_locked);
		StringSerializer.Write(o, d.level_sprite);
		StringSerializer.Write(o, d.level_sprite_with_buffs);
		// Uses the same seconds encoding as above and carries the same truncation.
		o.Write(d.levelreset_refresh_time.Ticks / TimeSpan.TicksPerSecond);
		o.Write(d.skip_fight_power_ratio);
		o.Write(d.skip_require_leve);
	}
}

public class ConfEndlessChallengeMainSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEndlessChallengeMain)o);
	}
	public static ConfEndlessChallengeMain Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEndlessChallengeMain a = new ConfEndlessChallengeMain();
		a.first_pass_awards = ArrayConfBonusSerializer.Read(o);
		a.id = o.ReadInt32();
		// Each LevelInfo carries its own extra_awards array, and each of those carries bonus
		// arrays. Reading this field therefore descends several serializer levels before
		// modelForDialogue_id is reached.
		a.level_infoes = ArrayConfEndlessChallengeMain_LevelInfoSerializer.Read(o);
		a.modelForDialogue_id = o.ReadInt32();
		a.model_scale = o.ReadSingle();
		// The offset is three separate floats, X, Y and Z, 4 bytes each in that order, not a
		// vector serializer block.
		a.offsetX = o.ReadSingle();
		a.offsetY = o.ReadSingle();
		a.offsetZ = o.ReadSingle();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEndlessChallengeMain d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfBonusSerializer.Write(o, d.first_pass_awards);
		o.Write(d.id);
		ArrayConfEndlessChallengeMain_LevelInfoSerializer.Write(o, d.level_infoes);
		o.Write(d.modelForDialogue_id);
		o.Write(d.model_scale);
		o.Write(d.offsetX);
		o.Write(d.offsetY);
		o.Write(d.offsetZ);
	}
}

public class ConfEndlessChallengeMain_ExtraAwardsSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEndlessChallengeMain.ExtraAwards)o);
	}
	public static ConfEndlessChallengeMain.ExtraAwards Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEndlessChallengeMain.ExtraAwards a = new ConfEndlessChallengeMain.ExtraAwards();
		a.award_bonuses = ArrayConfBonusSerializer.Read(o);
		// weight comes after the bonus array, so it can only be reached once the whole array has
		// been consumed.
		a.weight = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEndlessChallengeMain.ExtraAwards d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfBonusSerializer.Write(o, d.award_bonuses);
		o.Write(d.weight);
	}
}

public class ConfEndlessChallengeMain_LevelInfoSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEndlessChallengeMain.LevelInfo)o);
	}
	public static ConfEndlessChallengeMain.LevelInfo Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEndlessChallengeMain.LevelInfo a = new ConfEndlessChallengeMain.LevelInfo();
		a.dungeon_id = o.ReadInt32();
		a.extra_awards = ArrayConfEndlessChallengeMain_ExtraAwardsSerializer.Read(o);
		// show_fight_power is a full 8-byte Int64, while req_fight_power in ConfEnemyInvasion is a
		// 4-byte Int32. Changing either type changes the stream width for every record after it.
		a.show_fight_power = o.ReadInt64();
		a.star_count = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEndlessChallengeMain.LevelInfo d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.dungeon_id);
		ArrayConfEndlessChallengeMain_ExtraAwardsSerializer.Write(o, d.extra_awards);
		o.Write(d.show_fight_power);
		o.Write(d.star_count);
	}
}

public class ConfEndlessChallengeStarAwardSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEndlessChallengeStarAward)o);
	}
	public static ConfEndlessChallengeStarAward Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEndlessChallengeStarAward a = new ConfEndlessChallengeStarAward();
		a.additional_reward = ArrayConfBonusSerializer.Read(o);
		a.bg_sprite_name = StringSerializer.Read(o);
		a.id = o.ReadInt32();
		a.min_star = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEndlessChallengeStarAward d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfBonusSerializer.Write(o, d.additional_reward);
		StringSerializer.Write(o, d.bg_sprite_name);
		o.Write(d.id);
		o.Write(d.min_star);
	}
}

public class ConfEnemyFightPowerProbabilitySerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEnemyFightPowerProbability)o);
	}
	public static ConfEnemyFightPowerProbability Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEnemyFightPowerProbability a = new ConfEnemyFightPowerProbability();
		// The range serializer consumes its own bytes before probability is read.
		a.fight_power_range = RangeSerializer.Read(o);
		a.probability = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEnemyFightPowerProbability d) {
		o.Write(d != null);
		if (d == null) return;
		RangeSerializer.Write(o, d.fight_power_range);
		o.Write(d.probability);
	}
}

public class ConfEnemyInvasionChapterProbabilitySerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEnemyInvasionChapterProbability)o);
	}
	public static ConfEnemyInvasionChapterProbability Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEnemyInvasionChapterProbability a = new ConfEnemyInvasionChapterProbability();
		a.id = o.ReadInt32();
		// weights uses a dedicated array serializer for invasion weights, unlike the plain Int32
		// array in ConfEnemyInvasionProbability.
		a.weights = ArrayInvasionWeightSerializer.Read(o);
		return a;
	}
	public static void Write(BinaryWriter o, ConfEnemyInvasionChapterProbability d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.id);
		ArrayInvasionWeightSerializer.Write(o, d.weights);
	}
}

public class ConfEnemyInvasionConstSerializer : IConfigSerializer {
	/// <summary>
	/// Emits the same field order and primitive layout as Write below. The one nested value, the
	/// span array, goes through that serializer's LuaWrite instead of Write, so whatever reads this
	/// output must follow the LuaWrite form of that array.
	/// </summary>
	public static void LuaWrite(BinaryWriter o, ConfEnemyInvasionConst d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.dungeon_id);
		ArraySerializableTimeSpanSerializer.LuaWrite(o, d.emergence_times);
		o.Write(d.high_quality_interval);
		o.Write(d.open_stars);
	}
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEnemyInvasionConst)o);
	}
	public static ConfEnemyInvasionConst Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEnemyInvasionConst a = new ConfEnemyInvasionConst();
		a.dungeon_id = o.ReadInt32();
		// The array serializer handles the time spans; their per-element encoding is set there,
		// not here.
		a.emergence_times = ArraySerializableTimeSpanSerializer.Read(o);
		a.high_quality_interval = o.ReadInt32();
		a.open_stars = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEnemyInvasionConst d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.dungeon_id);
		ArraySerializableTimeSpanSerializer.Write(o, d.emergence_times);
		o.Write(d.high_quality_interval);
		o.Write(d.open_stars);
	}
}

public class ConfEnemyInvasionProbabilitySerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEnemyInvasionProbability)o);
	}
	public static ConfEnemyInvasionProbability Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEnemyInvasionProbability a = new ConfEnemyInvasionProbability();
		a.count_of_fullstar_chapters = o.ReadInt32();
		// weights is a plain Int32 array that follows the chapter count.
		a.weights = ArrayInt32Serializer.Read(o);
		return a;
	}
	public static void Write(BinaryWriter o, ConfEnemyInvasionProbability d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.count_of_fullstar_chapters);
		ArrayInt32Serializer.Write(o, d.weights);
	}
}

public class ConfEnemyInvasionSerializer : IConfigSerializer {
	/// <summary>
	/// Keeps Write's field order, but awards and name go through the LuaWrite forms of their
	/// serializers. The Int32 fields in between are written the same as in Write.
	/// </summary>
	public static void LuaWrite(BinaryWriter o, ConfEnemyInvasion d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfBonusSerializer.LuaWrite(o, d.awards);
		o.Write(d.chapter_id);
		o.Write(d.id);
		StringSerializer.LuaWrite(o, d.name);
		o.Write(d.quality);
		o.Write(d.req_fight_power);
		o.Write(d.robot_id);
	}
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEnemyInvasion)o);
	}
	public static ConfEnemyInvasion Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEnemyInvasion a = new ConfEnemyInvasion();
		a.awards = ArrayConfBonusSerializer.Read(o);
		a.chapter_id = o.ReadInt32();
		a.id = o.ReadInt32();
		a.name = StringSerializer.Read(o);
		a.quality = o.ReadInt32();
		a.req_fight_power = o.ReadInt32();
		a.robot_id = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEnemyInvasion d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfBonusSerializer.Write(o, d.awards);
		o.Write(d.chapter_id);
		o.Write(d.id);
		StringSerializer.Write(o, d.name);
		o.Write(d.quality);
		o.Write(d.req_fight_power);
		o.Write(d.robot_id);
	}
}

public class ConfEnvSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEnv)o);
	}
	public static ConfEnv Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEnv a = new ConfEnv();
		// Five flags of one byte each, so a present record takes 6 bytes with its presence flag,
		// and a null record takes 1.
		a.enable_console = o.ReadBoolean();
		a.enable_shopcash = o.ReadBoolean();
		a.is_debug_mode_ui = o.ReadBoolean();
		a.is_in_simulator = o.ReadBoolean();
		a.show_console = o.ReadBoolean();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEnv d) {
		o.Write(d != null);
		if (d == null) return;
		o.Write(d.enable_console);
		o.Write(d.enable_shopcash);
		o.Write(d.is_debug_mode_ui);
		o.Write(d.is_in_simulator);
		o.Write(d.show_console);
	}
}

public class ConfEquipConstSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEquipConst)o);
	}
	public static ConfEquipConst Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEquipConst a = new ConfEquipConst();
		// The colour list comes first, so the three Int32 settings sit after a variable-length
		// block.
		a.alchemycolors = ArrayConfEquipConst_AlchemyColorSerializer.Read(o);
		a.equipment_count_per_hero_pos = o.ReadInt32();
		a.max_strengthen_level_rate = o.ReadInt32();
		a.min_alchemy_quality = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEquipConst d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfEquipConst_AlchemyColorSerializer.Write(o, d.alchemycolors);
		o.Write(d.equipment_count_per_hero_pos);
		o.Write(d.max_strengthen_level_rate);
		o.Write(d.min_alchemy_quality);
	}
}

public class ConfEquipConst_AlchemyColorSerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEquipConst.AlchemyColor)o);
	}
	public static ConfEquipConst.AlchemyColor Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEquipConst.AlchemyColor a = new ConfEquipConst.AlchemyColor();
		a.color_locale = StringSerializer.Read(o);
		// probility is a 4-byte float read straight after the localized colour string.
		a.probility = o.ReadSingle();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEquipConst.AlchemyColor d) {
		o.Write(d != null);
		if (d == null) return;
		StringSerializer.Write(o, d.color_locale);
		o.Write(d.probility);
	}
}

public class ConfEquipmentAlchemySerializer : IConfigSerializer
{
	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}
	object IConfigSerializer.Read(BinaryReader reader) {
		return Read(reader);
	}
	void IConfigSerializer.Write(BinaryWriter writer, object o) {
		Write(writer, (ConfEquipmentAlchemy)o);
	}
	public static ConfEquipmentAlchemy Read(BinaryReader o) {
		if (!o.ReadBoolean()) return null;
		ConfEquipmentAlchemy a = new ConfEquipmentAlchemy();
		a.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
		a.basic_costs = ArrayConfCostSerializer.Read(o);
		a.basic_rate = o.ReadInt32();
		a.desc = StringSerializer.Read(o);
		a.failed_down_to = o.ReadInt32();
		a.id = o.ReadInt32();
		// protect_cost is a single cost handled by ConfCostSerializer, not an array like
		// basic_costs.
		a.protect_cost = ConfCostSerializer.Read(o);
		a.reborn_bonuses = ArrayConfBonusSerializer.Read(o);
		// special_cost uses the same single-cost serializer but sits after reborn_bonuses, so its
		// position depends on that array's length.
		a.special_cost = ConfCostSerializer.Read(o);
		a.special_rate = o.ReadInt32();
		return a;
	}
	public static void Write(BinaryWriter o, ConfEquipmentAlchemy d) {
		o.Write(d != null);
		if (d == null) return;
		ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
		ArrayConfCostSerializer.Write(o, d.basic_costs);
		o.Write(d.basic_rate);
		StringSerializer.Write(o, d.desc);
		o.Write(d.failed_down_to);
		o.Write(d.id);
		// The write order of the two single costs around reborn_bonuses must stay as in Read,
		// since their bytes cannot be told apart by shape.
		ConfCostSerializer.Write(o, d.protect_cost);
		ArrayConfBonusSerializer.Write(o, d.reborn_bonuses);
		ConfCostSerializer.Write(o, d.special_cost);
		o.Write(d.special_rate);
	}
}
} // namespace FF.Generated
#pragma warning restore 612, 618
