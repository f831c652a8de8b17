/*
 * Serializes a queued action parameter as a presence flag, then its builtin boolean array, then
 * its queue of action parameters, handing each field to the array serializers. Read must consume
 * the fields in the same order that Write emits them.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class PlayQueuedActionParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Anim.Config.PlayQueuedActionParam)o); }
        public static Anim.Config.PlayQueuedActionParam Read(BinaryReader o)
        {
            // A false flag means null was written, so no field bytes follow.
            if (!o.ReadBoolean()) return null;
            Anim.Config.PlayQueuedActionParam d = new Anim.Config.PlayQueuedActionParam();
            d.builtin = ArrayBooleanSerializer.Read(o);
            d.queue = ArrayPlayActionParamSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, Anim.Config.PlayQueuedActionParam d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayBooleanSerializer.Write(o, d.builtin);
            ArrayPlayActionParamSerializer.Write(o, d.queue);
        }
    }
}
