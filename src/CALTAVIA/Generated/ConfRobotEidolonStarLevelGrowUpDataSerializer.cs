/*
 * Converts a ConfRobotEidolonStarLevelGrowUpData to and from binary: a presence flag followed by
 * its dataArray, whose elements are handled by ArrayConfRobotEidolonStarLevelDataSerializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotEidolonStarLevelGrowUpDataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRobotEidolonStarLevelGrowUpData)o);
        }

        public static ConfRobotEidolonStarLevelGrowUpData Read(System.IO.BinaryReader o)
        {
            // When the flag is true the record has no fixed size, because its length depends on
            // how many bytes the array serializer consumes; a false flag returns null after
            // reading one byte.
            if (!o.ReadBoolean()) return null;
            ConfRobotEidolonStarLevelGrowUpData FACTORY = new ConfRobotEidolonStarLevelGrowUpData();
            FACTORY.dataArray = ArrayConfRobotEidolonStarLevelDataSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotEidolonStarLevelGrowUpData d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfRobotEidolonStarLevelDataSerializer.Write(o, d.dataArray);
        }
    }
}
