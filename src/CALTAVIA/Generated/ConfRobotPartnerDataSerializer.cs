/*
 * Converts a ConfRobotPartnerData to and from binary: a presence flag, then fightIndex and heroId
 * as 32-bit ints, then heroPassiveSkills through ListInt32Serializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotPartnerDataSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotPartnerData)o);
        }

        public static ConfRobotPartnerData Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRobotPartnerData FACTORY = new ConfRobotPartnerData();
            FACTORY.fightIndex = o.ReadInt32();
            FACTORY.heroId = o.ReadInt32();
            // The collection serializer used here must match the field's collection type, and Read
            // and Write must use the same one or the stream will no longer line up.
            FACTORY.heroPassiveSkills = ListInt32Serializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotPartnerData d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.fightIndex);
            o.Write(d.heroId);
            ListInt32Serializer.Write(o, d.heroPassiveSkills);
        }
    }
}
