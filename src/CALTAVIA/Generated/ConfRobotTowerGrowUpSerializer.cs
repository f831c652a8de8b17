/*
 * Converts a ConfRobotTowerGrowUp to and from binary: a presence flag, then the
 * fight_power_grow_up_data list through ListConfRobotTowerGrowUpDataSerializer, then the int id.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotTowerGrowUpSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotTowerGrowUp)o);
        }

        public static ConfRobotTowerGrowUp Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRobotTowerGrowUp FACTORY = new ConfRobotTowerGrowUp();
            // The id comes after the variable-length list, so it can only be located by reading
            // the whole list first. Moving id before the list in Write without doing the same here
            // would misread both values.
            FACTORY.fight_power_grow_up_data = ListConfRobotTowerGrowUpDataSerializer.Read(o);
            FACTORY.id = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotTowerGrowUp d)
        {
            o.Write(d != null);
            if (d == null) return;
            ListConfRobotTowerGrowUpDataSerializer.Write(o, d.fight_power_grow_up_data);
            o.Write(d.id);
        }
    }
}
