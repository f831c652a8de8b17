/*
 * Maps a hero grade, which is the row key, to a list of rebirth costs.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnaceheroreborncost")]
    public class ConfFurnaceHeroRebornCost
    {
        [ID]
        public int hero_grade;

        public ConfCost[] costs;
    }
}
