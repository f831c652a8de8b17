/*
 * Serializes the social info constants: a presence flag followed by six 4-byte ints, three max
 * button counts and three expand counts for the chat variants. A non-null record is 25 bytes. Read
 * and Write list the ints in the same sequence, and the IConfigSerializer members forward to them.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSocialInfoConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSocialInfoConst)o); }
        public static ConfSocialInfoConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSocialInfoConst a = new ConfSocialInfoConst();
                // All six values are ints, so moving one line in Read or Write without the other
                // gives no read error. Each count would silently land in a neighbouring field.
                a.max_button_count_in_one_line_chat = o.ReadInt32();
                a.max_button_count_in_simple_guild_chat = o.ReadInt32();
                a.max_button_count_in_simple_normal_chat = o.ReadInt32();
                a.need_expand_count_in_one_line_chat = o.ReadInt32();
                a.need_expand_count_in_simple_guild_chat = o.ReadInt32();
                a.need_expand_count_in_simple_normal_chat = o.ReadInt32();
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSocialInfoConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.max_button_count_in_one_line_chat);
            o.Write(d.max_button_count_in_simple_guild_chat);
            o.Write(d.max_button_count_in_simple_normal_chat);
            o.Write(d.need_expand_count_in_one_line_chat);
            o.Write(d.need_expand_count_in_simple_guild_chat);
            o.Write(d.need_expand_count_in_simple_normal_chat);
        }
    }
}
