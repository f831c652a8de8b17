/*
 * Serializes a tournament score entry as a presence flag followed by four 32-bit integers, k, l,
 * ra_max and ra_min, in the same order for Read and Write. A present record takes 17 bytes on
 * Read, and the interface members forward to the static methods with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentScoreSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentScore)o); }

        public static ConfTournamentScore Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentScore)null;
            else
            {
                var d = new ConfTournamentScore();
                d.k = o.ReadInt32();
                d.l = o.ReadInt32();
                d.ra_max = o.ReadInt32();
                d.ra_min = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentScore d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.k);
            o.Write(d.l);
            o.Write(d.ra_max);
            o.Write(d.ra_min);
        }
    }
}
