/*
 * Serializes a social info button entry: a presence flag, the button id enum as an int, an int
 * priority, a show_count flag and a sprite path string. Read and Write use this same order, and
 * the IConfigSerializer members forward to them.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSocialInfoButtonSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSocialInfoButton)o); }
        public static ConfSocialInfoButton Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSocialInfoButton a = new ConfSocialInfoButton();
                // The id is a SocialButtonName enum stored as its int value, and any int read back
                // passes the cast.
                a.id = (SocialButtonName)o.ReadInt32();
                a.priority = o.ReadInt32();
                a.show_count = o.ReadBoolean();
                a.sprite_path = StringSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSocialInfoButton d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.id);
            o.Write(d.priority);
            o.Write(d.show_count);
            StringSerializer.Write(o, d.sprite_path);
        }
    }
}
