/*
 * Serializes a robot weight entry as a presence flag and five 32-bit integers: id, fight power
 * max, fight power min, robot weight and role weight. Read consumes 21 bytes for a present record
 * in the same order Write emits, and the interface members forward to them with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentRobotWeightSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentRobotWeight)o); }

        public static ConfTournamentRobotWeight Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentRobotWeight)null;
            else
            {
                var d = new ConfTournamentRobotWeight();
                d.id = o.ReadInt32();
                // All five values are the same width, so a reordering in only Read or only Write
                // would go undetected and scramble the fields.
                d.robot_fightpower_max = o.ReadInt32();
                d.robot_fightpower_min = o.ReadInt32();
                d.robot_weight = o.ReadInt32();
                d.role_weight = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentRobotWeight d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.id);
            o.Write(d.robot_fightpower_max);
            o.Write(d.robot_fightpower_min);
            o.Write(d.robot_weight);
            o.Write(d.role_weight);
        }
    }
}
