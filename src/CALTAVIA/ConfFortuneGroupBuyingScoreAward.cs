/*
 * Config row pairing a group-buying score with a list of award bonuses.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("fortunegroupbuyingscoreAward")]
    public class ConfFortuneGroupBuyingScoreAward : ConfActivityDetails
    {
        public int score;
        public ConfBonus[] awards;
    }
}
