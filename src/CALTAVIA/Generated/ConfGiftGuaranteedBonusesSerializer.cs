/*
 * Serializes ConfGiftGuaranteedBonuses: a presence flag, then the guaranteed_infoes array through
 * its array serializer, then id as a 4-byte int. The id comes after the array, so where id is read
 * depends on how many bytes the array takes.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGiftGuaranteedBonusesSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGiftGuaranteedBonuses)o);
    }
    public static ConfGiftGuaranteedBonuses Read(BinaryReader o) {
        // When the flag byte is false, the record is null and the reader stops right after that
        // byte.
        if (!o.ReadBoolean()) return null;
        var d = new ConfGiftGuaranteedBonuses();
        d.guaranteed_infoes = ArrayConfGiftGuaranteedBonuses_GuaranteedInfoSerializer.Read(o);
        d.id = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGiftGuaranteedBonuses d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfGiftGuaranteedBonuses_GuaranteedInfoSerializer.Write(o, d.guaranteed_infoes);
        o.Write(d.id);
    }
}

}
