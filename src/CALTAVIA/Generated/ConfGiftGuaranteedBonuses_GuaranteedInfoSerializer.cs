/*
 * Converts one ConfGiftGuaranteedBonuses.GuaranteedInfo to and from binary: a presence flag, the
 * guaranteed_bonuses array handled by ArrayConfBonusSerializer, then period as a 4-byte int.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGiftGuaranteedBonuses_GuaranteedInfoSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGiftGuaranteedBonuses.GuaranteedInfo)o);
    }
    public static ConfGiftGuaranteedBonuses.GuaranteedInfo Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGiftGuaranteedBonuses.GuaranteedInfo();
        d.guaranteed_bonuses = ArrayConfBonusSerializer.Read(o);
        d.period = o.ReadInt32();
        return d;
    }

    /// <summary>
    /// Mirrors Read field for field. Swapping the two fields here would misalign every value read
    /// after this record.
    /// </summary>
    public static void Write(BinaryWriter o, ConfGiftGuaranteedBonuses.GuaranteedInfo d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfBonusSerializer.Write(o, d.guaranteed_bonuses);
        o.Write(d.period);
    }
}

}
