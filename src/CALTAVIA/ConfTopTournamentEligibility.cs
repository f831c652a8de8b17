/*
 * Serialized top tournament eligibility sizes: a maximum server count, an eligible number and a
 * zone size.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("toptournamenteligibility")]
    public class ConfTopTournamentEligibility
    {
        public int max_servers_count;
        public int number_of_eligible;
        public int zone_size;
    }
}
