/*
 * Adds a card item config lookup to DataItem; CardBgIcon gives the config's frame path, or null
 * without config.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class DataItemCard : DataItem
    {
        public ConfItemCard ItemCardConf { get { return Config.Get<ConfItemCard>(id, true); } }
        public string CardBgIcon { get { return ItemCardConf != null ? ItemCardConf.card_icon_frame_path : null; } }
    }
}
