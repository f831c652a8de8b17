/*
 * A condition that is recomputed on every read: it is complete when no living unit in an enemy
 * camp remains. The camp is taken from the host leader. Hero units are checked in every mode, so
 * opposing heroes count as enemies. Monsters are checked only outside PvP.
 */
using Client;
using Unique;
using Unique.StageUnits;
using Client.Character;
using Metadata;
using Client.StageUnits;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// AchievementDesription 没有参数
    /// </summary>
    public class KillAllEnemy : SubAchievement
	{
	    bool _dead;

        public KillAllEnemy(StageSubAchievementDescriptor descriptor) : base(descriptor)
		{
        }


        public override bool IsCompleted
		{
			get { return _EnemyAllDead(); }
		}

        /// <summary>
        /// Units that fail the cast or have zero HP are skipped. The first living unit whose camp
        /// is an enemy of the leader's camp returns false. If the unit lists are null or empty, the
        /// result is true.
        /// </summary>
        private bool _EnemyAllDead()
        {
            EffectCampType selfCamp = HeroManager.Instance.GetHostLeader().Camp;
            // 检查伙伴
            var unitUnits = StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeHero);
            if (unitUnits != null)
            {
                foreach (var kvp in unitUnits)
                {
                    var character = kvp.Value as HeroUnit;
                    if (character == null)
                        continue;
                    if (character.hero.HPIsZero())
                        continue;

                    if (EffectData.IsEnemy(selfCamp, character.hero.Camp))
                    {
                        return false;
                    }
                }
            }
            // In PvP, monsters are not checked, so only heroes decide the result.
            if (!StageManager.Instance.IsPVP())
            {
                // 检查敌人
                var monsters = StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeMonster);
                if (monsters != null)
                {
                    foreach (var kvp in monsters)
                    {
                        var character = (kvp.Value as Monster);
                        if (character == null)
                            continue;
                        if (character.Character.HPIsZero())
                            continue;

                        if (EffectData.IsEnemy(selfCamp, character.Character.Camp))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
	}
}
