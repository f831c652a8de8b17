/*
 * Serializes a tournament robot entry as a presence flag, a 32-bit rank and an integer array of
 * robot ids handled by ArrayInt32Serializer. Read and Write keep that order, and the interface
 * members forward to them with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentRobotSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentRobot)o); }

        public static ConfTournamentRobot Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentRobot)null;
            else
            {
                var d = new ConfTournamentRobot();
                d.rank = o.ReadInt32();
                d.robotIds = ArrayInt32Serializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentRobot d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.rank);
            ArrayInt32Serializer.Write(o, d.robotIds);
        }
    }
}
