    /*
     * Lists the shift costs for one grade by quality. Each nested entry holds separate cost lists
     * for upper, lower and equal shifts.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroshift")]
        public class ConfHeroShift
        {
            [Serializable]
            [XmlTypeAttribute("heroshiftcost")]
            public class ConfHeroShiftCost
            {
                public int quality;
                public ConfCost[] upper_shift;
                public ConfCost[] lower_shift;
                public ConfCost[] equal_shift;
            }

            [ID] public int grade;
            public ConfHeroShiftCost[] hero_shift_costs;
        }
    }
