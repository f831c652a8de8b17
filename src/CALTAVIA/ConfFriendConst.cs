/*
 * Constants for the friend system in one XML record: caps on requests, friends and the block list,
 * daily gift limits and a refresh time, recommendation paging and refresh pacing, button sprites,
 * click intervals, the gift bonus, two friend-fight dungeon ids, closeness growth, and photo lock
 * timing.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
    [System.Serializable]
    [XmlType("friendconst")]
    public class ConfFriendConst
    {
		public int sendFriendAskMaxCount;// 最大好友申请发送数量
		public int getFriendAskMaxCount;// 最大好友申请收取数量
		public int friendMaxCount; // 最大好友数量
        /// <summary>
        /// This is the only cap here with an initializer (10); the other int caps start at 0 unless
        /// set.
        /// </summary>
        public int black_list_max_count = 10;// 最大屏蔽好友数量
        public int getGiftMaxCountPreDay; // 每日最大可收取探索点数(猴票数量)
        public int sendGiftMaxCountPreDay; // 每日最大可赠送探索点数(猴票数量)
        public string refreshenTimePreDay; // 每日刷新时间
        public int recommendFriendRefreshenTimeInterval; // 推荐刷新时间间隔
        public int recommendFriendRefreshenRatioMultiply100; // 推荐刷新比例 %
        public int recommendFriendShowCountPrePage; // 每页显示数量
        public int recommendFriendCountPreRequestTime; // 服务器每次推荐数量
		public int friendLogoutTimeMaxShowDays; // 朋友列表显示好友几天内未登录

        [Sprite]
        public string friendButtonSpriteNameBlueEnable;
        [Sprite]
        public string friendButtonSpriteNameYellowEnable;
        [Sprite]
        public string friendButtonSpriteNameBlueDisable;
        [Sprite]
        public string friendButtonSpriteNameYellowDisable;

        public int friendRecommendRefreshClickIntervalSeconds;
        public int friendListGetButtonClickIntervalSeconds;
        public int friendSearchButtonClickIntervalSeconds;

        /// <summary>
        /// Gift contents are described as a ConfBonus.
        /// </summary>
        public ConfBonus giftContent;

        /// <summary>
        /// friend_fight_dungeon_id and friend_fight_peak_dungeon_id are both tagged as references
        /// into ConfDungeon.
        /// </summary>
        [RefID(dict = typeof(ConfDungeon))]
        public int friend_fight_dungeon_id;

        [RefID(dict = typeof(ConfDungeon))]
        public int friend_fight_peak_dungeon_id;

        public int multidungeon_closeness_growth;

        [Sprite]
        public string friendPhotoLockSprite;

        /// <summary>
        /// 秒
        /// </summary>
        public int friendPhotoWaitDueTime;

        public int friendPhotoFakeWaitDueTime;
    }
}
