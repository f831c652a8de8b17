/*
 * Turns a ConfDungeon into a binary record and back: a presence flag, then 57 fields written one
 * after another with no names or lengths between them. Primitive fields go straight through
 * BinaryWriter, enums as Int32, and strings, arrays and the audio metadata are handed to their own
 * serializers, which read and write their own bytes. Read and Write must list the fields in the
 * same order, because the reader has no other way to tell where one field ends and the next
 * begins.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeon)o); }
    public static ConfDungeon Read(System.IO.BinaryReader o) {
        // Object initializer assignments are evaluated in the order written, which is what makes
        // this single expression consume the stream in the same sequence as the Write statements
        // below; reordering a field here without doing the same in Write shifts every later field.
        if (!o.ReadBoolean()) return null; else return new ConfDungeon { audioMeta = StageAudioMetadataSerializer.Read(o), auto_attack_type = (AutoAttackType)o.ReadInt32(), boss_portrait = StringSerializer.Read(o), brief_map_path = StringSerializer.Read(o), castEidolon = o.ReadBoolean(), cleanout_conditions = ArrayConfCleanoutConditionSerializer.Read(o), cleanout_times = o.ReadInt32(), complete_achievements = ArrayInt32Serializer.Read(o), complete_stage = o.ReadInt32(), count_limit = o.ReadInt32(), countdown = o.ReadSingle(), damage_gain_rage_rate = o.ReadSingle(), desc = StringSerializer.Read(o), display_drop_items = ArrayConfBonusSerializer.Read(o), dps_verify_time = o.ReadSingle(), dungeonCosts = ArrayConfCostSerializer.Read(o), dungeonDropFactorId = o.ReadInt32(), dungeonPassiveSkills = ArrayInt32Serializer.Read(o), dungeon_monster_level = o.ReadInt32(), dungeon_validate_types = ArrayInt32Serializer.Read(o), elementBuff = (HeroElement)o.ReadInt32(), failed_achievements = ArrayInt32Serializer.Read(o), failed_stage = o.ReadInt32(), festivalRewardRatios = ArrayConfFestivalRewardRatioSerializer.Read(o), fight_power_suppress_active = o.ReadBoolean(), first_complete_hide_next = o.ReadBoolean(), first_complete_hide_return = o.ReadBoolean(), first_pass_drop_items = ArrayConfBonusSerializer.Read(o), first_pass_suprise_drop_items = ArrayConfBonusSerializer.Read(o), footStepEventName = StringSerializer.Read(o), friend_recommend_rule2_id = o.ReadInt32(), icon_path = StringSerializer.Read(o), id = o.ReadInt32(), init_rage = o.ReadInt32(), limit_hero_num = o.ReadInt32(), main_drop_id = o.ReadInt32(), match_fight_power_offset = o.ReadSingle(), mode = (DungeonMode)o.ReadInt32(), multi_drop_id = o.ReadInt32(), multi_group_drop_id = o.ReadInt32(), name = StringSerializer.Read(o), open_role_level = o.ReadInt32(), playType = (DungeonPlayType)o.ReadInt32(), pre_dungeon_id = o.ReadInt32(), probable_drops = ArrayConfProbableDropsSerializer.Read(o), rank_icon_path = StringSerializer.Read(o), req_fight_power = o.ReadInt64(), req_leader_types = ArrayHeroFeatureTypeSerializer.Read(o), req_role_level = o.ReadInt32(), roles = ArrayDungeonRoleSerializer.Read(o), short_name = StringSerializer.Read(o), stages = ArrayInt32Serializer.Read(o), star_conditions = ArrayInt32Serializer.Read(o), transfer_firepower_max_size = o.ReadInt32(), transfer_firepower_rate = o.ReadSingle(), use_dungeon_monster_level = o.ReadBoolean(), use_fight_power_match = o.ReadBoolean() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeon d) {
        // A null dungeon becomes one false byte and nothing else, which Read turns back into null.
        o.Write(d != null);
        if (d == null) return;
        // Written first, so the audio metadata bytes follow the flag directly; any change in how
        // many bytes StageAudioMetadataSerializer emits moves every later field.
        StageAudioMetadataSerializer.Write(o, d.audioMeta);
        // Enums are stored as their Int32 value; Read casts back without checking that the value
        // is a defined member.
        o.Write((int)d.auto_attack_type);
        StringSerializer.Write(o, d.boss_portrait);
        StringSerializer.Write(o, d.brief_map_path);
        // BinaryWriter stores each bool as one byte, so castEidolon and the other flags each
        // advance the stream by 1.
        o.Write(d.castEidolon);
        // Array fields are delegated whole; their element layout and their encoding of a null
        // array are decided by the array serializer named here.
        ArrayConfCleanoutConditionSerializer.Write(o, d.cleanout_conditions);
        o.Write(d.cleanout_times);
        ArrayInt32Serializer.Write(o, d.complete_achievements);
        o.Write(d.complete_stage);
        o.Write(d.count_limit);
        // countdown and the other float fields are 4-byte single-precision values, read back with
        // ReadSingle.
        o.Write(d.countdown);
        o.Write(d.damage_gain_rage_rate);
        StringSerializer.Write(o, d.desc);
        ArrayConfBonusSerializer.Write(o, d.display_drop_items);
        o.Write(d.dps_verify_time);
        ArrayConfCostSerializer.Write(o, d.dungeonCosts);
        o.Write(d.dungeonDropFactorId);
        ArrayInt32Serializer.Write(o, d.dungeonPassiveSkills);
        o.Write(d.dungeon_monster_level);
        ArrayInt32Serializer.Write(o, d.dungeon_validate_types);
        o.Write((int)d.elementBuff);
        ArrayInt32Serializer.Write(o, d.failed_achievements);
        o.Write(d.failed_stage);
        ArrayConfFestivalRewardRatioSerializer.Write(o, d.festivalRewardRatios);
        o.Write(d.fight_power_suppress_active);
        o.Write(d.first_complete_hide_next);
        o.Write(d.first_complete_hide_return);
        ArrayConfBonusSerializer.Write(o, d.first_pass_drop_items);
        ArrayConfBonusSerializer.Write(o, d.first_pass_suprise_drop_items);
        StringSerializer.Write(o, d.footStepEventName);
        o.Write(d.friend_recommend_rule2_id);
        StringSerializer.Write(o, d.icon_path);
        o.Write(d.id);
        o.Write(d.init_rage);
        o.Write(d.limit_hero_num);
        o.Write(d.main_drop_id);
        o.Write(d.match_fight_power_offset);
        o.Write((int)d.mode);
        o.Write(d.multi_drop_id);
        o.Write(d.multi_group_drop_id);
        StringSerializer.Write(o, d.name);
        o.Write(d.open_role_level);
        o.Write((int)d.playType);
        o.Write(d.pre_dungeon_id);
        ArrayConfProbableDropsSerializer.Write(o, d.probable_drops);
        StringSerializer.Write(o, d.rank_icon_path);
        // req_fight_power is the one Int64 field and takes 8 bytes; reading it with ReadInt32
        // would leave four bytes behind and misalign everything after it.
        o.Write(d.req_fight_power);
        ArrayHeroFeatureTypeSerializer.Write(o, d.req_leader_types);
        o.Write(d.req_role_level);
        // The encoding of roles is defined by ArrayDungeonRoleSerializer, so changing that
        // serializer changes the bytes of every dungeon record.
        ArrayDungeonRoleSerializer.Write(o, d.roles);
        StringSerializer.Write(o, d.short_name);
        ArrayInt32Serializer.Write(o, d.stages);
        ArrayInt32Serializer.Write(o, d.star_conditions);
        o.Write(d.transfer_firepower_max_size);
        o.Write(d.transfer_firepower_rate);
        o.Write(d.use_dungeon_monster_level);
        // Last field; once it is read, the next bytes in the stream belong to whatever the caller
        // wrote after this record.
        o.Write(d.use_fight_power_match);
    }
}}
