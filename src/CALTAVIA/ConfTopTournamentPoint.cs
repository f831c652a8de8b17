/*
 * Serialized row giving win and lose points for a min_rank value.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("toptournamentpoint")]
    public class ConfTopTournamentPoint
    {
        public int min_rank;
        public int win_point;
        public int lose_point;
    }
}
