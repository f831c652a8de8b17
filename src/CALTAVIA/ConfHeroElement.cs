    /*
     * Describes one hero element: a localized name, an optional description, its icon and four
     * feature-type icon paths. ConfHeroConst.GetHeroFeatureTypeIcon uses these paths ahead of its
     * own whenever they are non-empty.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroelement")]
        public class ConfHeroElement
        {
            [ID] public int id;
            [Locale] public string name;
            [Locale][Optional] public string desc;

            [Sprite]
            public string icon_path;

            [Sprite]
            public string icon_path_type_feature_dps;
            [Sprite]
            public string icon_path_type_feature_tank;
            [Sprite]
            public string icon_path_type_feature_heals;
            [Sprite]
            public string icon_path_type_feature_magic;
        }
    }
