/*
 * Four plain integer farm settings with no initializers, so an element absent from the XML leaves
 * 0.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandfarmconst")]
    public class ConfHomeLandFarmConst
    {
        public int rand_event_interval; //随机事件触发间隔(单位:分钟)
        public int help_friend_count; //帮助好友的数量
        public int steal_friend_count; //每种农作物可以从多少位好友收取,单位是:位
        public int mainbuilding_levelup_anim; //主建筑升级前播放的特效ID
    }
}
