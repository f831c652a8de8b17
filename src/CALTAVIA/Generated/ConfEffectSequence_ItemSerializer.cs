/*
 * Reads and writes one ConfEffectSequence.Item as a presence flag, the GfxEffectType name stored
 * as Int32, then eight single-precision floats px, py, pz, rx, ry, rz, start_time and stop_time,
 * for 37 bytes when present.
 */
namespace CALTAVIA.Generated {

public class ConfEffectSequence_ItemSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEffectSequence.Item)o); }
    public static ConfEffectSequence.Item Read(System.IO.BinaryReader o) {
        // name is an enum field, and any Int32 found in the stream is cast to GfxEffectType
        // without checking that it is a defined value.
        if (!o.ReadBoolean()) return null; else return new ConfEffectSequence.Item { name = (GfxEffectType)o.ReadInt32(), px = o.ReadSingle(), py = o.ReadSingle(), pz = o.ReadSingle(), rx = o.ReadSingle(), ry = o.ReadSingle(), rz = o.ReadSingle(), start_time = o.ReadSingle(), stop_time = o.ReadSingle() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEffectSequence.Item d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write((int)d.name);
        o.Write(d.px);
        o.Write(d.py);
        o.Write(d.pz);
        o.Write(d.rx);
        o.Write(d.ry);
        o.Write(d.rz);
        o.Write(d.start_time);
        o.Write(d.stop_time);
    }
}}
