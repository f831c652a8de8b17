/*
 * Holds an edited lineup for one battle position type and tells whether it differs from the lineup
 * HeroMan currently reports for that type. The lineup fetched for the comparison sits in a using
 * block, so it is disposed once the check ends.
 */
namespace CALTAVIA.Game
{
    public class HeroSwitchWarTroopModel
    {
        /// <summary>
        /// 切换阵容类型
        /// </summary>
        public BattlePositionType Type;

        /// <summary>
        /// 上阵的上线
        /// </summary>
        public int LimitHeroCount;

        /// <summary>
        /// 调整后的上阵阵容(保存为服务器对应的index)
        /// </summary>
        public int[] ModifiedWarTroop;

        /// <summary>
        /// 判断当前上阵阵容是否被修改过
        /// </summary>
        public bool IsWarTroopChanged()
        {
            using (var currentWarTroop = Bean<HeroMan>.Instance.GetTroopInBattleIndex(Type))
            {
                // Only the first hero_count_per_troop slots are compared, so ModifiedWarTroop must
                // hold at least that many entries. The check returns true at the first slot that
                // differs.
                for (int i = 0; i < Config.heroconst.hero_count_per_troop; i++)
                {
                    if (ModifiedWarTroop[i] != currentWarTroop[i])
                        return true;
                }
            }
            return false;
        }
    }
}
