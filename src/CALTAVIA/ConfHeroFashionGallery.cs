    /*
     * Groups hero fashions into a gallery with a localized name and team attribute packs. Through
     * the properties, null arrays read as shared empty arrays.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herofashiongallery")]
        public class ConfHeroFashionGallery
        {
            public int id;
            [Required][Locale] public string name;
            [RefID(dict = typeof(ConfHeroFashion))][Length(2, 3)] public int[] fashion_ids;
            public ConfCommonAttrSetPack[] team_attrs;

            public string Name
            {
                get { return Locale.L(name); }
            }
            public int[] FashionIds
            {
                get { return fashion_ids ?? DummyFashionIds;  }
            }
            public ConfCommonAttrSetPack[] TeamAttrs
            {
                get { return team_attrs ?? DummyTeamAttrs; }
            }
            /// <summary>
            /// Counts through FashionIds, so a missing list counts as 0 instead of throwing.
            /// </summary>
            public int FashionCount { get { return FashionIds.Length; } }

            private static readonly int[] DummyFashionIds = new int[0];
            private static readonly ConfCommonAttrSetPack[] DummyTeamAttrs = new ConfCommonAttrSetPack[0];

            /// <summary>
            /// A placeholder gallery whose null arrays make FashionCount 0 and TeamAttrs empty.
            /// </summary>
            public static readonly ConfHeroFashionGallery Dummy = new ConfHeroFashionGallery
            {
                id = -1,
                name = "<dummy>",
                fashion_ids = null,
                team_attrs = null,
            };
        }
    }
