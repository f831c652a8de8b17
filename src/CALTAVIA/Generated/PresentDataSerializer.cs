/*
 * Writes and reads a PresentData as a presence byte and six fields, in this order: AssetsBundle,
 * Level, More, Name, OffsetScale, PhysicsRadius. The More field nests an AdvancePresentData record
 * through its own serializer, so its bytes sit inline between Level and Name.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class PresentDataSerializer : IConfigSerializer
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
            Write(writer, (Metadata.PresentData)o);
        }

        public static Metadata.PresentData Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Each field is filled in the same order Write emits it. There are no field names in
            // the stream, so order is the only key.
            Metadata.PresentData d = new Metadata.PresentData();
            d.AssetsBundle = StringSerializer.Read(o);
            d.Level = o.ReadInt32();
            // Delegates to the nested serializer, which reads its whole sub-record before Name is
            // read.
            d.More = AdvancePresentDataSerializer.Read(o);
            d.Name = StringSerializer.Read(o);
            d.OffsetScale = FFVector3Serializer.Read(o);
            // Read as a four-byte float, matching Write's float overload.
            d.PhysicsRadius = o.ReadSingle();
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.PresentData d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Same order as Read. Inserting a field anywhere but the matching spot in both methods
            // would shift every field after it.
            StringSerializer.Write(o, d.AssetsBundle);
            o.Write(d.Level);
            AdvancePresentDataSerializer.Write(o, d.More);
            StringSerializer.Write(o, d.Name);
            FFVector3Serializer.Write(o, d.OffsetScale);
            o.Write(d.PhysicsRadius);
        }
    }
}
