/*
 * Converts a ConfRobotTowerGrowUpData, a pair of 32-bit ints named level and min_fight_power, to
 * and from binary after a presence flag.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotTowerGrowUpDataSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotTowerGrowUpData)o);
        }

        public static ConfRobotTowerGrowUpData Read(System.IO.BinaryReader o)
        {
            // A present record is 9 bytes: 1 flag byte, 4 for level and 4 for min_fight_power. A
            // null record is the single byte 0, and reading it consumes nothing more.
            if (!o.ReadBoolean()) return null;
            ConfRobotTowerGrowUpData FACTORY = new ConfRobotTowerGrowUpData();
            FACTORY.level = o.ReadInt32();
            FACTORY.min_fight_power = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotTowerGrowUpData d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.level);
            o.Write(d.min_fight_power);
        }
    }
}
