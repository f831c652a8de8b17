/*
 * Item-related constants; the two shop item ids keep the defaults below when the XML omits them,
 * since XmlSerializer leaves field initializers in place for absent elements.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemconst")]
    public class ConfItemConst
    {
        public int bounty_mission_refresh_item_id; //刷新赏金任务
        public int bounty_mission_refresh_item_num;//刷新赏金任务
        public int add_stamina_item_shop_id = 440003;
        public int add_spirit_item_shop_id = 440001;
        public int add_coin_item_shop_id;

        public int hero_frag_star_hint_threshold;

        public int recommendDuration;
        public int maxRecommendUseCount;
        public WindowID[] recommend_window_ids;
    }
}
