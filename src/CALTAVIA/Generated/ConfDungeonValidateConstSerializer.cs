/*
 * Serializes ConfDungeonValidateConst, a flat record of 26 scalar fields behind a one-byte
 * presence flag: two Int32 counters, one bool and 23 single-precision floats. With BinaryWriter's
 * fixed sizes a present record is 1 + 2×4 + 1 + 23×4 = 102 bytes. Read and Write list the fields
 * in the same order, and that order alone defines the layout.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonValidateConstSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonValidateConst)o); }
    public static ConfDungeonValidateConst Read(System.IO.BinaryReader o) {
        // The single ReadBoolean for manually_handle sits among floats and takes one byte, so
        // reading it as any other type shifts every float after it by the wrong amount.
        if (!o.ReadBoolean()) return null; else return new ConfDungeonValidateConst { dungeon_fail_treat_times = o.ReadInt32(), dungeon_min_time_1 = o.ReadSingle(), fightPowerVerifyLog = o.ReadSingle(), fightPowerVerifyMax = o.ReadSingle(), forbid_fightpower_ratio_Mut = o.ReadSingle(), forbid_fightpower_ratio_PVE = o.ReadSingle(), forbid_fightpower_ratio_PVP = o.ReadSingle(), forbid_fightpower_ratio_ThreeMut = o.ReadSingle(), manually_handle = o.ReadBoolean(), monster_hurt_exceed_standard_damage_2 = o.ReadSingle(), monster_hurt_exceed_standard_damage_5 = o.ReadSingle(), nightmare_damage_ratio = o.ReadSingle(), role_damage_exceed_monster_hurt_3 = o.ReadSingle(), role_damage_exceed_monster_hurt_6 = o.ReadSingle(), role_hurt_exceed_role_heal_and_hp_4 = o.ReadSingle(), role_hurt_exceed_role_heal_and_hp_7 = o.ReadSingle(), role_min_damage_9 = o.ReadSingle(), role_min_hurt_8 = o.ReadSingle(), sealed_account_treat_times = o.ReadInt32(), skipable_ratio_PVP = o.ReadSingle(), standDamage = o.ReadSingle(), warningLevel = o.ReadSingle(), warning_fightpower_ratio_Mut = o.ReadSingle(), warning_fightpower_ratio_PVE = o.ReadSingle(), warning_fightpower_ratio_PVP = o.ReadSingle(), warning_fightpower_ratio_ThreeMut = o.ReadSingle() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonValidateConst d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.dungeon_fail_treat_times);
        o.Write(d.dungeon_min_time_1);
        o.Write(d.fightPowerVerifyLog);
        o.Write(d.fightPowerVerifyMax);
        o.Write(d.forbid_fightpower_ratio_Mut);
        o.Write(d.forbid_fightpower_ratio_PVE);
        o.Write(d.forbid_fightpower_ratio_PVP);
        o.Write(d.forbid_fightpower_ratio_ThreeMut);
        // As the record's only bool, manually_handle sits at offset 33, and the next field,
        // monster_hurt_exceed_standard_damage_2, starts at 1 + 4 + 7×4 + 1 = 34.
        o.Write(d.manually_handle);
        o.Write(d.monster_hurt_exceed_standard_damage_2);
        o.Write(d.monster_hurt_exceed_standard_damage_5);
        o.Write(d.nightmare_damage_ratio);
        o.Write(d.role_damage_exceed_monster_hurt_3);
        o.Write(d.role_damage_exceed_monster_hurt_6);
        o.Write(d.role_hurt_exceed_role_heal_and_hp_4);
        o.Write(d.role_hurt_exceed_role_heal_and_hp_7);
        o.Write(d.role_min_damage_9);
        o.Write(d.role_min_hurt_8);
        // sealed_account_treat_times is written as Int32 among float fields, matching the
        // ReadInt32 at the same position in Read.
        o.Write(d.sealed_account_treat_times);
        o.Write(d.skipable_ratio_PVP);
        o.Write(d.standDamage);
        o.Write(d.warningLevel);
        o.Write(d.warning_fightpower_ratio_Mut);
        o.Write(d.warning_fightpower_ratio_PVE);
        o.Write(d.warning_fightpower_ratio_PVP);
        o.Write(d.warning_fightpower_ratio_ThreeMut);
    }
}}
