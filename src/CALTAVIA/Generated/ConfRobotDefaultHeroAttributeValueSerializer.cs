/*
 * Converts a ConfRobotDefaultHeroAttributeValue, which holds only the attris array, to and from
 * binary by writing a presence flag and then handing the array to ArrayConfAttributeSerializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotDefaultHeroAttributeValueSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotDefaultHeroAttributeValue)o);
        }

        public static ConfRobotDefaultHeroAttributeValue Read(System.IO.BinaryReader o)
        {
            // This flag only records whether the record itself exists; whatever the array
            // serializer writes for attris follows after it.
            if (!o.ReadBoolean()) return null;
            ConfRobotDefaultHeroAttributeValue FACTORY = new ConfRobotDefaultHeroAttributeValue();
            FACTORY.attris = ArrayConfAttributeSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotDefaultHeroAttributeValue d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfAttributeSerializer.Write(o, d.attris);
        }
    }
}
