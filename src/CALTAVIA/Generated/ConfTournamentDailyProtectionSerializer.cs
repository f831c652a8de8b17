/*
 * Serializes a daily protection entry as a presence flag, a 32-bit id and two four-byte floats for
 * the robot fight power ratios, max before min. Read and Write share that order and the interface
 * members forward to them with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentDailyProtectionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentDailyProtection)o); }

        public static ConfTournamentDailyProtection Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentDailyProtection)null;
            else
            {
                var d = new ConfTournamentDailyProtection();
                d.id = o.ReadInt32();
                // Max is read before min to match Write; since both are floats of equal width, a
                // swap on one side would exchange the ratios without any read failure.
                d.robot_fightpower_max_ratio = o.ReadSingle();
                d.robot_fightpower_min_ratio = o.ReadSingle();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentDailyProtection d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.id);
            o.Write(d.robot_fightpower_max_ratio);
            o.Write(d.robot_fightpower_min_ratio);
        }
    }
}
