/*
 * Serializes ConfHeroAttributeDefaultConst, whose only field is the attributes array, as a
 * presence flag followed by whatever ArrayConfAttributeSerializer writes.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAttributeDefaultConstSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAttributeDefaultConst)o);
    }
    public static ConfHeroAttributeDefaultConst Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAttributeDefaultConst();
        d.attributes = ArrayConfAttributeSerializer.Read(o);
        // Unlike ConfHeroAttributeBase and ConfHeroAttributeUpgrade, there is no id after the
        // array, so these streams cannot be swapped with each other.
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAttributeDefaultConst d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfAttributeSerializer.Write(o, d.attributes);
    }
}

}
