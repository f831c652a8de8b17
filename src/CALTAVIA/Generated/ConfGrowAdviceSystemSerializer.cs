/*
 * Converts a ConfGrowAdviceSystem to and from binary: a presence flag, three strings,
 * expected_value, two enums stored as ints, and weight as a 4-byte float, in the same order on
 * both sides.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGrowAdviceSystemSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGrowAdviceSystem)o);
    }
    public static ConfGrowAdviceSystem Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGrowAdviceSystem();
        d.desc = StringSerializer.Read(o);
        d.expected_value = o.ReadInt32();
        d.iconPath = StringSerializer.Read(o);
        d.module_name = (ModuleName)o.ReadInt32();
        // path holds a ConfObtainWay.WayType and module_name holds a ModuleName. Both are cast
        // from raw ints with no range check.
        d.path = (ConfObtainWay.WayType)o.ReadInt32();
        d.title = StringSerializer.Read(o);
        d.weight = o.ReadSingle();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGrowAdviceSystem d) {
        o.Write(d != null);
        if (d == null) return;
        StringSerializer.Write(o, d.desc);
        o.Write(d.expected_value);
        StringSerializer.Write(o, d.iconPath);
        o.Write((int)d.module_name);
        o.Write((int)d.path);
        StringSerializer.Write(o, d.title);
        o.Write(d.weight);
    }
}

}
