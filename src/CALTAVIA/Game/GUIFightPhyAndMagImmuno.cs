/*
 * Tracks a boss monster and shows whether it currently carries the physical or magical immunity
 * buff, alongside a boss info panel, while hiding the main fight window's enemy node. Init reads
 * both buff ids from config, resets to the hidden state, subscribes to monster spawns and scans
 * the monsters already on stage for a boss. _InitBoss binds one boss at a time and shows this
 * widget. Tick polls the boss's buffs each frame, and when the boss dies _Reset clears it and
 * hides the widget, so a later boss spawn can bind again. Destroy removes the spawn subscription
 * and restores the enemy node.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Metadata;
using Unique;
using Client;
using Client.StageUnits;
using CALTAVIA.Fight;
using System.Collections.Generic;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIFightPhyAndMagImmuno : GUIFightModeBase
    {
        public CALTAVIA.Unity.UITransformStatus uiBuffSwitch;

        public PrefabObject bossInfoObj;
        /// <summary>
        /// Status keys handed to uiBuffSwitch.SetStatus, one per displayed immunity state.
        /// </summary>
        public string physicalImmunoKey = "";
        public string magicalImmunoKey = "";
        public string noneKey = "3";

        /// <summary>
        /// Built from bossInfoObj the first time a boss is bound and reused for later bosses.
        /// </summary>
        private GUIBossInfo bossInfo;

        /// <summary>
        /// Null whenever no boss is tracked; Tick does nothing in that state.
        /// </summary>
        private Monster _boss;
        private int magicalImmunoId;
        private int physicalImmunoId;

        public override void Init()
        {
            magicalImmunoId = Config.fight.ui.magicalImmunoId;
            physicalImmunoId = Config.fight.ui.physicalImmunoId;
            // Starts hidden with the enemy node visible, so nothing changes on screen until a boss
            // is found.
            _Reset();

            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _onMonsterSpawn);
            Dictionary<int, Unique.StageUnits.StageUnit> dict = Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeMonster);

            // Binds only the first boss found; the spawn subscription catches bosses that appear
            // later.
            var it = dict.Values.GetEnumerator();

            while (it.MoveNext())
            {
                var monster = it.Current as Monster;
                if (monster.DetailMonsterType == MonsterType.BOSS)
                {
                    _InitBoss(monster);
                    return;
                }
            }
        }

        public override void Tick()
        {
            if (_boss == null || _boss.Character == null)
                return;
            // A dead boss unbinds the widget, letting _InitBoss accept the next boss spawn.
            if (_boss.Character.IsDead())
            {
                _Reset();
            }
            else
            {
                var physicalImmuno = _boss.Character.GetBuffProcessor().HasBuff(BuffEffectDataKey.ID, physicalImmunoId, 0, 0);

                var magicalImmuno = _boss.Character.GetBuffProcessor().HasBuff(BuffEffectDataKey.ID, magicalImmunoId, 0, 0);

                // Magical immunity is checked first, so a boss carrying both buffs shows the
                // magical state.
                if (magicalImmuno)
                {
                    uiBuffSwitch.SetStatus(magicalImmunoKey, true);
                }
                else if (physicalImmuno)
                {
                    uiBuffSwitch.SetStatus(physicalImmunoKey, true);
                }
                else
                {
                    uiBuffSwitch.SetStatus(noneKey, true);
                }

                // The panel advances by the frame delta only while a live boss is tracked.
                if (null != bossInfoObj && null != bossInfo)
                {
                    bossInfo.Tick(UnityEngine.Time.deltaTime);
                }
            }
        }

        public override void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _onMonsterSpawn);
            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => { cmd.ShowEnemyNode(); });

            if (null != bossInfoObj && null != bossInfo)
            {
                bossInfo.Destroy();
            }

            _boss = null;
        }

        private void _Reset()
        {
            _boss = null;
            this.gameObject.SetActiveEx(false);
            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => { cmd.ShowEnemyNode(); });
        }

        private void _InitBoss(Monster unit)
        {
            // A second boss arriving while one is tracked is ignored.
            if (unit == null || _boss != null)
                return;
            _boss = unit;

            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>(cmd => { cmd.HideEnemyNode(); });

            // The info panel is built once and pointed at each boss given to it.
            if (null != bossInfoObj && null == bossInfo)
            {
                bossInfoObj.Init();
                bossInfo = bossInfoObj.GetGoComponent<GUIBossInfo>();
                bossInfo.Init();
            }
            if (null != bossInfoObj && null != bossInfo)
            {
                bossInfo.SetTarget((NPC)_boss.Character);
            }

            this.gameObject.SetActiveEx(true);
        }

        /// <summary>
        /// Casts the event to MonsterSpawnEvent and binds the spawned monster only if it is a boss.
        /// </summary>
        private void _onMonsterSpawn(StageEvent e)
        {
            var evt = (MonsterSpawnEvent)e;
            var monster = evt.monster;
            if (monster.DetailMonsterType == MonsterType.BOSS)
            {
                _InitBoss(monster);
            }
        }
    }
}
