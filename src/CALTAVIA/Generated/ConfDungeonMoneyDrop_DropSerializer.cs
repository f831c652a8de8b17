/*
 * Handles one ConfDungeonMoneyDrop.Drop as a presence flag followed by five Int32 values, 21 bytes
 * when present, with type stored as the integer value of its MoneyType enum.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonMoneyDrop_DropSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonMoneyDrop.Drop)o); }
    public static ConfDungeonMoneyDrop.Drop Read(System.IO.BinaryReader o) {
        // The cast to MoneyType accepts any stored integer, including one that names no enum
        // member, so no range check happens on read.
        if (!o.ReadBoolean()) return null; else return new ConfDungeonMoneyDrop.Drop { base_num = o.ReadInt32(), heap_count = o.ReadInt32(), probability = o.ReadInt32(), random_range = o.ReadInt32(), type = (MoneyType)o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonMoneyDrop.Drop d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.base_num);
        o.Write(d.heap_count);
        o.Write(d.probability);
        o.Write(d.random_range);
        o.Write((int)d.type);
    }
}}
