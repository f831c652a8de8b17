/*
 * Converts a ConfRobotSkillLevel to and from binary: a presence flag, then captain_grade, the
 * captain_prestige_level int array, grade, minHeroLevel, the skillLevels int array and star, with
 * both arrays handled by ArrayInt32Serializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotSkillLevelSerializer : IConfigSerializer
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
            Write(writer, (ConfRobotSkillLevel)o);
        }

        public static ConfRobotSkillLevel Read(System.IO.BinaryReader o)
        {
            // Because two variable-length arrays are interleaved with plain ints, only
            // captain_grade has a fixed offset. Every later field depends on the lengths the array
            // serializer reads, so the order here and in Write must stay identical.
            if (!o.ReadBoolean()) return null;
            ConfRobotSkillLevel FACTORY = new ConfRobotSkillLevel();
            FACTORY.captain_grade = o.ReadInt32();
            FACTORY.captain_prestige_level = ArrayInt32Serializer.Read(o);
            FACTORY.grade = o.ReadInt32();
            FACTORY.minHeroLevel = o.ReadInt32();
            FACTORY.skillLevels = ArrayInt32Serializer.Read(o);
            FACTORY.star = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotSkillLevel d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.captain_grade);
            ArrayInt32Serializer.Write(o, d.captain_prestige_level);
            o.Write(d.grade);
            o.Write(d.minHeroLevel);
            ArrayInt32Serializer.Write(o, d.skillLevels);
            o.Write(d.star);
        }
    }
}
