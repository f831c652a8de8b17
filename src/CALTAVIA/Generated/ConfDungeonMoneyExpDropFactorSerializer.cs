/*
 * Serializes ConfDungeonMoneyExpDropFactor as a presence flag and five Int32 fields in the order
 * expMultiply, expPlus, id, moneyMultiply, moneyPlus, 21 bytes in all; Read decodes Write's output
 * only while both keep that order.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonMoneyExpDropFactorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonMoneyExpDropFactor)o); }
    public static ConfDungeonMoneyExpDropFactor Read(System.IO.BinaryReader o) {
        // All five fields are Int32, so swapping two of them in only one method would not throw;
        // it would quietly put values into the wrong fields.
        if (!o.ReadBoolean()) return null; else return new ConfDungeonMoneyExpDropFactor { expMultiply = o.ReadInt32(), expPlus = o.ReadInt32(), id = o.ReadInt32(), moneyMultiply = o.ReadInt32(), moneyPlus = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonMoneyExpDropFactor d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.expMultiply);
        o.Write(d.expPlus);
        o.Write(d.id);
        o.Write(d.moneyMultiply);
        o.Write(d.moneyPlus);
    }
}}
