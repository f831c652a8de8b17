/*
 * Serializes a tournament ranking award as a presence flag, a 32-bit min_rank and a bonus array.
 * Read and Write mirror each other and back the IConfigSerializer members; LuaWrite uses the same
 * order but writes the array through ArrayConfBonusSerializer.LuaWrite, and this class has no
 * reader for that output.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentRankingAwardSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTournamentRankingAward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.min_rank);
            ArrayConfBonusSerializer.LuaWrite(o, d.rewards);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// A null argument casts to null and produces a single false flag; an object of another
        /// type makes the cast throw.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentRankingAward)o); }

        public static ConfTournamentRankingAward Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentRankingAward)null;
            else
            {
                var d = new ConfTournamentRankingAward();
                d.min_rank = o.ReadInt32();
                d.rewards = ArrayConfBonusSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentRankingAward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.min_rank);
            ArrayConfBonusSerializer.Write(o, d.rewards);
        }
    }
}
