/*
 * Handles a RandomMoveTowardUnitDescriptor: a presence byte, then angel through RangeSerializer,
 * layer, probability, time through RandomSingleSerializer, and useLuaImpl. The two nested
 * serializers write inline records of their own, so the fixed-size fields sit between them. Read
 * and Write must list the five fields in the same sequence.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class RandomMoveTowardUnitDescriptorSerializer : IConfigSerializer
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
            Write(writer, (Metadata.RandomMoveTowardUnitDescriptor)o);
        }

        public static Metadata.RandomMoveTowardUnitDescriptor Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Each field is filled in stream order, starting with the nested angel range.
            Metadata.RandomMoveTowardUnitDescriptor d = new Metadata.RandomMoveTowardUnitDescriptor();
            // RangeSerializer reads its whole record before layer, so layer starts right after
            // those bytes.
            d.angel = RangeSerializer.Read(o);
            d.layer = o.ReadInt32();
            d.probability = o.ReadSingle();
            d.time = RandomSingleSerializer.Read(o);
            d.useLuaImpl = o.ReadBoolean();
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.RandomMoveTowardUnitDescriptor d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Write order matches Read exactly: angel, layer, probability, time, useLuaImpl.
            RangeSerializer.Write(o, d.angel);
            o.Write(d.layer);
            o.Write(d.probability);
            RandomSingleSerializer.Write(o, d.time);
            o.Write(d.useLuaImpl);
        }
    }
}
