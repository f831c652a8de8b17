/*
 * Encodes ConfEidolonConst as a presence flag followed by seven 32-bit fields, six integers and
 * the GfxEffectType upgrade_effect_type stored as its Int32 value, for 29 bytes when present.
 */
namespace CALTAVIA.Generated {
using LuaInterface;


public class ConfEidolonConstSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonConst)o); }
    public static ConfEidolonConst Read(System.IO.BinaryReader o) {
        // The four attr_set_id fields are separate Int32 values read in order 1 to 4; their
        // position in the stream, not their name, decides which field receives which value.
        if (!o.ReadBoolean()) return null; else return new ConfEidolonConst { activation_steps_per_level = o.ReadInt32(), attr_set_id_1 = o.ReadInt32(), attr_set_id_2 = o.ReadInt32(), attr_set_id_3 = o.ReadInt32(), attr_set_id_4 = o.ReadInt32(), max_upgrade_level = o.ReadInt32(), upgrade_effect_type = (GfxEffectType)o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonConst d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.activation_steps_per_level);
        o.Write(d.attr_set_id_1);
        o.Write(d.attr_set_id_2);
        o.Write(d.attr_set_id_3);
        o.Write(d.attr_set_id_4);
        o.Write(d.max_upgrade_level);
        // The enum is cast to int so it occupies four bytes and matches the ReadInt32 in Read.
        o.Write((int)d.upgrade_effect_type);
    }
}}
