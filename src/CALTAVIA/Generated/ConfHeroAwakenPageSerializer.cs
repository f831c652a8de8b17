/*
 * Serializes ConfHeroAwakenPage: a presence flag, the areaIDs int array through
 * ArrayInt32Serializer, then id as a 4-byte int.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAwakenPageSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAwakenPage)o);
    }
    public static ConfHeroAwakenPage Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAwakenPage();
        d.areaIDs = ArrayInt32Serializer.Read(o);
        // id follows the array, so where it sits depends on how many bytes ArrayInt32Serializer
        // consumed for areaIDs.
        d.id = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAwakenPage d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayInt32Serializer.Write(o, d.areaIDs);
        o.Write(d.id);
    }
}

}
