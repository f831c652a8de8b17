using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoleCreateProcess records. The record is a leading presence flag followed
    /// by its four fields in the order Read consumes them.
    /// </summary>
    public class ConfRoleCreateProcessSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleCreateProcess)o);
        }

        /// <summary>
        /// Returns null when the presence flag is false, and then consumes no further bytes. The
        /// field order here must match Write exactly, or every later field misaligns.
        /// </summary>
        public static ConfRoleCreateProcess Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleCreateProcess();
            // Nested records carry their own presence flag, so a null long_process costs one byte
            // and reads back as null.
            d.long_process = ConfRoleCreateProcess_LongProcessSerializer.Read(o);
            d.prologue_dungeon_id_01 = o.ReadInt32();
            d.short_process = ConfRoleCreateProcess_ShortProcessSerializer.Read(o);
            d.short_process_district = ArrayStringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes false and nothing else for a null record; the reader relies on this to stop after
        /// the flag.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleCreateProcess d)
        {
            o.Write(d != null);
            if (d == null) return;
            ConfRoleCreateProcess_LongProcessSerializer.Write(o, d.long_process);
            o.Write(d.prologue_dungeon_id_01);
            ConfRoleCreateProcess_ShortProcessSerializer.Write(o, d.short_process);
            ArrayStringSerializer.Write(o, d.short_process_district);
        }
    }
}
