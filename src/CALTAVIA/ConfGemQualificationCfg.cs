/*
 * Gem settings keyed by qualification: whether exchange is allowed, an optional exchange cost, and
 * a float compose critical rate.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("gemqualificationcfg")]
    public class ConfGemQualificationCfg
    {
        [ID]
        public int qualification;
        public bool exchange_able;
        public float compose_critical_rate;
        [Optional]
        public ConfCost exchange_cost;
    }
}
