/*
 * Reads and writes ConfHeroAwakenArea: a presence flag, area_bonus through ConfBonusSerializer,
 * enhance_attrs through ArrayConfCommonAttrSetPackSerializer, id as a 4-byte int, the jointIDs int
 * array, and tipDesc through StringSerializer. Each nested value goes through its own serializer,
 * and the order is the same in Read and Write.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAwakenAreaSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAwakenArea)o);
    }
    public static ConfHeroAwakenArea Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAwakenArea();
        d.area_bonus = ConfBonusSerializer.Read(o);
        d.enhance_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
        d.id = o.ReadInt32();
        d.jointIDs = ArrayInt32Serializer.Read(o);
        d.tipDesc = StringSerializer.Read(o);
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAwakenArea d) {
        o.Write(d != null);
        if (d == null) return;
        // area_bonus is a single ConfBonus, not an array, so ConfBonusSerializer is used directly.
        ConfBonusSerializer.Write(o, d.area_bonus);
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.enhance_attrs);
        o.Write(d.id);
        ArrayInt32Serializer.Write(o, d.jointIDs);
        StringSerializer.Write(o, d.tipDesc);
    }
}

}
