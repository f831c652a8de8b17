/*
 * Serializes ConfEffectSequence as a presence flag, the Int32 id, the items array through
 * ArrayConfEffectSequence_ItemSerializer, and a float time; because the array sits in the middle,
 * time is reached only after the array serializer has consumed all its items.
 */
namespace CALTAVIA.Generated {

public class ConfEffectSequenceSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEffectSequence)o); }
    public static ConfEffectSequence Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfEffectSequence { id = o.ReadInt32(), items = ArrayConfEffectSequence_ItemSerializer.Read(o), time = o.ReadSingle() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEffectSequence d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        ArrayConfEffectSequence_ItemSerializer.Write(o, d.items);
        o.Write(d.time);
    }
}}
