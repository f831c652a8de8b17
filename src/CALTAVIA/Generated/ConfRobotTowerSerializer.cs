/*
 * Converts a ConfRobotTower to and from a fixed-size binary record: a presence flag, then id,
 * max_difficultyRange, min_difficultyRange and robotId as 32-bit ints.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotTowerSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotTower)o);
        }

        public static ConfRobotTower Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRobotTower FACTORY = new ConfRobotTower();
            FACTORY.id = o.ReadInt32();
            // The max bound is stored before the min bound. Nothing here compares the two, so the
            // values round-trip exactly as given. A present record is 17 bytes (1 flag byte plus 4
            // ints).
            FACTORY.max_difficultyRange = o.ReadInt32();
            FACTORY.min_difficultyRange = o.ReadInt32();
            FACTORY.robotId = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotTower d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.max_difficultyRange);
            o.Write(d.min_difficultyRange);
            o.Write(d.robotId);
        }
    }
}
