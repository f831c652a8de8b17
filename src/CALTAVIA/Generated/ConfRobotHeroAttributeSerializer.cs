/*
 * Converts a ConfRobotHeroAttribute to and from binary: a presence flag, then id as a 32-bit int,
 * then the level_attrs array through ArrayConfDataRobotHeroAttOfLevelSerializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotHeroAttributeSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotHeroAttribute)o);
        }

        public static ConfRobotHeroAttribute Read(System.IO.BinaryReader o)
        {
            // The id is read before the variable-length level_attrs array, so it sits at a fixed
            // offset 1 byte into a present record. Anything placed after level_attrs can only be
            // reached by reading that array in full.
            if (!o.ReadBoolean()) return null;
            ConfRobotHeroAttribute FACTORY = new ConfRobotHeroAttribute();
            FACTORY.id = o.ReadInt32();
            FACTORY.level_attrs = ArrayConfDataRobotHeroAttOfLevelSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotHeroAttribute d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            ArrayConfDataRobotHeroAttOfLevelSerializer.Write(o, d.level_attrs);
        }
    }
}
