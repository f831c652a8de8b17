/*
 * Weighted opponent lookup in two levels. A rank distribution row maps a rank_difference to
 * weighted ZoneDistribution ids, and each of those ids has a RefID naming
 * ConfTopTournamentOpponentZoneDistribution. Those rows hold ZoneWeight entries that weight
 * ConfTopTournamentZone ids. All four classes are plain data, and the weights are raw integers
 * with no totals or normalization here.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("toptournamentopponentrankdistribution")]
    public class ConfTopTournamentOpponentRankDistribution
    {
        public int rank_difference;
        public ZoneDistribution[] zone_distributions;
    }
    [Serializable, System.Xml.Serialization.XmlType("zonedistribution")]
    public class ZoneDistribution
    {
        [RefID(dict = typeof(ConfTopTournamentOpponentZoneDistribution))]
        public int id;
        public int weight;
    }

    [Serializable, System.Xml.Serialization.XmlType("toptournamentopponentzonedistribution")]
    public class ConfTopTournamentOpponentZoneDistribution
    {
        [ID]
        public int id;
        public ZoneWeight[] zone_weights;
    }
    [Serializable, System.Xml.Serialization.XmlType("zoneweight")]
    public class ZoneWeight
    {
        [RefID(dict = typeof(ConfTopTournamentZone))]
        public int zone_id;
        public int weight;
    }
}
