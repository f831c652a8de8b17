/*
 * Serializes a dungeon role as a presence flag followed by its index and role id, each a 32-bit
 * integer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DungeonRoleSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DungeonRoleSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DungeonRoleSerializer.Write(writer, (DungeonRole)o);
        }
        public static DungeonRole Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            DungeonRole m = new DungeonRole();
            // The index is read first to match Write; the two ints carry no labels in the stream.
            m.index = o.ReadInt32();
            m.roleId = o.ReadInt32();
            return m;
        }
        public static void Write(BinaryWriter o, DungeonRole d)
        {
            // An instance takes nine bytes, and null takes one.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.index);
            o.Write(d.roleId);
        }
    }
}
