using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for the nested ShortProcess record: a presence flag, two strings, then one int.
    /// </summary>
    public class ConfRoleCreateProcess_ShortProcessSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleCreateProcess.ShortProcess)o);
        }

        /// <summary>
        /// The order must stay string, string, int to match Write. A null record consumes only its
        /// flag byte.
        /// </summary>
        public static ConfRoleCreateProcess.ShortProcess Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleCreateProcess.ShortProcess();
            d.before_create_role_invasion_cg = StringSerializer.Read(o);
            d.before_create_role_logo_cg = StringSerializer.Read(o);
            d.newbie_dungeon_id_01 = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes false alone for null, so Read stops after one byte.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleCreateProcess.ShortProcess d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.before_create_role_invasion_cg);
            StringSerializer.Write(o, d.before_create_role_logo_cg);
            o.Write(d.newbie_dungeon_id_01);
        }
    }
}
