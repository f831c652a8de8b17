/*
 * Serializes one story line sentence as a presence flag, a 4-byte float duration and a line
 * string. Read and Write share this order, and the IConfigSerializer members forward to them.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStoryLineSentenceSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfStoryLineSentence)o); }
        public static ConfStoryLineSentence Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfStoryLineSentence a = new ConfStoryLineSentence();
                // duration comes before the string so that Read finds the float at a fixed offset
                // right after the flag.
                a.duration = o.ReadSingle();
                a.line = StringSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfStoryLineSentence d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.duration);
            StringSerializer.Write(o, d.line);
        }
    }
}
