    /*
     * Has the same fields as the single call-up row but is read under the herocallupten XML type:
     * grade, hero, four weight settings and callup_convert bonuses.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herocallupten")]
        public class ConfHeroCallUpTen
        {
            [ID]
            public int id;
            public int grade_id;
            public int hero_id;
            public int first_weight;
            public int normal_weight;
            public int add_weight;
            public int weight_limit;
            public ConfBonus[] callup_convert;
        }
    }
