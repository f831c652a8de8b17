/*
 * Serializes an opponent zone distribution as a presence flag, a 32-bit id and an array of zone
 * weights whose encoding belongs to ArrayZoneWeightSerializer. Read and Write share that order,
 * and the interface members only forward to them with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopTournamentOpponentZoneDistributionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTopTournamentOpponentZoneDistribution)o); }

        public static ConfTopTournamentOpponentZoneDistribution Read(BinaryReader o)
        {
            // A false flag yields null and consumes no id or array bytes.
            if(!o.ReadBoolean())
                return (ConfTopTournamentOpponentZoneDistribution)null;
            else
            {
                var d = new ConfTopTournamentOpponentZoneDistribution();
                d.id = o.ReadInt32();
                d.zone_weights = ArrayZoneWeightSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTopTournamentOpponentZoneDistribution d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.id);
            ArrayZoneWeightSerializer.Write(o, d.zone_weights);
        }
    }
}
