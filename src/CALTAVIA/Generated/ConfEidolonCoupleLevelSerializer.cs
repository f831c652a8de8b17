/*
 * Serializes ConfEidolonCoupleLevel as a presence flag, three nested arrays and a string handled
 * by their own serializers, and then two Int32 levels. The fixed-size integers come after every
 * variable-length part, so where they sit depends on how many bytes each nested serializer emits.
 */
namespace CALTAVIA.Generated {

public class ConfEidolonCoupleLevelSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonCoupleLevel)o); }
    public static ConfEidolonCoupleLevel Read(System.IO.BinaryReader o) {
        // Each nested Read must leave the stream exactly where its Write ended, or eidolon_1_level
        // and eidolon_2_level pick up the wrong bytes.
        if (!o.ReadBoolean()) return null; else return new ConfEidolonCoupleLevel { attr_packs_on_levelup = ArrayConfCommonAttrSetPackSerializer.Read(o), conditions = ArrayConfEidolonCoupleLevelupConditionSerializer.Read(o), costs = ArrayConfCostSerializer.Read(o), desc = StringSerializer.Read(o), eidolon_1_level = o.ReadInt32(), eidolon_2_level = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonCoupleLevel d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_packs_on_levelup);
        ArrayConfEidolonCoupleLevelupConditionSerializer.Write(o, d.conditions);
        ArrayConfCostSerializer.Write(o, d.costs);
        StringSerializer.Write(o, d.desc);
        o.Write(d.eidolon_1_level);
        o.Write(d.eidolon_2_level);
    }
}}
