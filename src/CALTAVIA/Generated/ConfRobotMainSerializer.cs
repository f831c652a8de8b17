/*
 * Converts a ConfRobotMain to and from a fixed-size binary record: a presence flag, then six
 * 32-bit ints in the order base_level, feature_id, grow_up_param, grow_up_type, id, troop_id.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotMainSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotMain)o);
        }

        public static ConfRobotMain Read(System.IO.BinaryReader o)
        {
            // A present record is 25 bytes (1 flag byte plus 6 × 4); a null record is just a zero
            // flag byte.
            if (!o.ReadBoolean()) return null;
            ConfRobotMain FACTORY = new ConfRobotMain();
            FACTORY.base_level = o.ReadInt32();
            FACTORY.feature_id = o.ReadInt32();
            FACTORY.grow_up_param = o.ReadInt32();
            // grow_up_type is stored as its ERobotGrowUpType underlying int and cast back here, so
            // both sides depend on the enum's numbering.
            FACTORY.grow_up_type = (ERobotGrowUpType)o.ReadInt32();
            FACTORY.id = o.ReadInt32();
            FACTORY.troop_id = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotMain d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.base_level);
            o.Write(d.feature_id);
            o.Write(d.grow_up_param);
            o.Write((int)d.grow_up_type);
            o.Write(d.id);
            o.Write(d.troop_id);
        }
    }
}
