/*
 * Converts ConfEidolonCoupleSkill to and from a presence flag followed by two Int32 values,
 * couple_level_required and skill_id, nine bytes when present; a false flag makes Read return null
 * without reading further.
 */
namespace CALTAVIA.Generated {

public class ConfEidolonCoupleSkillSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonCoupleSkill)o); }
    public static ConfEidolonCoupleSkill Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfEidolonCoupleSkill { couple_level_required = o.ReadInt32(), skill_id = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonCoupleSkill d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.couple_level_required);
        o.Write(d.skill_id);
    }
}}
