/*
 * Encodes a ConfDungeonRole as a presence flag plus five Int32 values, grade, heroId, id, level
 * and upStar, so a present role occupies 21 bytes.
 */
namespace CALTAVIA.Generated {

public class ConfDungeonRoleSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// The cast throws InvalidCastException for an object of another type, while a null reference
    /// passes through and is written as a single false flag.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfDungeonRole)o); }
    public static ConfDungeonRole Read(System.IO.BinaryReader o) {
        if (!o.ReadBoolean()) return null; else return new ConfDungeonRole { grade = o.ReadInt32(), heroId = o.ReadInt32(), id = o.ReadInt32(), level = o.ReadInt32(), upStar = o.ReadInt32() };
    }
    public static void Write(System.IO.BinaryWriter o, ConfDungeonRole d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.grade);
        o.Write(d.heroId);
        o.Write(d.id);
        o.Write(d.level);
        o.Write(d.upStar);
    }
}}
