/*
 * Converts a ConfDungeonLevelRepress to and from a binary stream as a one-byte presence flag, then
 * two 32-bit floats and one Int32, so a present record takes 13 bytes and a null one takes 1.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonLevelRepressSerializer : IConfigSerializer {
    /// <summary>
    /// No field metadata is offered here; the layout is fixed entirely by the Read and Write
    /// bodies.
    /// </summary>
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonLevelRepress)o); }
    public static ConfDungeonLevelRepress Read(System.IO.BinaryReader o) {
        // Object initializer assignments run left to right, so the three reads consume the stream
        // in the same order Write emits the fields.
        if (!o.ReadBoolean()) return null; else return new ConfDungeonLevelRepress { damage_deepen = o.ReadSingle(), damage_derate = o.ReadSingle(), level_difference = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonLevelRepress d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.damage_deepen);
        o.Write(d.damage_derate);
        o.Write(d.level_difference);
    }
}}
