/*
 * Runs one turn of a peak arena PvP fight as a sub-state of the arena state machine. On entry it
 * picks the attacker and defender info for the current turn, resets both fighters' heroes, sends
 * every other hero off battle and subscribes to the fight-start and battle-finished stage events.
 * A StartFight event then chains an intro animation, the stage video and the fight UI. Each tick
 * watches for a turn result, waits a delay, plays an animation whose action revives the heroes,
 * and then hands over to the prepare sub-state. Every override and helper forwards through a
 * delegate built in the constructor around its matching Impl method.
 */
using UnityEngine;
using Unique.FSM;
using Anim;
using Client;
using Client.Character;
using Metadata;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Unique;
using Unique.Cameras;
using Unique.StageUnits;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
    public class PeakArenaSubStateFight : FiniteStateMachine<GamePeakArenaState>.State
    {
        /// <summary>
        /// Seconds to wait after the turn result before the end animation starts; the 2.0 default
        /// is replaced from config on every entry.
        /// </summary>
        float delayToEnd = 2.0f;

        /// <summary>
        /// Phases of the turn as driven by _DoTickImpl: Fighting, then DelayToPlayAnim, then
        /// PlayAniming, then WaitForEnd, then End; PlayAniming is left only through the animation's
        /// action callback.
        /// </summary>
        enum FightStatus
        {
            Fighting,
            DelayToPlayAnim,
            PlayAniming,
            WaitForEnd,
            End,
        };
        /// <summary>
        /// Shared between the tick and the animation callback, which writes WaitForEnd from outside
        /// the tick.
        /// </summary>
        FightStatus status = FightStatus.Fighting;

        /// <summary>
        /// Each delegate below wraps one Impl method, and the matching private or overridden method
        /// only calls it, so behaviour lives in the Impl methods.
        /// </summary>
        private LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State> Fix_OnEnter;
        private LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State> Fix_OnExit;
        private LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, Event> Fix_DoEvent;
        private LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, float> Fix_DoTick;
        private LuaFixDelegateVoid Fix_StartFight;
        private LuaFixDelegateVoid Fix_PlayMovie;
        private LuaFixDelegateVoid Fix_ShowUI;
        private LuaFixDelegateVoid<StageEvent> Fix_OnBattleFinished;
        private LuaFixDelegateVoid Fix_ReviveHero;
        private LuaFixDelegateVoid<StageEvent> Fix_OnBattleRealStart;
        private LuaFixDelegateVoid<int> Fix_OnResult;

        public PeakArenaSubStateFight(GamePeakArenaState content)
            : base(content)
        {
            // Every delegate is bound to this instance, so the Impl methods run against this
            // state's Content and status.
            Fix_OnEnter = new LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State>(this, new LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State>.CSharpImpl(_OnEnterImpl));
            Fix_OnExit = new LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State>(this, new LuaFixDelegateVoid<Event, FiniteStateMachine<GamePeakArenaState>.State>.CSharpImpl(_OnExitImpl));
            Fix_DoEvent = new LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, Event>(this, new LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, Event>.CSharpImpl(_DoEventImpl));
            Fix_DoTick = new LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, float>(this, new LuaFixDelegate<FiniteStateMachine<GamePeakArenaState>.State, float>.CSharpImpl(_DoTickImpl));
            Fix_StartFight = new LuaFixDelegateVoid(this, new LuaFixDelegateVoid.CSharpImpl(StartFightImpl));
            Fix_PlayMovie = new LuaFixDelegateVoid(this, new LuaFixDelegateVoid.CSharpImpl(PlayMovieImpl));
            Fix_ShowUI = new LuaFixDelegateVoid(this, new LuaFixDelegateVoid.CSharpImpl(ShowUIImpl));
            Fix_OnBattleFinished = new LuaFixDelegateVoid<StageEvent>(this, new LuaFixDelegateVoid<StageEvent>.CSharpImpl(OnBattleFinishedImpl));
            Fix_ReviveHero = new LuaFixDelegateVoid(this, new LuaFixDelegateVoid.CSharpImpl(ReviveHeroImpl));
            Fix_OnBattleRealStart = new LuaFixDelegateVoid<StageEvent>(this, new LuaFixDelegateVoid<StageEvent>.CSharpImpl(OnBattleRealStartImpl));
            Fix_OnResult = new LuaFixDelegateVoid<int>(this, new LuaFixDelegateVoid<int>.CSharpImpl(OnResultImpl));
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<GamePeakArenaState>.State lastState)
        {
            Fix_OnEnter.Call(e, lastState);
        }

        protected override void _OnExit(Event e, FiniteStateMachine<GamePeakArenaState>.State nextState)
        {
            Fix_OnExit.Call(e, nextState);
        }

        protected override FiniteStateMachine<GamePeakArenaState>.State _DoEvent(Event e)
        {
            return Fix_DoEvent.Call(e);
        }

        protected override FiniteStateMachine<GamePeakArenaState>.State _DoTick(float deltaTime)
        {
            return Fix_DoTick.Call(deltaTime);
        }

        private void StartFight()
        {
            Fix_StartFight.Call();
        }

        private void PlayMovie()
        {
            Fix_PlayMovie.Call();
        }

        private void ShowUI()
        {
            Fix_ShowUI.Call();
        }

        private void OnBattleFinished(StageEvent e)
        {
            Fix_OnBattleFinished.Call(e);
        }

        private void ReviveHero()
        {
            Fix_ReviveHero.Call();
        }

        private void OnBattleRealStart(StageEvent e)
        {
            Fix_OnBattleRealStart.Call(e);
        }

        private void OnResult(int result)
        {
            Fix_OnResult.Call(result);
        }

        protected void _OnEnterImpl(Event e, FiniteStateMachine<GamePeakArenaState>.State lastState)
        {
            // Marks that the arena has moved past its first turn before any fight setup runs.
            Content.IsFirstTurn = false;

            // The attack and defend circles are switched off for the whole fight.
            for (int i = 0; i < Content.AttackCircles.Count;i++)
            {
                Content.AttackCircles[i].SetActive(false);
            }
            for (int i = 0; i < Content.DefendCircles.Count; i++)
            {
                Content.DefendCircles[i].SetActive(false);
            }

            GUIFightCharacterTitle.EnableTitle = true;

            CALTAVIA.Fight.UnityFightMan.Instance.Core.ResetCountdown();

            // 设置内存
            DataRun.Instance.pvp.attackerFightRoleInfo = DataRun.Instance.pvp.attackerFightRoleInfos[Content.turn];
            // Content.turn indexes both role-info lists, so each list needs an entry for the
            // current turn; the rest of the state reads only these two current entries.
            DataRun.Instance.pvp.defenderFightRoleInfo = DataRun.Instance.pvp.defenderFightRoleInfos[Content.turn];

            // 刷新镜头
            if (StageManager.Instance.CurrentStageTemplate.PVPCameraData != null)
            {
                // Only the first PVP camera entry of the stage template is used, and the camera is
                // left as is when the template has none.
                SmartCamera.Instance.RefreshStageCamera(StageManager.Instance.CurrentStageTemplate.PVPCameraData[0]);
            }

            // 清理所有人物
            var heroEnumer = HeroManager.Instance.GetEnumerator();
            // Walks every hero known to HeroManager, not just the two fighters' heroes.
            while (heroEnumer.MoveNext())
            {
                // Heroes owned by either fighter are reset, rebuilt and given foot effects; any
                // other hero is sent off battle so it takes no part in the turn.
                if (heroEnumer.Current.Value.GetOwnerPlayerRoleID() == DataRun.Instance.pvp.attackerFightRoleInfo.playerId ||
                    heroEnumer.Current.Value.GetOwnerPlayerRoleID() == DataRun.Instance.pvp.defenderFightRoleInfo.playerId)
                {
                    heroEnumer.Current.Value.Reset();
                    heroEnumer.Current.Value.RebuildCharacterData(true);
                    heroEnumer.Current.Value.ResetMoveSpeed();
                    heroEnumer.Current.Value.ReloadDestinyPassiveSkill();
                    heroEnumer.Current.Value.Enable(CharacterViewFlag.FootGfx);
                }
                else
                {
                    heroEnumer.Current.Value.GoOffBattle(true);
                }
            }

            // Placement runs after the heroes are reset, so it works on rebuilt characters.
            StageManager.Instance.CurrentStage.SetPeakPVPFightPosition();

            // 隐藏界面
            UIMan.Instance.NavigateHide(CmdID.CmdFightPeakPVPMain);

            // 应用压制buff
            StageManager.Instance.ApplyPeakPVPFightPowerSuppress();

            // 停止倒计时
            CALTAVIA.Fight.UnityFightMan.Instance.Core.StopCountdown();

            // 事件
            StageEventManager.Instance.SubscribeEvent(StageEventType.FightRealStart, OnBattleRealStart);
            // Both subscriptions are paired with unsubscriptions in _OnExitImpl; without them,
            // handlers would pile up across turns.
            StageEventManager.Instance.SubscribeEvent(StageEventType.PeakOneBattleFinished, OnBattleFinished);

            // Reloads the delay each turn, because the tick counts it down in place.
            delayToEnd = Config.fightpeakarenaconst.peakPVPFightDelayTime;
            // Resets the phase so the tick starts watching for a result again.
            status = FightStatus.Fighting;

            // 开始激活
            if (e != null)
            {
                // Only entering through a StartFight event starts the fight at once; any other
                // entry waits for StartFight to arrive through _DoEventImpl.
                if ((PeakArenaFSMEvent)(e.ID) == PeakArenaFSMEvent.StartFight)
                {
                    StartFight();
                }
            }
        }

        protected void _OnExitImpl(Event e, FiniteStateMachine<GamePeakArenaState>.State nextState)
        {
            // Leader skills equipped on fight start are removed from every player, not only the
            // two fighters.
            var playerEnumer = PlayerManager.Instance.GetEnumerator();
            while (playerEnumer.MoveNext())
            {
                playerEnumer.Current.Value.ClearLeaderSkill();
            }


            // Loot, effects, monster units and sub-casters from this turn are removed so the next
            // state starts without them.
            LootManager.Instance.Clear();
            GFXManager.Instance.DestroyAllGFX();
            StageUnitManager.Instance.DestroyStageUnit(UnitType.UnitTypeMonster);
            SubCasterManager.Instance.DestroyAllCaster();

            UIMan.Instance.NavigateHide(CmdID.CmdFightArena);
            // Unsubscribes the same handlers that entry subscribed.
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.FightRealStart, OnBattleRealStart);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.PeakOneBattleFinished, OnBattleFinished);
        }

        protected FiniteStateMachine<GamePeakArenaState>.State _DoEventImpl(Event e)
        {
            // Event IDs are read as PeakArenaFSMEvent values; IDs matching no case keep this
            // state.
            switch ((PeakArenaFSMEvent)(e.ID))
            {
                case PeakArenaFSMEvent.StartFight:
                    StartFight();
                    break;
                // EndFight and StartPrepare both move straight to a fresh prepare sub-state,
                // skipping the delay and animation.
                case PeakArenaFSMEvent.EndFight:
                case PeakArenaFSMEvent.StartPrepare:
                    return new PeakArenaSubStatePrepare(Content);
                // Quitting counts as a defeat but stays here, so the tick can pick up the finished
                // turn and run the usual ending.
                case PeakArenaFSMEvent.QuitFight:
                    OnResult((int)BattleFlag.Battle_Defeat);
                    return this;
            }

            return this;
        }

        protected FiniteStateMachine<GamePeakArenaState>.State _DoTickImpl(float deltaTime)
        {
            if (status == FightStatus.Fighting)
            {
                // A finished turn moves on to the delay phase; until then the checks below look
                // for a result.
                if (Content.IsCurrentTurnFinished())
                {
                    status = FightStatus.DelayToPlayAnim;
                }
                else
                {
                    // 以防没有发消息，自动判断
                    {
                        // Fallback for when no battle-finished event arrives; the attacker's death
                        // is checked before the defender's, so if both are dead in one tick,
                        // defeat is reported first and the later call meets the guard in
                        // OnResultImpl.
                        var attackerId = DataRun.Instance.pvp.attackerFightRoleInfo.playerId;
                        var attacker = PlayerManager.Instance.GetRemoteOrHost(attackerId);
                        if (attacker.IsDead())
                        {
                            OnResult((int)BattleFlag.Battle_Defeat);
                        }


                        var defenderId = DataRun.Instance.pvp.defenderFightRoleInfo.playerId;
                        var defender = PlayerManager.Instance.GetRemoteOrHost(defenderId);
                        if (defender.IsDead())
                        {
                            OnResult((int)BattleFlag.Battle_Victory);
                        }
           


                        // Running out of time counts as a defeat for the attacker.
                        var countdown = CALTAVIA.Fight.FightCoreMan.Instance.GetCountdown();
                        // IsZero catches values close to zero, and a negative countdown also
                        // counts as time out; for example 0 or -0.1 both give Battle_Defeat.
                        if (ExtendedFloat.IsZero(countdown) || countdown < 0)
                        {
                            OnResult((int)BattleFlag.Battle_Defeat);
                        }
                    }
                }
            }
            else if (status == FightStatus.DelayToPlayAnim)
            {
                // Example with a 2.0 delay and 0.5 per tick: after four ticks delayToEnd is 0.0,
                // which is not below zero, so the animation starts on the fifth tick at -0.5.
                delayToEnd -= deltaTime;
                if (delayToEnd < 0)
                {
                    // Plays the configured arena animation with two callbacks: one sends
                    // StartPrepare back into Content, and the other watches for the configured
                    // action.
                    AnimController.Play(Config.fightpeakarenaconst.anim_id,
                        null,
                        0,
                        null,
                        ()=>
                        {
                            // Sending StartPrepare gives a second way into the prepare sub-state
                            // alongside the End phase of the tick.
                            Content.Input(PeakArenaFSMEvent.StartPrepare);
                        },
                        (controller, action) =>
                        {
                            // Only the configured action moves the phase on and revives the
                            // heroes; every action returns AnimReaction.None.
                            if (action == Config.fightpeakarenaconst.anim_action)
                            {
                                status = FightStatus.WaitForEnd;
                                ReviveHero();
                            }

                            return AnimReaction.None;
                        },
                        null,
                        null);

                    // While in PlayAniming, the tick does nothing until the action callback sets
                    // WaitForEnd.
                    status = FightStatus.PlayAniming;
                }
            }
            else if (status == FightStatus.WaitForEnd)
            {
                // WaitForEnd and End each take one tick, so the prepare sub-state is returned two
                // ticks after the revive action.
                status = FightStatus.End;
            }
            else if (status == FightStatus.End)
            {
                return new PeakArenaSubStatePrepare(Content);
            }

            return this;
        }

        private void StartFightImpl()
        {
            // Hides the screenshot UI before any intro plays.
            UIMan.Instance.NavigateHide(CmdID.CmdScreenShot);

            // If PlayAnimAtStart returns false, PlayMovie runs directly; otherwise PlayMovie is
            // handed over as the callback. The same pattern links PlayMovie to ShowUI.
            if (!UnityFightAnimationSystem.PlayAnimAtStart(PlayMovie))
            {
                PlayMovie();
            }
        }

        private void PlayMovieImpl()
        {
            UIMan.Instance.NavigateHide(CmdID.CmdScreenShot);

            if (!UnityFightAnimationSystem.PlayStageStartVideo(ShowUI))
            {
                ShowUI();
            }
        }

        private void ShowUIImpl()
        {   
            // Opens or updates the arena fight UI and starts its countdown through the cmd
            // callback.
            UIMan.Instance.NavigateShowOrUpdate<GUIFightArena.Cmd>(
                new GUIFightArena.Cmd(),
                (cmd) =>
                {
                    cmd.StartCountDown();
                },
                null,
                false);
        }

        private void OnBattleFinishedImpl(StageEvent e)
        {
            // The handler expects the finished event to be a PeakOneBattleFinishedEvent; win maps
            // to Battle_Victory and anything else to Battle_Defeat.
            var realEvent = e as CALTAVIA.Fight.PeakOneBattleFinishedEvent;
            OnResult((int)(realEvent.win ? BattleFlag.Battle_Victory:BattleFlag.Battle_Defeat));
        }

        private void ReviveHeroImpl()
        {
            // Revives every filled hero slot of both fighters, from 0 to Player.HeroNum - 1; empty
            // slots are skipped.
            var attackerId = DataRun.Instance.pvp.attackerFightRoleInfo.playerId;
            var attacker = PlayerManager.Instance.GetRemoteOrHost(attackerId);
            for (int i = 0; i < Player.HeroNum; ++i)
            {
                var hero = attacker.GetHero(i);
                if(hero != null)
                {
                    // Skills are stopped and processors cleared before the revive event, so no
                    // action from the ended fight carries into the next turn.
                    hero.Reset();
                    hero.GetSkillProcessor().StopAllSkills();
                    hero.ClearProcessor();
                    hero.InputFSMEvent(new ReviveEvent(0));
                }
            }

            var defenderId = DataRun.Instance.pvp.defenderFightRoleInfo.playerId;
            var defender = PlayerManager.Instance.GetRemoteOrHost(defenderId);
            for (int i = 0; i < Player.HeroNum; ++i)
            {
                var hero = defender.GetHero(i);
                if (hero != null)
                {
                    hero.Reset();
                    hero.GetSkillProcessor().StopAllSkills();
                    hero.ClearProcessor();
                    hero.InputFSMEvent(new ReviveEvent(0));
                }
            }
        }

        private void OnBattleRealStartImpl(StageEvent e)
        {
            // 开始VS
            PlayerManager.Instance.EnableControl(true, true, true);

            // Resumes the AI paused by OnResultImpl under the same PVP reason, so AI runs only
            // between a real start and a result.
            StagePausePolicy.Instance.Resume(StagePausePolicy.Type.AI, StagePausePolicy.Reason.PVP);


            // Sets the start cooldown on the skills of every hero in HeroManager, not only the
            // fighters' heroes.
            var heroEnumer = HeroManager.Instance.GetEnumerator();
            while (heroEnumer.MoveNext())
            {
                var hero = heroEnumer.Current.Value;
                if (hero != null)
                {
                    hero.SetAllSkillStartCoolTime();
                }
            }

            var attackerRet = DataRun.Instance.pvp.attackerFightRoleInfo;
            var defenderRet = DataRun.Instance.pvp.defenderFightRoleInfo;
            var level = attackerRet.level;
            var attacker = PlayerManager.Instance.GetRemoteOrHost(attackerRet.playerId);
            var defender = PlayerManager.Instance.GetRemoteOrHost(defenderRet.playerId);
            // Both fighters must exist before their leader skills are equipped; these are cleared
            // again on exit.
            Global.Assert(attacker != null && defender != null);
            attacker.EquipLeaderSkill();
            defender.EquipLeaderSkill();
        }

        private void OnResultImpl(int result)
        {
            // Once the current turn is finished, later results are ignored, so event and fallback
            // reports cannot overwrite each other.
            if (Content.IsCurrentTurnFinished())
            {
                return;
            }

            // 清理怪物头衔
            UIMan.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>(
                (cmd) =>
                {
                    cmd.ClearMonsterTitle();
                });

            // Stores the result under the current turn index, which is the same index used on
            // entry to pick the fighters.
            Content.SetResult(Content.turn, result);

            // 采集战斗数据
            DungeonValidateManager.Instance.CollectValidateData();

            // Pausing AI for PVP stops the fighters from acting between the result and the next
            // turn's real start.
            StagePausePolicy.Instance.Pause(StagePausePolicy.Type.AI, StagePausePolicy.Reason.PVP);
        }
    }
}
