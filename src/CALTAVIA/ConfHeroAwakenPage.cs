    /*
     * Lists, for one awaken page, the IDs of the areas it holds in the area table.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroAwakenPage")]
        public class ConfHeroAwakenPage
        {
            [ID]
            public int id;
            [RefID(dict = typeof(ConfHeroAwakenArea))]
            public int[] areaIDs;
        }
    }
