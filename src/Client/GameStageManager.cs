/*
 * Connects the dungeon manager to the battle flow and reports each dungeon's result. OnInit
 * subscribes to dungeon enter, debug enter, dungeon exit and battle completion. Entering a dungeon
 * stores its id and award, stops playing animations and starts the battle. Battle completion picks
 * up loot, works out the star mask and sends a dungeon-over report shaped by the play type. The
 * restartingBattle flag links RestartDungeon, OnBattleComplete, OnDungeonEnter and OnDungeonExit,
 * so that a Tower restart re-enters the same stage instead of reporting and leaving.
 */
using System;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Anim;
using Client;
using LitJson;
using Client.Character;

namespace Client
{
    public class GameStageManager : Bean<GameStageManager>
    {
        /// <summary>
        /// Set from the dungeon in OnDungeonEnter and reset to 0 in OnDungeonExit, except while a
        /// restart is pending; it stays 0 if the dungeon passed on entry was null.
        /// </summary>
        private int curDungeonId = 0;
        private DataDungeonAward currentStageAward = null;
        public DataDungeonAward CurrentStageAward
        {
            get { return currentStageAward; }
        }
        public int CurrentDungeonID
        {
            get { return curDungeonId; }
        }

        /// <summary>
        /// Subscribes by combining delegates, so handlers already on these hooks still run. Calling
        /// this twice would subscribe every handler twice.
        /// </summary>
        public override void OnInit()
        {
            DungeonMan dungeonMan = Bean<DungeonMan>.Instance;
            dungeonMan.OnDungeonEnter = Delegate.Combine(dungeonMan.OnDungeonEnter, new FFAction<int, DataDungeon>(OnDungeonEnter)) as FFAction<int, DataDungeon>;
            dungeonMan.DEBUG_OnDungeonEnter = Delegate.Combine(dungeonMan.DEBUG_OnDungeonEnter, new FFAction<int, DataDungeon>(FinishDungeonAtOnce)) as FFAction<int, DataDungeon>;
            dungeonMan.OnDungeonExit = Delegate.Combine(dungeonMan.OnDungeonExit, new FFAction<bool, bool>(OnDungeonExit)) as FFAction<bool, bool>;
            StageManager sm = StageManager.Instance;
            sm.OnBattleComplete = Delegate.Combine(sm.OnBattleComplete, new Action<bool, bool>(OnBattleComplete)) as Action<bool, bool>;
        }

        /// <summary>
        /// Raised after all loot is picked up and before the dead effect, the tutorial check and
        /// the result report.
        /// </summary>
        public FFAction<bool, bool> OnBeforeBattleComplete;

        /// <summary>
        /// Runs when StageManager reports the end of a battle. Loot is collected first. The effect
        /// is played next, then the tutorial fake battle is ended or the result is reported. Each
        /// null check logs a crash and returns before anything is sent.
        /// </summary>
        private void OnBattleComplete(bool finished, bool win)
        {
            LootManager.Instance.PickAllItem();
            if (OnBeforeBattleComplete != null)
                OnBeforeBattleComplete(finished, win);

            //杀死BOSS一定播白化
            if (finished)
            {
                // A lost battle always plays the effect. A won battle plays it only when the stage
                // data marks it as a boss-kill achievement.
                if (!win || StageManager.Instance.CurrentStageData.IsKillBossAchievement())
                {
                    CALTAVIA.Game.Game.Instance.FSM.Input(new CALTAVIA.Game.DeadEffectEvent());
                }
            }
            //新手没角色只假打一场，不发offline_dungeon_over协议
            if (!UserMan.Instance.HasRole())
            {
                // Without a role, the fake battle is closed here and no stage data is recorded.
                TutorialFakeBattleMan.Instance.FakeBattleFinished();
                return;
            }
            if (StageManager.Instance.CurrentStage == null)
            {
                LogMan.Crash("OnBattleComplete staget == null, finished = {0}, win = {1}, curDungeonId = {2}", finished, win, curDungeonId);
                return;
            }

            // Bit i is set for each completed star, and only on a win. For example, if stars 0 and
            // 2 are done, star = 1 + 4 = 5; a loss always gives 0.
            int star = 0;
            if (win)
            {
                for (int i = 0; i < 3; ++i)
                {
                    if (StageManager.Instance.CurrentStageData.IsStarComplete(i))
                        star += 1 << i;
                }
            }

            // Runs before the curDungeon check, so the last stage is recorded even when no report
            // follows.
            StageManager.Instance.CurrentStageData.StageCompleted(finished); // 记录玩家在本副本中的最后一关

            if (DataRun.Instance.dungeons.curDungeon == null)
            {
                LogMan.Crash("OnBattleComplete DataRun.Instance.dungeons.curDungeon is null!");
                return;
            }

            if (DataRun.Instance.role.tutorial.Changed)
                UserMan.Instance.CommitTutorialSet();

            DataDungeon dungeon = DataRun.Instance.dungeons.curDungeon;
            // A pending Tower restart re-enters the same stage and sends no report. OnDungeonEnter
            // then clears the flag.
            if (restartingBattle && dungeon.playType == DungeonPlayType.Tower)
            {
                OnDungeonEnter(dungeon.stage.stageId, dungeon);
                return;
            }
            //自动战斗的副本不会交互
            if (dungeon.is_client_battle)
                return;
            // Elapsed time is the fight core's tick time, truncated to a long.
            long time_ms = (long)Bean<UnityFightMan>.Instance.Core.GetTickTime();
            SendDungeonOver(dungeon.playType, curDungeonId, finished, win, star, time_ms);
        }

        /// <summary>
        /// Commits the result through DungeonMan. Some play types add their own extra argument:
        /// tower chapter, daily dungeon, routine monsters and damage, or the cached
        /// endless-challenge id. dungeonID is not passed on to any commit.
        /// </summary>
        void SendDungeonOver(DungeonPlayType playType, int dungeonID, bool finished, bool win, int star, long time)
        {
            switch (playType)
            {
                case DungeonPlayType.BountyMission:
                    Bean<DungeonMan>.Instance.CommitDungeonOver(playType, finished, win,
                           StageManager.Instance.CurrentStageData.IsSkipped, star, time,
                           StageManager.Instance.CurrentStageData.PickedLoots,
                           DataRun.Instance.dungeons.addonesDungeonAttr
                       );
                    break;
                case DungeonPlayType.Tower:
                    // Tower history is saved only on a win. A loss is always reported as
                    // unfinished, whatever the caller passed.
                    if (win)
                        _SaveTowerHistoryData();
                    if (!win) finished = false;
                    Bean<DungeonMan>.Instance.CommitDungeonOver(playType, finished, win,
                           StageManager.Instance.CurrentStageData.IsSkipped, star, time,
                           StageManager.Instance.CurrentStageData.PickedLoots,
                           DataRun.Instance.trials.playingTowerChapterId
                       );
                    break;
                case DungeonPlayType.DailyDungeon:
                    Bean<DungeonMan>.Instance.CommitDungeonOver(playType, finished, win,
                           StageManager.Instance.CurrentStageData.IsSkipped, star, time,
                           StageManager.Instance.CurrentStageData.PickedLoots,
                           DataRun.Instance.dailyPlay.playingDungeon
                       );
                    break;
                case DungeonPlayType.CrystalTransport:
                    Bean<DungeonMan>.Instance.CommitDungeonOver(
                        playType,
                        finished, win,
                        StageManager.Instance.CurrentStageData.IsSkipped,
                        star, time, StageManager.Instance.CurrentStageData.PickedLoots,
                        DataRun.Instance.dailyPlay.playingDungeon
                    );
                    break;
                case DungeonPlayType.FactionBattle:
                    // A lost faction battle clears the attacked resource point and commits. A won
                    // one sends no commit here; it tries to occupy the point instead.
                    if (win == false)
                    {
                        FactionWarMan.Instance.AttackingResrcPtPosition = null;
                        Bean<DungeonMan>.Instance.CommitDungeonOver(
                            playType,
                            finished,
                            win,
                            StageManager.Instance.CurrentStageData.IsSkipped,
                            star,
                            time,
                            StageManager.Instance.CurrentStageData.PickedLoots
                        );
                    }
                    else
                    {
                        // If occupying fails, the flag is set and the faction war is left. If it
                        // succeeds, the flag is cleared.
                        if (FactionWarMan.Instance.TryOccupyResrcPt(FactionWarMan.ResrcPtSituation.Occupied) == false)
                        {
                            FactionWarMan.Instance.TryConquerOccupiedButFull = true;
                            Bean<DungeonMan>.Instance.LeaveFactionWar();
                        }
                        else
                        {
                            FactionWarMan.Instance.TryConquerOccupiedButFull = false;
                        }
                    }
                    break;
                case DungeonPlayType.FactionRoutineDungeon:
                    Bean<DungeonMan>.Instance.CommitDungeonOver(
                        playType,
                        finished,
                        win,
                        StageManager.Instance.CurrentStageData.IsSkipped,
                        star,
                        time,
                        StageManager.Instance.CurrentStageData.PickedLoots,
                        FactionRoutineDungeonMan.Instance.GetSavedMonsters(),
                        FactionRoutineDungeonMan.Instance.CausedDamage
                    );
                    break;
                case DungeonPlayType.EndlessChallenge:
                    Bean<DungeonMan>.Instance.CommitDungeonOver(
                        playType,
                        finished,
                        win,
                        StageManager.Instance.CurrentStageData.IsSkipped,
                        star,
                        time,
                        StageManager.Instance.CurrentStageData.PickedLoots,
                        EndlessChallengeMan.Instance.CachedData.CachedDungeonIdForDungeonNet
                    );
                    break;
                // Play types not listed above commit with only the common arguments.
                default:
                    Bean<DungeonMan>.Instance.CommitDungeonOver(playType, finished, win,
                            StageManager.Instance.CurrentStageData.IsSkipped, star, time, StageManager.Instance.CurrentStageData.PickedLoots);
                    break;
            }
        }


        /// <summary>
        /// True between RestartDungeon and the next OnDungeonEnter.
        /// </summary>
        bool restartingBattle = false;

        /// <summary>
        /// Only Tower dungeons restart. For any other play type nothing happens, and no crash is
        /// logged unless curDungeon is null.
        /// </summary>
        public void RestartDungeon()
        {
            if (DataRun.Instance.dungeons.curDungeon == null)
            {
                LogMan.Crash("RestartBattle DataRun.Instance.dungeons.curDungeon is null!");
                return;
            }

            if (DataRun.Instance.dungeons.curDungeon.playType == DungeonPlayType.Tower)
            {
                restartingBattle = true;
                StageManager.Instance.NotifyBattleComplete(false, false);
            }
        }


        /// <summary>
        /// Unloading of unused resources is turned off before the dungeon loads.
        /// </summary>
        private void OnDungeonEnter(int stageId, DataDungeon dungeon)
        {
            CALTAVIA.Unity.ResourceReleaseMan.Instance.DisableResourceUnloadUnused();
            // 保存副本的ID和奖励信息
            if (dungeon != null)
            {
                curDungeonId = dungeon.id;
                currentStageAward = dungeon.award;
            }
            // 由于移动副本时需要加载大量的部署和模型，会造成卡顿，大部分卡顿都是由于动画卡住导致的。
            // 因此暂时找到问题最可能的地方，动画系统，一口气杀死所有已经开始播放的动画。创建新副本必定杀死之外面的一切动画。旧副本也卡不了太久了。
            AnimController[] controllers = AnimManager.Instance.GetPlayingControllers(0).ToArray();
            // Every controller returned for layer 0 is finished. A copy of the list is iterated,
            // so finishing one cannot disturb the loop.
            for (int i = 0; i < controllers.Length; ++i)
                controllers[i].Finish();

            // Cleared before EnterBattle, so a re-entered Tower stage ends and reports normally.
            restartingBattle = false;
            CALTAVIA.Game.Game.Instance.EnterBattle(stageId, dungeon);
        }

        /// <summary>
        /// Debug enter hook. It marks a peak-fight proxy as won, then reports an immediate finished
        /// win with a fixed star value and zero time. It passes dungeon.id rather than curDungeonId
        /// and never enters the battle.
        /// </summary>
        private void FinishDungeonAtOnce(int stageId, DataDungeon dungeon)
        {
            if (DungeonPlayTypeUtility.IsPeakFight(dungeon.playType))
            {
                PeakArenaDungeonProxy peakProxy = DungeonProxyFactory.Instance.GetProxy(dungeon.playType) as PeakArenaDungeonProxy;
                if (peakProxy != null)
                {
                    peakProxy.SetWin();
                }
            }
            SendDungeonOver(dungeon.playType, dungeon.id, true, true, 7, 0);
        }

        private void OnDungeonExit(bool finished, bool win)
        {
            LogMan.DebugLog("战斗结束,回调OnDungeonExit！！！");
            if (win)
            {
                // A faction reinforcement step runs only on a win, and only when the previous
                // dungeon had a hired player.
                if (DataRun.Instance.dungeons.preDungeon != null)
                {
                    FightRoleInfo attacker = DataRun.Instance.dungeons.preDungeon.hiree_player;
                    if (attacker != null)
                    {
                        DungeonPlayType type = DataRun.Instance.dungeons.preDungeon.playType;
                        int dungeonId = DataRun.Instance.dungeons.preDungeon.id;
                        CALTAVIA.Game.FactionReinforcementTools.OnDungeonOverWinWithFactionReinforce(attacker.hireeId.roleId, type, dungeonId);
                    }
                }
            }
            // The stage is marked complete on every exit, including a restart.
            StageManager.Instance.SetStageComplete();

            // On a won division stage, its task step is reported to path finding.
            if (StageManager.Instance.CurrentStage is DivisionStage)
            {
                var divStage = (StageManager.Instance.CurrentStage as DivisionStage);
                if (win)
                    Bean<CALTAVIA.Game.UIPathFindingMan>.Instance.OnTaskStepOver(divStage.TaskId, divStage.TaskType);
            }

            // During a restart the battle is not completed and the dungeon id and award are kept.
            if (!restartingBattle)
            {
                LogMan.DebugLog("战斗结束,回调OnDungeonExit进入分支restartingBattle！！！");
                // The play type comes from the previous dungeon if one exists, otherwise from
                // StageManager.
                DungeonPlayType type = DungeonPlayType.Standard;
                if (DataRun.Instance.dungeons.preDungeon != null)
                {
                    type = DataRun.Instance.dungeons.preDungeon.playType;
                }
                else
                {
                    type = StageManager.Instance.GetPlayType();
                }
                if (!DungeonPlayTypeUtility.IsCoopBattle(type))
                {
                    DungeonProxy proxy = DungeonProxyFactory.Instance.GetProxy(type);
                    if (proxy != null)
                    {
                        // Outside co-op battles, the proxy's recorded result is checked against
                        // the exit result. A mismatch shows an error message but does not change
                        // the flow.
                        if (proxy.win != win)
                        {
                            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.battle.win.dungeon.error"));
                        }
                    }
                }
                // Co-op boss battles exit directly; all others go through CompleteBattle with the
                // result.
                if (DungeonPlayTypeUtility.IsCoopBossBattle(type))
                {
                    CALTAVIA.Game.Game.Instance.ExitBattle();
                }
                else
                {
                    CALTAVIA.Game.Game.Instance.CompleteBattle(finished, win);
                }
                curDungeonId = 0;
                currentStageAward = null;
            }
        }

        /// <summary>
        /// Stores Tower carry-over values: eidolon power, and HP and rage per hero slot, scaled by
        /// the tower scale rate. Nothing is stored if there is no attacker info.
        /// </summary>
        void _SaveTowerHistoryData()
        {
            if (DataRun.Instance.pvp.attackerFightRoleInfo == null)
                return;
            TowerAttrFixData fixdata = Bean<TrialMan>.Instance.GetTowerAttrFixData();

            var list = DataRun.Instance.pvp.attackerFightRoleInfo.dataHeros;
            HostPlayer player = PlayerManager.Instance.GetHostPlayer();
            fixdata.SetEidolonApFixValue(player.EidolonPower);
            int scale = Config.towerconst.towerHeroFixDataScaleRate;
            // Slot i follows the attacker's hero list order. A null entry, or a hero the host
            // player lacks, leaves that slot unset.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    Hero hero = player.GetHeroByUUID(list[i].uuid);
                    if (hero != null)
                    {
                        fixdata.SetHeroHpFixValue(i, UnityEngine.Mathf.CeilToInt(hero.GetCurrentHP() * scale));
                        fixdata.SetHeroMpFixValue(i, UnityEngine.Mathf.CeilToInt(hero.Rage / Hero.MaxRage * scale));
                    }
                }
            }
        }
    }


}
