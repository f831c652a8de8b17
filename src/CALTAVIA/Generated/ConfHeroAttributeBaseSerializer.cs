/*
 * Serializes ConfHeroAttributeBase: a presence flag, the attributes array through
 * ArrayConfAttributeSerializer, then id as a 4-byte int.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAttributeBaseSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAttributeBase)o);
    }
    public static ConfHeroAttributeBase Read(BinaryReader o) {
        // Null is encoded as the single false flag. Read returns null for it without touching the
        // attribute array.
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAttributeBase();
        d.attributes = ArrayConfAttributeSerializer.Read(o);
        d.id = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAttributeBase d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfAttributeSerializer.Write(o, d.attributes);
        o.Write(d.id);
    }
}

}
