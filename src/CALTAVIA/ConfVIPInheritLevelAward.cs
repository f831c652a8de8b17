/*
 * Award row with a localized description, a historical VIP experience amount, a role level and
 * bonuses.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("vipinheritlevelaward")]
    public class ConfVIPInheritLevelAward
    {
        [ID]
        public int id;

        [LocaleAttribute]
        public string desc;

        public int history_vip_exp;

        public int role_level;

        public ConfBonus[] bonuses;
    }
}
