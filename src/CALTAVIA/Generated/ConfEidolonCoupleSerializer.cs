/*
 * Serializes ConfEidolonCouple as a presence flag, the activation attribute packs, two Int32
 * eidolon ids, an icon string, the Int32 id, the levels array and the name string. The levels are
 * encoded by ArrayConfEidolonCoupleLevelSerializer, and this class fixes only where that array
 * sits between id and name.
 */
namespace CALTAVIA.Generated {

public class ConfEidolonCoupleSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonCouple)o); }
    public static ConfEidolonCouple Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfEidolonCouple { attr_packs_on_activation = ArrayConfCommonAttrSetPackSerializer.Read(o), eidolon_1_id = o.ReadInt32(), eidolon_2_id = o.ReadInt32(), icon = StringSerializer.Read(o), id = o.ReadInt32(), levels = ArrayConfEidolonCoupleLevelSerializer.Read(o), name = StringSerializer.Read(o) };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonCouple d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_packs_on_activation);
        o.Write(d.eidolon_1_id);
        o.Write(d.eidolon_2_id);
        StringSerializer.Write(o, d.icon);
        // id sits between variable-length parts, so its offset differs from record to record and
        // can be reached only by reading the fields before it in order.
        o.Write(d.id);
        ArrayConfEidolonCoupleLevelSerializer.Write(o, d.levels);
        StringSerializer.Write(o, d.name);
    }
}}
