/*
 * Converts a ConfRobotFeature to and from binary: a presence flag, the female
 * ConfRobotGenderFeature, the int id, then the male ConfRobotGenderFeature, with both gender
 * records handled by ConfRobotGenderFeatureSerializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotFeatureSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotFeature)o);
        }

        public static ConfRobotFeature Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRobotFeature FACTORY = new ConfRobotFeature();
            // Each gender record carries its own presence flag, so female or male can be null
            // while the feature itself exists. The id sits between them and is read only after the
            // whole female record.
            FACTORY.female = ConfRobotGenderFeatureSerializer.Read(o);
            FACTORY.id = o.ReadInt32();
            FACTORY.male = ConfRobotGenderFeatureSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotFeature d)
        {
            o.Write(d != null);
            if (d == null) return;
            ConfRobotGenderFeatureSerializer.Write(o, d.female);
            o.Write(d.id);
            ConfRobotGenderFeatureSerializer.Write(o, d.male);
        }
    }
}
