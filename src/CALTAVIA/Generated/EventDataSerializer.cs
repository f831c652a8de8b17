/*
 * Serializes event data as a presence flag, then its event source through ObjectDataSerializer and
 * its expected event types through the array serializer, in that order.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class EventDataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return EventDataSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            EventDataSerializer.Write(writer, (Metadata.EventData)o);
        }
        public static Metadata.EventData Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.EventData m = new Metadata.EventData();
            // The source must be read fully before the types array begins, because the stream has
            // no separator between the two nested encodings.
            m.eventSource = ObjectDataSerializer.Read(o);
            m.eventTypes = ArrayExpectEventTypeSerializer.Read(o);
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.EventData d)
        {
            // Null writes only the false flag and skips both nested serializers.
            o.Write(d != null);
            if (d == null) return;
            ObjectDataSerializer.Write(o, d.eventSource);
            ArrayExpectEventTypeSerializer.Write(o, d.eventTypes);
        }
    }
}
