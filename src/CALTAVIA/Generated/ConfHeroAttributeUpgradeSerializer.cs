/*
 * Converts ConfHeroAttributeUpgrade to and from binary with the same layout as
 * ConfHeroAttributeBase: a presence flag, the attributes array, then id as a 4-byte int.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAttributeUpgradeSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAttributeUpgrade)o);
    }
    public static ConfHeroAttributeUpgrade Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAttributeUpgrade();
        d.attributes = ArrayConfAttributeSerializer.Read(o);
        d.id = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAttributeUpgrade d) {
        o.Write(d != null);
        // Write must stop after the flag for null, because Read returns at that point and would
        // otherwise misread the next record.
        if (d == null) return;
        ArrayConfAttributeSerializer.Write(o, d.attributes);
        o.Write(d.id);
    }
}

}
