/*
 * Serializes a story line as a presence flag, an int id and an array of sentences written by
 * ArrayConfStoryLineSentenceSerializer. Read and Write follow this same order, and the
 * IConfigSerializer members forward to them.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStoryLineSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfStoryLine)o); }
        public static ConfStoryLine Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfStoryLine a = new ConfStoryLine();
                a.id = o.ReadInt32();
                // The sentence array goes through its array serializer, which handles the length
                // and the sentences themselves.
                a.lines = ArrayConfStoryLineSentenceSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfStoryLine d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            ArrayConfStoryLineSentenceSerializer.Write(o, d.lines);
        }
    }
}
