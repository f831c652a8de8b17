/*
 * Serializes a spawn point as a presence flag and two vectors, orientation first and position
 * second. Both vectors use the same encoding, so swapping their order in only one of Read or Write
 * would silently exchange them rather than fail.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class PlayerBirthPointMetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Metadata.PlayerBirthPointMetadata)o); }
        public static Metadata.PlayerBirthPointMetadata Read(BinaryReader o)
        {
            // Returns null without reading further when the flag is false.
            if (!o.ReadBoolean()) return null;
            Metadata.PlayerBirthPointMetadata d = new Metadata.PlayerBirthPointMetadata();
            d.orientation = FFVector3Serializer.Read(o);
            d.position = FFVector3Serializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, Metadata.PlayerBirthPointMetadata d)
        {
            o.Write(d != null);
            if (d == null) return;
            FFVector3Serializer.Write(o, d.orientation);
            FFVector3Serializer.Write(o, d.position);
        }
    }
}
