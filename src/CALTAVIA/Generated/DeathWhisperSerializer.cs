/*
 * Serializes a death whisper record as a presence flag followed by its animation id and animation
 * priority, each a 32-bit integer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DeathWhisperSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DeathWhisperSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DeathWhisperSerializer.Write(writer, (Metadata.DeathWhisper)o);
        }
        public static Metadata.DeathWhisper Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.DeathWhisper m = new Metadata.DeathWhisper();
            // The id comes before the priority. Both are plain ints, so reversing the order on one
            // side would swap them without any error.
            m.animationId = o.ReadInt32();
            m.animationPriority = o.ReadInt32();
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.DeathWhisper d)
        {
            // A non-null value takes nine bytes: one flag plus two four-byte integers.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.animationId);
            o.Write(d.animationPriority);
        }
    }
}
