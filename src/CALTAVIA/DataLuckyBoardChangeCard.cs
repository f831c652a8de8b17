/*
 * Wraps one change-card item config entry, with no behavior of its own.
 */
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 幸运面板特殊卡牌物品表
    /// </summary>

    public class DataLuckyBoardChangeCard
    {
        public ConfItemChangeCard conf;
    }
}
