/*
 * Award row, keyed by id, that gives bonuses for a historical VIP experience amount.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("vipinheritdirectlyaward")]
    public class ConfVIPInheritDirectlyAward
    {
        [ID]
        public int id;

        public int history_vip_exp;

        public ConfBonus[] bonuses;
    }
}
