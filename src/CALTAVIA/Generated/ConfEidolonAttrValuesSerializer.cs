/*
 * Serializes ConfEidolonAttrValues as four Int32 values, value1 to value4, for 16 bytes, with no
 * presence flag in front.
 */
namespace CALTAVIA.Generated {

public class ConfEidolonAttrValuesSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfEidolonAttrValues)o); }
    public static ConfEidolonAttrValues Read(System.IO.BinaryReader o) {
        // Read never returns null here; it always builds an instance from the next 16 bytes.
        return new ConfEidolonAttrValues { value1 = o.ReadInt32(), value2 = o.ReadInt32(), value3 = o.ReadInt32(), value4 = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfEidolonAttrValues d) {
        o.Write(d.value1);
        o.Write(d.value2);
        o.Write(d.value3);
        o.Write(d.value4);
    }
}}
