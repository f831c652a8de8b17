    /*
     * Holds the cost charged for a fashion reborn, a single ConfCost.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herofashionconst")]
        public class ConfHeroFashionConst
        {
            public ConfCost reborn_cost;
        }
    }
