/*
 * Maps a treasure refine level, which is the row key, to a list of rebirth costs.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnacetreasurereborncost")]
    public class ConfFurnaceTreasureRebornCost
    {
        [ID]
        public int refine_level;

        public ConfCost[] costs;
    }
}
