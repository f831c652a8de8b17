/*
 * Reads and writes an opponent rank distribution as a presence flag, a 32-bit rank difference and
 * then an array of zone distributions encoded by ArrayZoneDistributionSerializer. Read consumes
 * these in the same order Write emits them, and this class has no LuaWrite.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopTournamentOpponentRankDistributionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Casting null gives null, so Write emits a single false flag; an object of another type
        /// makes the cast throw.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTopTournamentOpponentRankDistribution)o); }

        public static ConfTopTournamentOpponentRankDistribution Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTopTournamentOpponentRankDistribution)null;
            else
            {
                var d = new ConfTopTournamentOpponentRankDistribution();
                d.rank_difference = o.ReadInt32();
                d.zone_distributions = ArrayZoneDistributionSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTopTournamentOpponentRankDistribution d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.rank_difference);
            ArrayZoneDistributionSerializer.Write(o, d.zone_distributions);
        }
    }
}
