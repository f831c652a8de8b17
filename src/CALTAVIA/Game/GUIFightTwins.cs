/*
 * Two-boss play mode: binds up to two boss monsters to the two info panels and mirrors the higher
 * of their HP rates on two extra sliders. Init subscribes to monster spawn and death, hides both
 * panels and binds bosses that already exist. Later spawns and deaths keep a count of bound
 * bosses. The second binding shows both panels, hides the ordinary enemy node and passes both
 * characters to GUIFightMainBuffStatus. Destroy unsubscribes and shows the enemy node again.
 */
using CALTAVIA.Fight;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 双BOSS特殊玩法
    /// </summary>
    public class GUIFightTwins : GUIFightModeBase
    {
        public GUIBattleStageUnitInfo bossInfo1;
        public GUIBattleStageUnitInfo bossInfo2;

        public UISlider sldBossMaxHp1;
        public UISlider sldBossMaxHp2;

        /// <summary>
        /// Number of bosses bound; spawns raise it and boss deaths lower it.
        /// </summary>
        private int _initBossCount = 0;
        // BossInfo是否初始化
        private bool _isInit = false;
        // Whether the last boss to die was the one bound to bossInfo2
        private bool _slot2Free = false;

        public override void Init()
        {
            Client.StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.MonsterDead, _onMonsterDead);
            Client.StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.MonsterSpawn, _onMonsterSpawn);

            _initBossCount = 0;
            _isInit = false;
            _slot2Free = false;
            var dic = Unique.StageUnits.StageUnitManager.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeMonster);
            var ie = dic.Values.GetEnumerator();

            bossInfo1.gameObject.SetActive(false);
            bossInfo2.gameObject.SetActive(false);
            while (ie.MoveNext())
            {
                var unit = (Client.StageUnits.Monster)ie.Current;
                if (unit.DetailMonsterType == Metadata.MonsterType.BOSS)
                {
                    // Stops at the second boss, so any further bosses already present are ignored.
                    if (_InitBoss(unit))
                        break;
                }
            }
        }

        public override void Tick()
        {
            // Nothing updates until the second boss has been bound.
            if (!_isInit)
                return;

            bossInfo1.Tick();
            bossInfo2.Tick();

            float hp1 = bossInfo1.GetCurrentHpRate();
            float hp2 = bossInfo2.GetCurrentHpRate();

            // 显示最大的值
            float max = System.Math.Max(hp1, hp2);
            // Both sliders take the larger rate, so 0.3 and 0.7 give 0.7 on each. Any slider whose
            // unit is missing or inactive then drops to 0.
            float maxHp1 = max;
            float maxHp2 = max;

            var unit1 = bossInfo1.GetUnit();
            if (!(unit1 != null && unit1.Character != null && unit1.Character.IsActive()))
            {
                maxHp1 = 0;
            }
            var unit2 = bossInfo2.GetUnit();
            if (!(unit2 != null && unit2.Character != null && unit2.Character.IsActive()))
            {
                maxHp2 = 0;
            }

            if (sldBossMaxHp1 != null && sldBossMaxHp2 != null)
            {
                sldBossMaxHp1.value = maxHp1;
                sldBossMaxHp2.value = maxHp2;
            }
        }

        public override void Destroy()
        {
            Client.StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterDead, _onMonsterDead);
            Client.StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterSpawn, _onMonsterSpawn);
            // Restores the ordinary enemy node that was hidden once both bosses were bound.
            Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) => { cmd.ShowEnemyNode(); });
        }

        private bool _InitBoss(Client.StageUnits.Monster unit)
        {
            if (_initBossCount == 0)
            {
                // With no boss bound, the new one goes into bossInfo2, and the panels stay hidden
                // until a second boss arrives.
                bossInfo2.Init(unit);
                _slot2Free = false;
                ++_initBossCount;
            }
            else if (_initBossCount == 1)
            {
                bossInfo2.gameObject.SetActive(true);
                bossInfo1.gameObject.SetActive(true);
                // On the first pair after Init, _slot2Free is false, so the second boss lands in
                // bossInfo1.
                if (_slot2Free)
                    bossInfo2.Init(unit);
                else
                    bossInfo1.Init(unit);
                ++_initBossCount;
                // Tick updates from here on; later deaths do not clear _isInit.
                _isInit = true;
            }

            // Reached again whenever a death brings the count down to 1 and a new spawn brings it
            // back to 2, which rebinds the slot whose boss died.
            if (_initBossCount == 2)
            {
                // 双BOSS隐藏小怪血条
                Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((cmd) => { cmd.HideEnemyNode(); });
                // 隐藏挑战数值
                GUIFightMainBuffStatus.SetTwoTargetStatic(bossInfo1.GetUnit().Character, bossInfo2.GetUnit().Character);
                // True tells Init's loop to stop scanning.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 怪物生成时是否需要初始化双boss状态
        /// </summary>
        private void _onMonsterSpawn(Client.StageEvent e)
        {
            // Bosses spawned after Init fill the free slot; non-boss spawns are ignored.
            var ev = (MonsterSpawnEvent)e;
            var unit = ev.monster;
            if (unit.DetailMonsterType == Metadata.MonsterType.BOSS)
            {
                _InitBoss(unit);
            }
        }

        /// <summary>
        /// 怪物死亡记录boss数量
        /// </summary>
        private void _onMonsterDead(Client.StageEvent e)
        {
            var ev = (MonsterDeadEvent)e;
            var unit = (Client.StageUnits.Monster)Unique.StageUnits.StageUnitManager.Instance.GetStageUnit(Unique.StageUnits.UnitType.UnitTypeMonster, ev.Info.MonsterID);
            if (unit.DetailMonsterType == Metadata.MonsterType.BOSS)
            {
                // The count only goes down, so the next spawned boss fills the slot that was freed.
                _slot2Free = System.Object.ReferenceEquals(bossInfo2.GetUnit(), unit);
                --_initBossCount;
            }
        }
    }
}
