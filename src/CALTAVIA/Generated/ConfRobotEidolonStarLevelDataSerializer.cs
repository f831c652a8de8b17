/*
 * Converts a ConfRobotEidolonStarLevelData, a pair of 32-bit ints named level and star_level, to
 * and from binary after a presence flag.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotEidolonStarLevelDataSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotEidolonStarLevelData)o);
        }

        public static ConfRobotEidolonStarLevelData Read(System.IO.BinaryReader o)
        {
            // A present record is 9 bytes (1 flag byte plus two 4-byte ints), and a null record is
            // a single zero byte. Swapping the order of level and star_level here without doing
            // the same in Write would silently exchange the two values.
            if (!o.ReadBoolean()) return null;
            ConfRobotEidolonStarLevelData FACTORY = new ConfRobotEidolonStarLevelData();
            FACTORY.level = o.ReadInt32();
            FACTORY.star_level = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotEidolonStarLevelData d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.level);
            o.Write(d.star_level);
        }
    }
}
