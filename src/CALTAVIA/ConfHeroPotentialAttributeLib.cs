/*
 * Describes one weighted hero-potential attribute entry, grouped under bag_id. It carries quality,
 * a Locale name, an icon path, the required attribute packs, an optional ConfHero reference whose
 * ignoreIds list holds -1, and optional special time and interval weights.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("heropotentialattributelib")]
    public class ConfHeroPotentialAttributeLib
    {
        [ID]
        public int id;
        public int bag_id;
        public int weight;
        public int quality;
        [Locale]
        public string name;
        [Sprite(ignorEmpty = false)]
        public string icon_path;
        [Required]
        public ConfHeroPotentialAttributePack[] attr_packs;
        [Optional]
        [RefID(dict = typeof(ConfHero), ignoreIds = new object[]{-1})]
        public int specific_hero_id;
        [Optional] public SpecialWeight[] special_times;
        [Optional] public SpecialWeight[] special_intervals;
    }
}
