/*
 * Runs the end of a battle. On entry it finishes all animations, pauses AI, decides win or loss
 * from the constructor flag and the dungeon type, hides battle UI and silences GFX actions; on a
 * loss it plays the defeat animation at once. On the win path the tick drives a phase machine
 * timed in unscaled seconds: stop heroes, show first-clear drops, show eidolon progress, then play
 * the victory animation. Pause freezes the clock while a popup is open, and the popup's callback
 * picks the next phase. Exit undoes the AI pause, enemy killing and GFX silence, and logout and
 * several battle events send the game to GameBattleUnloadState.
 */
using System;
using UnityEngine;

using Unique;
using Unique.FSM;

using CALTAVIA.Fight;
using Client.Character;
using Anim;
using Metadata;

using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
    public class GameBattleResultState : GameFSMState
    {
        /// <summary>
        /// Win-path phases in the order _DoTick walks them; Pause holds the machine until a UI
        /// callback sets the next phase.
        /// </summary>
        private enum State
        {
            BossDeadEffect,
            ShowDropItem,
            TryShowEidolon,
            PickDropItem,
            ShowVictoryAction,
            End,
            Pause //用于掉落界面弹出
        }

        bool showWinEffect = false;//如果为true，则表示通过播放动画来结束战斗，默认是不会播放的
        /// <summary>
        /// Current phase; _OnEnter resets it so a reused instance starts again from the first
        /// phase.
        /// </summary>
        State state = State.BossDeadEffect;
        /// <summary>
        /// Unscaled seconds since entry; it does not advance while state is Pause or while
        /// Time.timeScale is 0.
        /// </summary>
        float elaspedTime = 0;
        float phase2Time = 3; //掉落物吸收时间
        float phase3Time = 4; //击飞掉落物时间
        float phase4Time = 5; //结算动作动画时间

        private DungeonPlayType dungeonType = DungeonPlayType.None;

        bool isWin = false;

        /// <summary>
        /// Phase deadlines are cumulative: with waitForDropItemTime 3, rageFlyingTime 1 and
        /// victoryActionTime 1, the deadlines are 3, 4 and 5 seconds.
        /// </summary>
        public GameBattleResultState(Game content, bool win) : base(content, GameFSMStateType.BattleResult)
        {
            ConfFight.EndEffect confi = Config.fight.endEffect;
            phase2Time = confi.waitForDropItemTime;
            phase3Time = phase2Time + Config.fight.loot.rageFlyingTime;
            phase4Time = phase3Time + confi.victoryActionTime;
            isWin = win;
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<Game>.State lastState)
        {
            foreach (var ins in Anim.AnimManager.Instance.GetPlayingControllers(Anim.AnimManager.FilterMode.All))
            {
                ins.Finish();//结算的时候，所有anim直接播放到最后
            }

            // AI stays paused for the whole result screen; _OnExit resumes it with the same type
            // and reason.
            StagePausePolicy.Instance.Pause(StagePausePolicy.Type.AI, StagePausePolicy.Reason.BattleEnd);

            dungeonType = DataRun.Instance.dungeons.LastDungeonPlayType;

            //组队随机副本：倒计时归零而Boss仍存活，按照胜利处理
            if (dungeonType == DungeonPlayType.TeamRandomDungeon)
            {
                HostPlayer player = PlayerManager.Instance.GetHostPlayer();
                //没倒计时，并且英雄不是死的时候，播放结算动画
                if (FightCoreMan.Instance.GetCountdown() > 0 && !player.IsDead())
                {
                    //走失败流程，但是弹出胜利结算界面
                    isWin = true;
                }
            }


            // Faction routine dungeons always take the win-effect path even when isWin is false.
            if (isWin || dungeonType == DungeonPlayType.FactionRoutineDungeon)
            {

                // Enemy killing is stopped in _OnExit through StopKillAllEnemys.
                Content.KillAllEnemys();//再kill一次，避免进入战斗NPC刷出来
                this.showWinEffect = true;

                LogMan.Log("Win! showWinEffect = true");
                _ChangeCitySavedData();
            }
            else
            {//战败
                // The defeat animation plays here, only when a role exists; with showWinEffect
                // false, _DoTick returns immediately, so the loss path has no timed phases.
                if (Bean<UserMan>.Instance.HasRole()) _PlayEndAnim(false);
                showWinEffect = false;
            
            }

            Unique.GFXManager.Instance.DestroyAllGFX();//战斗结束，自动清除战场所有gfx
            _HideUI();
            elaspedTime = 0;
            // GFX actions stay silenced until _OnExit clears the flag.
            GFXAction.Silence = true;

            state = State.BossDeadEffect;
        }

        void _ChangeCitySavedData()
        {
            // Stores the main-city return position only when CityMan exists and the stage template
            // names a main city ID above zero.
            if (Bean<CityMan>.Instance == null) return;

            StageTemplate stageTemplate = StageManager.Instance.CurrentStage.template;
            if (stageTemplate.mainCityStageID > 0)
            {
                Bean<CityMan>.Instance.SetMainTownSaveData(stageTemplate.mainCityStageID, (Vector3)stageTemplate.positionInMainCity);
            }
        }

        void _HideUI()
        {
            // PVP dungeons hide the arena fight UI; other types hide the main fight and play-mode
            // UI. The remaining commands are hidden in every case.
            if (DungeonPlayTypeUtility.IsPVP(dungeonType))
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightArena, null, false);
            else
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightMain, null, false);
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightPlayMode, null, false);
            }
               
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightTripleMain, null, true);
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdBattlePublicChatSimple, null, true);
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdPublicChatBattle, null, false);
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFightPause, null, false);
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdSkillUIEffect, null, false);
            
            // Two updates on the dynamic-info command: the first unregisters its stage events, the
            // second hides the host's round blood bar.
            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>((cmd) => {
                cmd.DisRegisterStageEvent();
            });
            Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>((cmd) => {
                cmd.HideHostPlayerBloodBar();//战斗结束之后隐藏战斗界面圆形血条
            });
        }

        protected override void _OnExit(Event e, FiniteStateMachine<Game>.State nextState)
        {
            Content.StopKillAllEnemys();
            StagePausePolicy.Instance.Resume(StagePausePolicy.Type.AI, StagePausePolicy.Reason.BattleEnd);

            GFXAction.Silence = false;
        }

        protected override FiniteStateMachine<Game>.State _DoEvent(Event e)
        {
            switch ((GameEventType)e.ID)
            {
                case GameEventType.UserLogout:
                case GameEventType.EnterBattle:
                case GameEventType.CompleteBattle:
                case GameEventType.InterruptBattle:
                    // Logout, a new battle entry, battle completion or interrupt all leave the
                    // result screen through the unload state.
                    return new GameBattleUnloadState(Content);
            }

            return base._DoEvent(e);
        }

        protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
        {
            if (!showWinEffect)
                return this;

            // Returning before the clock update keeps paused time from counting, so the phase
            // deadlines are measured without popup time.
            if (state == State.Pause)
            {
                return this;
            }

            if ( Time.timeScale > 0 )
            {
                // Dividing by timeScale recovers unscaled time: with deltaTime 0.01 and timeScale
                // 0.5, 0.02 seconds are added.
                float deltaTimeRaw = Time.deltaTime / Time.timeScale;
                elaspedTime += deltaTimeRaw;
            }


            // The first win tick runs this phase at once, with no wait: it stops every host hero
            // and destroys all sub casters, then waits for the phase-two deadline.
            if ( this.state == State.BossDeadEffect )
            {
                LogMan.Log("phase2 " + phase2Time);
                
                state = State.ShowDropItem;
                
                HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();

                hostPlayer.ForEachHero((Hero hero) => hero.StopMove());

                //销毁巫野蛮人所有辅助单位
                SubCasterManager.Instance.DestroyAllCaster();
            }
            else if ( elaspedTime > this.phase2Time )
            {
                // After phase two, the drop and eidolon steps run one per tick, and each may
                // switch to Pause; PickDropItem is reached only after both finish.
                if (state == State.ShowDropItem)
                {
                    ShowFirstDropItem();
                }
                else if (state == State.TryShowEidolon)
                {
                    ShowEidolonProgress();
                }
                else if ( elaspedTime > this.phase3Time )
                {
                    // After phase three, the victory animation starts once, and after phase four
                    // the machine settles in End, where this branch changes nothing more.
                    if ( this.state == State.PickDropItem )
                    {
                        LogMan.Log("phase4 " + this.phase4Time);
                        this.state = State.ShowVictoryAction;
                        this._PlayEndAnim(true);
                    }
                    else if ( elaspedTime > this.phase4Time )
                    {
                        if ( this.state == State.ShowVictoryAction )
                        {
                            this.state = State.End;
                        }
                    }
                }
            }
            return this;
        }

        private void ShowFirstDropItem()
        {
            LogMan.Log("phase3 " + this.phase3Time);
            
            //显示掉落界面UI
            if (StageManager.Instance.IsFirstComplete && StageManager.Instance.CurrentDungeonID > 0)
            {
                LogMan.Log("to ShowDropItemUI, pause = true");
                state = State.Pause;
                UnityFightUISystem.ShowDropItemUI(StageManager.Instance.CurrentDungeonID, () => { state = State.TryShowEidolon; LogMan.Log("pause = false"); });
            }
            else
            {
                state = State.TryShowEidolon;
            }
        }

        private void ShowEidolonProgress()
        {
            // When the eidolon advent should show, the state pauses until the UI node finish
            // callback moves it to PickDropItem; otherwise it moves on directly.
            if (EidolonUITool.ShouldShowEidolonAdventInBattle())
            {
                state = State.Pause;
                CALTAVIA.Unity.UINodeEventListener listener = new CALTAVIA.Unity.UINodeEventListener
                {
                    onNodeFinish = (CALTAVIA.Unity.UINodeEvent evt) =>
                    {
                        state = State.PickDropItem;
                    }
                };
                EidolonUITool.ShowEidolonAdventInBattle(listener);
            }
            else
            {
                state = State.PickDropItem;
            }
        }

        /// <summary>
        /// Prepares heroes, binds them as animation inputs p1, p2 and so on, picks an end animation
        /// ID from the result and dungeon type, then plays it with the host leader as animcaller.
        /// </summary>
        void _PlayEndAnim(bool win)
        {
            this._HeroPerformance(win);//写在这里是因为在playendanim几个if判断里都需要，而只需执行一遍

            int endAnimID = 0;

            FFAnimRuntimeContext context = new FFAnimRuntimeContext();
            Hero hero = Singleton<HeroManager>.Instance.GetHostLeader();

            if ( !StageManager.Instance.IsTripleRoomFight() )
            {
                HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
                PlayerFightStatistic statistic = Bean<FightStatisticMan>.Instance.GetSelfPlayerStatistic();
                var mvpUUID = statistic.GetMVPHero();
                var mvpHero = hostPlayer.GetHeroByUUID(mvpUUID);
                // In normal fights the MVP takes the leader's position and rotation and becomes
                // p1. With the leader at index 0 and the MVP at 1, the inputs are p1 = MVP, p2 =
                // hero 0, p3 = hero 2.
                if (mvpHero != null)
                {
                    //保证强制切换的时候，相机位置不偏
                    mvpHero.Position = hero.Position;
                    mvpHero.Rotation = hero.Rotation;
                    hero = mvpHero;
                }

                hero.Appear();
                context.AddInputResource("p1", hero.stageUnit);

                int indexAll = 2;
                for (int i = 0; i < Player.HeroNum; ++i)
                {
                    var tfHero = hostPlayer.GetHero(i);
                    if (tfHero != null && tfHero != hero)
                    {
                        tfHero.Appear();
                        context.AddInputResource(string.Format("p{0}", indexAll), tfHero.stageUnit);

                        ++indexAll;
                    }
                }
            }
            else
            {
                hero.Appear();
                context.AddInputResource("p1", hero.stageUnit);
                int indexAll = 2;
                // In triple-room fights, every other player's avatar that has a stage unit is
                // bound in enumeration order after the host leader.
                var itor = PlayerManager.Instance.GetEnumerator();
                while (itor.MoveNext())
                {
                    var curHero = itor.Current.Value.Avatar;
                    if (curHero != null && curHero != hero)
                    {
                        if (curHero.stageUnit != null)
                        {
                            curHero.Appear();
                            context.AddInputResource(string.Format("p{0}", indexAll), curHero.stageUnit);

                            ++indexAll;
                        }
                    }
                }
            }
            
            if ( win )
            {
                // A win uses the chosen hero's own MVP animation when the config enables it, else
                // the shared win animation. A loss picks dead or fail variants, with separate IDs
                // for PVP.
                if (Config.fight.endEffect.useNewMvpAnim)
                {
                    endAnimID = hero.Data.Conf.mvp_animId;
                } else
                {
                    endAnimID = Config.fight.endEffect.winAnimID;
                }
            }
            else
            {
                //被闪现的玩家也会调到这个状态，这个时候优先播放自己死了的动画
                if (PlayerManager.Instance.GetHostPlayer().IsDead())
                {
                    //死亡动作是统一的（龙穴/分身斗场
                    if (DungeonPlayTypeUtility.IsPVP(dungeonType))
                        endAnimID = Config.fight.endEffect.arenaDeadAnimID;
                    else
                        endAnimID = Config.fight.endEffect.deadAnimID;
                }
                else
                {
                    if (DungeonPlayTypeUtility.IsPVP(dungeonType))
                        endAnimID = Config.fight.endEffect.arenaFailAnimID;
                    else
                        endAnimID = Config.fight.endEffect.failAnimID;
                }
            }

            // animcaller is always the host leader, even when an MVP hero was bound as p1.
            context.AddInputResource("animcaller", Singleton<HeroManager>.Instance.GetHostLeader().stageUnit);
            LogMan.Log("Play end Anim " + endAnimID);
            AnimController.Play(endAnimID, context);

            Singleton<Client.StageAudioManager>.Instance.BattleComplete(win);
        }
                
        void _HeroPerformance( bool win )
        {
            // Each host hero loses foot GFX, processors and transformation; only on a win is its
            // FSM also reset.
            StageManager.Instance.MoveHostHeroToEndAnimPostion();

            var player = PlayerManager.Instance.GetHostPlayer();
            for ( int i = 0; i < Player.HeroNum; ++i )
            {
                var hero = player.GetHero(i);
                if ( hero == null)
                    continue;

                hero.Disable(CharacterViewFlag.FootGfx);
                hero.ClearProcessor();

                if (win)
                {
                    _ResetHeroFSM(hero);
                }

                hero.StopTransformation( false , true );
            }

            // On a PVP win, heroes not owned by the host player that are at zero HP are hidden.
            if (win && DungeonPlayTypeUtility.IsPVP(dungeonType))
            {
                var heroItor = Singleton<HeroManager>.Instance.GetEnumerator();
                while (heroItor.MoveNext())
                {
                    if (heroItor.Current.Value.GetOwnerPlayer() != player)
                    {
                        if(heroItor.Current.Value.HPIsZero())
                            heroItor.Current.Value.Visible = false;
                    }
                }

            }
        }

        void _ResetHeroFSM(Hero hero)
        {
            // A hero at zero HP is set to 1 HP before its FSM is reset, so no dead hero is left
            // with zero HP for the victory sequence.
            if (hero.HPIsZero()) hero.SetHP(1);
            hero.ResetFSM();
        }
    }
}
