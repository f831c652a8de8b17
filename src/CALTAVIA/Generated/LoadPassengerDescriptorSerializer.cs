/*
 * Converts a nullable LoadPassengerDescriptor to and from a binary stream. It writes a presence
 * flag, then the fields layer, load, passengerCanMove, types and useLuaImpl, in that fixed order.
 * Read assigns them in the same order, so adding or reordering a field needs the same edit in both
 * methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class LoadPassengerDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Metadata.LoadPassengerDescriptor)o); }
        public static Metadata.LoadPassengerDescriptor Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            // The object is created only after a true flag, and each field below is then filled in
            // from the stream.
            Metadata.LoadPassengerDescriptor v = new Metadata.LoadPassengerDescriptor();


            v.layer = o.ReadInt32();

            v.load = o.ReadBoolean();

            v.passengerCanMove = o.ReadBoolean();

            // The types list carries its own presence flag and count through
            // ListUnitTypeSerializer, so a null list survives a round trip as null.
            v.types = ListUnitTypeSerializer.Read(o);

            v.useLuaImpl = o.ReadBoolean();



            return v;
        }

        public static void Write(BinaryWriter o, Metadata.LoadPassengerDescriptor d)
        {
            o.Write(d != null);

            if (d == null) return;

            // The order of these writes defines the byte layout that Read above depends on.
            o.Write(d.layer);

            o.Write(d.load);

            o.Write(d.passengerCanMove);

            ListUnitTypeSerializer.Write(o, d.types);

            o.Write(d.useLuaImpl);
        }
    }
}
