/*
 * Round-trips an area-based spawn record through a binary stream as a presence flag, an area id, a
 * float radius, two vectors written by the vector serializer, and a float weight. Read and Write
 * list the fields in the same order because the stream carries no field names or lengths.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class PlayerBirthAreaMetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Metadata.PlayerBirthAreaMetadata)o); }
        public static Metadata.PlayerBirthAreaMetadata Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.PlayerBirthAreaMetadata d = new Metadata.PlayerBirthAreaMetadata();
            d.areaId = o.ReadInt32();
            // Each ReadSingle takes four bytes; reordering any field here without the same change
            // in Write would shift every later field onto the wrong bytes.
            d.blockRadiu = o.ReadSingle();
            d.orientation1 = FFVector3Serializer.Read(o);
            d.orientation2 = FFVector3Serializer.Read(o);
            d.weight = o.ReadSingle();
            return d;
        }
        public static void Write(BinaryWriter o, Metadata.PlayerBirthAreaMetadata d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.areaId);
            o.Write(d.blockRadiu);
            FFVector3Serializer.Write(o, d.orientation1);
            FFVector3Serializer.Write(o, d.orientation2);
            o.Write(d.weight);
        }
    }
}
