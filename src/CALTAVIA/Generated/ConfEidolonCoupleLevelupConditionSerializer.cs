/*
 * Reads and writes ConfEidolonCoupleLevelupCondition as a presence flag, Int32 arg1, Int64 target,
 * and the EidolonCoupleConditionType type stored as Int32, for 17 bytes when present.
 */
namespace CALTAVIA.Generated {

public class ConfEidolonCoupleLevelupConditionSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonCoupleLevelupCondition)o); }
    public static ConfEidolonCoupleLevelupCondition Read(System.IO.BinaryReader o) {
        // target takes 8 bytes; reading it with ReadInt32 would leave its upper four bytes to be
        // read as type.
        if (!o.ReadBoolean()) return null; else return new ConfEidolonCoupleLevelupCondition { arg1 = o.ReadInt32(), target = o.ReadInt64(), type = (EidolonCoupleConditionType)o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonCoupleLevelupCondition d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.arg1);
        o.Write(d.target);
        o.Write((int)d.type);
    }
}}
