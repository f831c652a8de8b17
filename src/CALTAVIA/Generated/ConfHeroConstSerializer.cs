/*
 * Reads and writes ConfHeroConst, a mix of counts, limits, string arrays, icon paths and a skill
 * restriction array. After the presence flag, fields go in ordinal name order, where uppercase
 * letters sort before underscores. So heroShiftQualitys comes before hero_assist_count_per_troop,
 * and skillSlotCount comes before skill_point_shop_id. Read and Write list the same 22 fields in
 * the same order, and any field added to one must be added at the same spot in the other.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroConstSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroConst)o);
    }
    public static ConfHeroConst Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroConst();
        d.client_warn_count = o.ReadInt32();
        d.exp_spend_money = o.ReadInt32();
        d.heroShiftHighQualification = o.ReadInt32();
        // heroShiftQualitys is an int array while heroShiftHighQualification is a single int, and
        // the two are read back to back.
        d.heroShiftQualitys = ArrayInt32Serializer.Read(o);
        d.hero_assist_count_per_troop = o.ReadInt32();
        // hero_count_per_troop sits between the first and second of the four string arrays, so it
        // must stay there in both methods.
        d.hero_bg_bias_lights = ArrayStringSerializer.Read(o);
        d.hero_count_per_troop = o.ReadInt32();
        d.hero_icon_stars = ArrayStringSerializer.Read(o);
        d.hero_quality_frames = ArrayStringSerializer.Read(o);
        d.hero_quality_stars = ArrayStringSerializer.Read(o);
        // The six icon path strings are consecutive StringSerializer calls.
        d.icon_path_skill_destined_frame = StringSerializer.Read(o);
        d.icon_path_skill_normal_frame = StringSerializer.Read(o);
        d.icon_path_type_feature_dps = StringSerializer.Read(o);
        d.icon_path_type_feature_heals = StringSerializer.Read(o);
        d.icon_path_type_feature_magic = StringSerializer.Read(o);
        d.icon_path_type_feature_tank = StringSerializer.Read(o);
        d.server_count = o.ReadInt32();
        // skillLevelUpRestrictions is the only nested record array here and is handled by its own
        // array serializer.
        d.skillLevelUpRestrictions = ArrayConfHeroSkillLevelUpRestrictionSerializer.Read(o);
        d.skillMaxLevel = o.ReadInt32();
        d.skillSlotCount = o.ReadInt32();
        d.skill_point_shop_id = o.ReadInt32();
        d.stars_per_quality = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroConst d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.client_warn_count);
        o.Write(d.exp_spend_money);
        o.Write(d.heroShiftHighQualification);
        ArrayInt32Serializer.Write(o, d.heroShiftQualitys);
        o.Write(d.hero_assist_count_per_troop);
        ArrayStringSerializer.Write(o, d.hero_bg_bias_lights);
        o.Write(d.hero_count_per_troop);
        ArrayStringSerializer.Write(o, d.hero_icon_stars);
        ArrayStringSerializer.Write(o, d.hero_quality_frames);
        ArrayStringSerializer.Write(o, d.hero_quality_stars);
        StringSerializer.Write(o, d.icon_path_skill_destined_frame);
        StringSerializer.Write(o, d.icon_path_skill_normal_frame);
        StringSerializer.Write(o, d.icon_path_type_feature_dps);
        StringSerializer.Write(o, d.icon_path_type_feature_heals);
        StringSerializer.Write(o, d.icon_path_type_feature_magic);
        StringSerializer.Write(o, d.icon_path_type_feature_tank);
        o.Write(d.server_count);
        ArrayConfHeroSkillLevelUpRestrictionSerializer.Write(o, d.skillLevelUpRestrictions);
        o.Write(d.skillMaxLevel);
        o.Write(d.skillSlotCount);
        o.Write(d.skill_point_shop_id);
        o.Write(d.stars_per_quality);
    }
}

}
