/*
 * Adds exchange card ids, a weight and a card frame sprite path to the item row.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemcard")]
    public class ConfItemCard : ConfItem
    {
        public int[] exchange_card_ids;
        public int weight;
        [Sprite(ignorEmpty = true)]
        public string card_icon_frame_path;
    }
}
