/*
 * One weighted row linking item_id to bag_id, keyed by id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("heropotentiallotteryprobability")]
    public class ConfHeroPotentialLotteryProbability
    {
        [ID]
        public int id;
        public int item_id;
        public int bag_id;
        public int weight;
    }
}
