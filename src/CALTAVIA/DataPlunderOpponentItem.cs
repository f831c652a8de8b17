/*
 * Describes one plunder opponent. isRole is true exactly when fragments is non-null, so an
 * opponent whose fragments are left unset counts as a non-player.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataPlunderOpponentItem
    {
        public DataArenaEnemyItem info;     // 对手信息
        public Dictionary<int, int> fragments; // 掠夺的碎片
        public bool isRole          // 是否是人类玩家
        {
            get { return fragments != null; }
        }
    }
}
