/*
 * Serializes ConfGrowAdviceStarTip: a presence flag, desc through StringSerializer, id as a 4-byte
 * int, and the interval pair through ConfIntIntPairSerializer.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGrowAdviceStarTipSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGrowAdviceStarTip)o);
    }
    public static ConfGrowAdviceStarTip Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGrowAdviceStarTip();
        d.desc = StringSerializer.Read(o);
        d.id = o.ReadInt32();
        // interval is a nested object, so it gets its own serializer call rather than a plain
        // ReadInt32.
        d.interval = ConfIntIntPairSerializer.Read(o);
        return d;
    }

    public static void Write(BinaryWriter o, ConfGrowAdviceStarTip d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.desc);
        o.Write(d.id);
        ConfIntIntPairSerializer.Write(o, d.interval);
    }
}

}
