/*
 * Converts a ConfGemRecommend.Recommend to and from binary: a presence flag, then the gems int
 * array through ArrayInt32Serializer, then level as a 4-byte int.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGemRecommend_RecommendSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        // If the object is of another type, this cast throws InvalidCastException. Null passes the
        // cast and is written as one false byte.
        Write(writer, (ConfGemRecommend.Recommend)o);
    }
    public static ConfGemRecommend.Recommend Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGemRecommend.Recommend();
        d.gems = ArrayInt32Serializer.Read(o);
        d.level = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGemRecommend.Recommend d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayInt32Serializer.Write(o, d.gems);
        o.Write(d.level);
    }
}

}
