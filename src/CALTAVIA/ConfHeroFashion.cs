    /*
     * Describes one hero fashion: the hero it belongs to, its base attributes, the strengthen
     * levels it can reach and its display data. The array accessors swap null fields for shared
     * empty arrays. The static Dummy instance stands in wherever no record exists.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herofashion")]
        public class ConfHeroFashion
        {
            public int id;
            [RefID(dict = typeof(ConfHero))] public int hero_id;
            public ConfCommonAttrSetPack[] base_attrs;
            [RefID(dict = typeof(ConfHeroFashionStrengthen))] public int[] strengthen_ids;
            [Sprite] public string portrait_path;
            public int animation_id;

            [RangeAttribute(1, 7)]
            public int name_quality = 1;

            public string frame_sprite = "FFFFFF";

            public ConfBonus[] rebate_when_overlap;

            /// <summary>
            /// Level is 1-based, so level 1 reads strengthen_ids[0]. A level outside 1..Length, or
            /// an ID that Config.Get cannot resolve, returns ConfHeroFashionStrengthen.Dummy, so
            /// callers never receive null.
            /// </summary>
            public ConfHeroFashionStrengthen GetConfStrengthen(int level)
            {
                int[] arr = StrengthenIds;
                int index = level - 1; //as Index
                if (index < 0 || index >= arr.Length)
                {
                    return ConfHeroFashionStrengthen.Dummy;
                }

                int id = arr[index];
                ConfHeroFashionStrengthen conf = Config.Get<ConfHeroFashionStrengthen>(id);
                return conf ?? ConfHeroFashionStrengthen.Dummy;
            }

            public ConfHero Hero
            {
                get { return Config.Get<ConfHero>(hero_id); }
            }
            public string Name
            {
                // Reads Hero once into a local so Config.Get runs only once. A hero that cannot be
                // resolved yields an empty name.
                get { ConfHero hero = Hero; return hero != null ? hero.Name : string.Empty; }
            }
            public ConfCommonAttrSetPack[] BaseAttrs
            {
                get { return base_attrs ?? DummyBaseAttrs; }
            }
            public int[] StrengthenIds
            {
                get { return strengthen_ids ?? DummyStrengthenIds; }
            }
            public string PortraitPath
            {
                get { return portrait_path; }
            }
            public int NameQuality
            {
                get { return name_quality; }
            }

            private static readonly ConfCommonAttrSetPack[] DummyBaseAttrs = new ConfCommonAttrSetPack[0];
            private static readonly int[] DummyStrengthenIds = new int[0];

            /// <summary>
            /// Its arrays are null, so BaseAttrs and StrengthenIds read as the empty dummies and
            /// GetConfStrengthen on it always returns the strengthen Dummy.
            /// </summary>
            public static readonly ConfHeroFashion Dummy = new ConfHeroFashion
            {
                id = -1,
                hero_id = -1,
                base_attrs = null,
                strengthen_ids = null,
                portrait_path = string.Empty,
            };
        }
    }
