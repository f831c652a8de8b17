    /*
     * One single call-up row that pairs a grade and a hero with four weight settings (first,
     * normal, add and limit) and the bonuses listed under callup_convert.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herocallupsingle")]
        public class ConfHeroCallUpSingle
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
