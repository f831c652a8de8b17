/*
 * Converts a ConfRobotGenderFeature to and from binary: a presence flag, then faceId,
 * hair_color_id and hair_id as 32-bit ints, then robot_name through StringSerializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotGenderFeatureSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotGenderFeature)o);
        }

        public static ConfRobotGenderFeature Read(System.IO.BinaryReader o)
        {
            // The three ints take a fixed 12 bytes after the 1-byte flag, so robot_name starts 13
            // bytes into a present record; its own length depends on StringSerializer.
            if (!o.ReadBoolean()) return null;
            ConfRobotGenderFeature FACTORY = new ConfRobotGenderFeature();
            FACTORY.faceId = o.ReadInt32();
            FACTORY.hair_color_id = o.ReadInt32();
            FACTORY.hair_id = o.ReadInt32();
            FACTORY.robot_name = StringSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotGenderFeature d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.faceId);
            o.Write(d.hair_color_id);
            o.Write(d.hair_id);
            StringSerializer.Write(o, d.robot_name);
        }
    }
}
