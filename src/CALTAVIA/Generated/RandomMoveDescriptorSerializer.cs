/*
 * Encodes a RandomMoveDescriptor as a presence byte, a layer int32, a time value through
 * RandomSingleSerializer, and a trailing useLuaImpl byte. Read and Write follow this same order,
 * and the nested time serializer decides how many bytes it takes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class RandomMoveDescriptorSerializer : IConfigSerializer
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
            Write(writer, (Metadata.RandomMoveDescriptor)o);
        }

        public static Metadata.RandomMoveDescriptor Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Only built when the presence flag is true; a false flag returns null with nothing
            // more read.
            Metadata.RandomMoveDescriptor d = new Metadata.RandomMoveDescriptor();
            d.layer = o.ReadInt32();
            // The nested serializer must consume exactly what its Write produced, or useLuaImpl
            // would be read from the wrong byte.
            d.time = RandomSingleSerializer.Read(o);
            d.useLuaImpl = o.ReadBoolean();
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.RandomMoveDescriptor d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Same field order as Read: layer, time, useLuaImpl.
            o.Write(d.layer);
            RandomSingleSerializer.Write(o, d.time);
            o.Write(d.useLuaImpl);
        }
    }
}
