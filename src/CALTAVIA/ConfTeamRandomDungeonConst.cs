/*
 * Serialized random team dungeon constants: a daily reward count, a list of refresh times,
 * currency and item refresh costs, a ConfShopItem id for the reward count, a cost for a second
 * random position and an optional closeness id.
 */
using System;
using UnityEngine;
using LuaInterface;
namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("teamrandomdungeonconst")]
    public class ConfTeamRandomDungeonConst
    {
        public int daily_reward_times;
        public SerializableTimeSpan[] refresh_times;
        public ConfCost refresh_cost_currency;
        public ConfCost refresh_cost_item;
        [RefID(dict = typeof(ConfShopItem))]
        public int reward_count_shop_hide_id;
        public ConfCost second_random_position_cost;
        [Optional]
        public int closeness_id;
    }
}
