/*
 * Writes and reads a ConfDungeonMoneyDrop as a presence flag, its drops array through
 * ArrayConfDungeonMoneyDrop_DropSerializer, then the Int32 id; the array serializer consumes its
 * own bytes, so id must stay after drops in both methods.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonMoneyDropSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonMoneyDrop)o); }
    public static ConfDungeonMoneyDrop Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfDungeonMoneyDrop { drops = ArrayConfDungeonMoneyDrop_DropSerializer.Read(o), id = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonMoneyDrop d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfDungeonMoneyDrop_DropSerializer.Write(o, d.drops);
        o.Write(d.id);
    }
}}
