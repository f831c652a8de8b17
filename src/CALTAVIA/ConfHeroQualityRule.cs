    /*
     * Maps one quality value to an integer array, req_exps.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroqualityrule")]
        public class ConfHeroQualityRule
        {
            public int quality;

            public int[] req_exps;
        }
    }
