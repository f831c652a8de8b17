/*
 * Maps a gem quality, which is the row key, to a single rebirth cost.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnacegemreborncost")]
    public class ConfFurnaceGemRebornCost
    {
        [ID]
        public int quality;

        public ConfCost cost;
    }
}
