/*
 * Maps an equipment quality, which is the row key, to a bonus list.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("furnacebaseequipdec")]
    public class ConfFurnaceBaseEquipDec
    {
        [ID]
        public int quality;

        public ConfBonus[] arrbonus;
    }
}
