    /*
     * Wraps a list of weight-control rows. ConfHeroLottery holds these in its optional fractions
     * field.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("lottery_fraction")]
        public class LotteryFaction
        {
            public LotteryWeightControl[] weightControls;
        }
    }
