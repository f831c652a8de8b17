/*
 * Holds furnace-wide constants: two shop sprite names, the equipment reborn cost, and two quality
 * values for equipment rebirth visibility and forbidding.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnaceconst")]
    public class ConfFurnaceConst
    {
        [Sprite]
        public string HeroTrialShopSprite;
        [Sprite]
        public string MysteriousShopSprite;

        public ConfCost equipmentRebornCost;
        public int equipmentRebornVisibleQualityThreshold;
        public int equipmentRebornForbiddenQuality;
    }
}
