/*
 * Encodes a PostStageAudioEventDescriptor as a presence byte and five fields in a fixed order:
 * audioEvent, layer, param1, param2 and useLuaImpl. Read consumes the fields in the same order
 * Write emits them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class PostStageAudioEventDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.PostStageAudioEventDescriptor)o);
        }

        public static Metadata.PostStageAudioEventDescriptor Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            Metadata.PostStageAudioEventDescriptor d = new Metadata.PostStageAudioEventDescriptor();
            // The enum is stored as its int32 value. The cast accepts any int32 read from the
            // stream, so the value is kept as is, whether or not StageAudioEvent has a member with
            // that number.
            d.audioEvent = (Metadata.StageAudioEvent)o.ReadInt32();
            d.layer = o.ReadInt32();
            // Both string parameters go through StringSerializer, so their encoding and null
            // handling are whatever that serializer defines.
            d.param1 = StringSerializer.Read(o);
            d.param2 = StringSerializer.Read(o);
            // The trailing flag is one byte, and it must be the last field read to match Write.
            d.useLuaImpl = o.ReadBoolean();
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.PostStageAudioEventDescriptor d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Writes the enum as a four-byte int32 so that Read's ReadInt32 and cast round-trip
            // it.
            o.Write((int)d.audioEvent);
            o.Write(d.layer);
            StringSerializer.Write(o, d.param1);
            StringSerializer.Write(o, d.param2);
            o.Write(d.useLuaImpl);
        }
    }
}
