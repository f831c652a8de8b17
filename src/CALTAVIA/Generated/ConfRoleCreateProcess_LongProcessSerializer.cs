using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for the nested LongProcess record: a presence flag, then eight fields in a fixed
    /// order.
    /// </summary>
    public class ConfRoleCreateProcess_LongProcessSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleCreateProcess.LongProcess)o);
        }

        /// <summary>
        /// The fields alternate between strings and 4-byte ints. Reordering any line here without
        /// the matching line in Write shifts every later field. For example, an int would be read
        /// from string bytes.
        /// </summary>
        public static ConfRoleCreateProcess.LongProcess Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleCreateProcess.LongProcess();
            d.before_newbie_dungeon_id_01_anim = StringSerializer.Read(o);
            // BinaryReader.ReadInt32 consumes four little-endian bytes, matching
            // BinaryWriter.Write(int) in Write.
            d.newbie_dungeon_id_01 = o.ReadInt32();
            d.newbie_dungeon_id_01_finish_anim = o.ReadInt32();
            d.newbie_dungeon_id_01_finish_anim_enter_part2 = o.ReadInt32();
            d.newbie_dungeon_id_01_finish_movie_enter_part1 = StringSerializer.Read(o);
            d.newbie_dungeon_id_01_finish_movie_logo = StringSerializer.Read(o);
            d.newbie_dungeon_id_02 = o.ReadInt32();
            d.newbie_dungeon_loot_rage_num = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Mirror of Read. The null case writes only the false flag, so a record that is null on
        /// write reads back as null.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleCreateProcess.LongProcess d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.before_newbie_dungeon_id_01_anim);
            o.Write(d.newbie_dungeon_id_01);
            o.Write(d.newbie_dungeon_id_01_finish_anim);
            o.Write(d.newbie_dungeon_id_01_finish_anim_enter_part2);
            StringSerializer.Write(o, d.newbie_dungeon_id_01_finish_movie_enter_part1);
            StringSerializer.Write(o, d.newbie_dungeon_id_01_finish_movie_logo);
            o.Write(d.newbie_dungeon_id_02);
            o.Write(d.newbie_dungeon_loot_rage_num);
        }
    }
}
