using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Settings used to open the hero fragment screen. The id is taken from Fragment when
    /// FragmentId is 0.
    /// </summary>
    public class HeroFragmentInfoModel
    {
        /// <summary>
        /// 碎片数据
        /// </summary>
        public DataItemHeroFragment Fragment;

        /// <summary>
        /// 英雄碎片Id 如果是零 则用fragment得到
        /// </summary>
        public int FragmentId;

        /// <summary>
        /// 要切换到的标签
        /// </summary>
        public int TabIndex;
    }
}
