/*
 * Serializes an area ranking award as a presence flag, a 32-bit open area day and then an array of
 * ranking awards whose layout belongs to ArrayConfTournamentRankingAwardSerializer. Read and Write
 * keep that order, and the interface members forward to them with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentAreaRankingAwardSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentAreaRankingAward)o); }

        public static ConfTournamentAreaRankingAward Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentAreaRankingAward)null;
            else
            {
                var d = new ConfTournamentAreaRankingAward();
                // The day is read before the array because Write emits it first; reversing either
                // side alone would read array bytes as the day.
                d.open_area_day = o.ReadInt32();
                d.rankingrewards = ArrayConfTournamentRankingAwardSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentAreaRankingAward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.open_area_day);
            ArrayConfTournamentRankingAwardSerializer.Write(o, d.rankingrewards);
        }
    }
}
