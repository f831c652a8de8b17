/*
 * Builds and drives the in-fight arena screen: when shown it reads the two fighters from
 * `DataRun.Instance.pvp`, fills the player panels, hero slots, leader, eidolon and tournament
 * widgets, and picks the first camera pose. `OnRefresh` with a started `Cmd` stamps the countdown
 * start. From then on `_OnLateUpdate` plays each leader's selection animation in turn, flips the
 * 3-2-1 objects, and fires `FightRealStart` once. Peak fights skip the 3-2-1 objects and fire
 * after a fixed delay instead. The shared `index` field links the three tutorial overrides:
 * `GetButton` picks a hero slot that the later two steps reuse.
 */
using UnityEngine;
using Metadata;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique.Cameras;

namespace CALTAVIA.Game
{
    public class GUIFightArena : GUIWindow 
    {
        /// <summary>
        /// Delay before a peak fight starts, measured from `_startTime`. `OnShow` overwrites this
        /// default with the configured value.
        /// </summary>
        private float _peakArenaStartTime = 2f;
        /// <summary>
        /// `float.MaxValue` keeps the elapsed time (`time - _startTime`) far below zero, so the
        /// countdown cannot progress until `OnRefresh` stamps a real start time.
        /// </summary>
        private float _startTime = float.MaxValue;  
        private bool _started = false;

        public GUIFightMainDungeonTime dungeonTimeCountdown;
        public GameObject[] go321Start;
        public GameObject btnPause;
        public Collider btnCamera;
        public GameObject tipArea;
        public GUIFightArenaPlayerInfo attacker;
        public GUIFightArenaPlayerInfo defender;
        public GUIArenaHeroInfo[] attackerHeros;
        public GUIArenaHeroInfo[] defenderHeros;
        public GUIArenaHeroInfo[] offBattleAttackerHeros;
        public GUIFightSwitchHero heroSwitch;
        public GUIFightLeaderSkill attackerLeaderSkill;
        public GUIFightLeaderSkill defenderLeaderSkill;
        public GUIFightMainAutoFight goAuto;
        public GUIFightAccelerate accelerateArea;
        public GUIFightSkip skipArea;

        public GameObject goTournament;
        public UILabel lbLeftRank;
        public UILabel lbLeftStarCredit;
        public UISprite spLeftStar;
        public UILabel  lbRightRank;
        public UILabel  lbRightStarCredit;
        public UISprite spRightStar;

        /// <summary>
        /// Next hero slot whose selection action is due. It counts from 0 up to `PartnerNum` and is
        /// reset whenever the countdown is restamped.
        /// </summary>
        private int _playingSelectionAction = 0;
        /// <summary>
        /// Delay from countdown start until slot 0's selection action plays.
        /// </summary>
        private float time1 = Config.arenaconst.startPlaySelectionActionTime;
        /// <summary>
        /// Gap added per slot after `time1`. For example, with `time1` = 1 and `time2` = 0.5, slot
        /// 0 plays after 1s and slot 1 after 1.5s.
        /// </summary>
        private float time2 = Config.arenaconst.playSelectionActionIntervalTime;
        private CameraMetadata[] poses = null;
        /// <summary>
        /// Hero slot chosen by `GetButton` for the "ClickSwitchSkill" tutorial and reused by
        /// `StartTutorialStep` and `DoTutorialStep`, so `GetButton` must run first.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Starts at -1 in `OnShow`, so the first `_OnClick_Camera` call advances it to pose 0.
        /// </summary>
        private int _currentCameraPoseIndex;
        public GUIFightEidolonCoupleSkill attackerEidolonCoupleSkill;
        public GUIFightEidolonCoupleSkill defenderEidolonCoupleSkill;

        // 明雷战斗是否显示宠物技能UI
        public GUIFightPetSkill leftPetSkill;
        public GUIFightPetSkill rightPetSkill;

        /// <summary>
        /// Show/refresh command for this window. `Started` tells `OnRefresh` to begin the
        /// countdown.
        /// </summary>
        public class Cmd : CmdBase
        {
            public bool Started = false;

            public Cmd()
            :base(CmdID.CmdFightArena)
            {
            }

            public void StartCountDown()
            {
                this.Started = true;
            }

        }

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(this.btnPause, OnClickPause);
            UIEventUtils.OnClick(this.btnCamera, _OnClick_Camera);

            AppMan appMan = Bean<AppMan>.Instance;
            // Subscribes to application focus changes. `OnBeforeDestroy` removes the same handler;
            // delegate equality compares target and method, so the new delegate instance used
            // there matches this one.
            appMan.ApplicationFocus = (FFAction<bool>)System.Delegate.Combine(appMan.ApplicationFocus, new FFAction<bool>(OnAppFocus));
        }

        protected override void OnShow()
        {
            base.OnShow();

            _peakArenaStartTime = Config.fightpeakarenaconst.peakPVPFightStartTime;
            var pvp = CALTAVIA.DataRun.Instance.pvp;
 
            // Without both fighter records nothing below is initialised, and the widgets keep
            // their previous state.
            if (pvp.attackerFightRoleInfo == null || pvp.defenderFightRoleInfo == null)
            {
                return;
            }

            var attackPlayer = PlayerManager.Instance.GetPlayer(pvp.attackerFightRoleInfo.playerId);
            var defendPlayer = PlayerManager.Instance.GetPlayer(pvp.defenderFightRoleInfo.playerId);
            Global.Assert(attackPlayer != null && defendPlayer != null);

            this.attacker.Init(attackPlayer, pvp.attackerFightRoleInfo.rank);
            _InitAttackerHero(attackPlayer);

            this.defender.Init(defendPlayer, pvp.defenderFightRoleInfo.rank);

            DungeonPlayType type;
            bool isPvpType;
            for (int i = 0; i < defenderHeros.Length; i++)
            {
                InitHeroInfo(this.defenderHeros[i], defendPlayer, i, false);
            }

            dungeonTimeCountdown.Init();

            type = StageManager.Instance.GetPlayType();
            isPvpType = DungeonPlayTypeUtility.IsPVP(type);

            attacker.SetActiveEx(isPvpType);
            defender.SetActiveEx(isPvpType);
            btnPause.SetActiveEx(true);

            // Reset before loading poses so the `_OnClick_Camera` call below lands on pose 0 of
            // the new pose set.
            _currentCameraPoseIndex = -1;
            poses = FightSettingMan.GetCameraPoses(type, StageManager.Instance.CurrentStage.template);

            // The camera button only appears when there are at least two poses to cycle through.
            btnCamera.SetActiveEx(!(poses == null || poses.Length < 2));
            _OnClick_Camera();
            if (attackerLeaderSkill != null)
            {
                attackerLeaderSkill.Show(attackPlayer.CurrentLeader, true);
            }

            if (defenderLeaderSkill != null)
            {
                defenderLeaderSkill.Show(defendPlayer.CurrentLeader, true);
            }
            // Eidolon couple skills are shown only in non-peak PVP, and `_OnLateUpdate` ticks them
            // under the same condition.
            if (StageManager.Instance.IsPVP() && !StageManager.Instance.IsPeakFight())
            {
                if (attackerEidolonCoupleSkill != null)
                {
                    attackerEidolonCoupleSkill.Show(attackPlayer);
                }

                if (defenderEidolonCoupleSkill != null)
                {
                    defenderEidolonCoupleSkill.Show(defendPlayer);
                }
            }
            else
            {
                attackerEidolonCoupleSkill.SetActiveEx(false);
                defenderEidolonCoupleSkill.SetActiveEx(false);
            }

            if (accelerateArea != null) accelerateArea.Init();
            if (skipArea != null) skipArea.Init();
            if(goAuto != null)
            {
                goAuto.Init();
                goAuto.SetActiveEx(!StageManager.Instance.IsTower());
            }

            // Only tournament play types show rank and star/credit info for both sides.
            if (type == DungeonPlayType.Tournament || type == DungeonPlayType.PeakTournament)
            {
                goTournament.SetActiveEx(true);

                _SetTournamentInfo(lbLeftRank, lbLeftStarCredit, spLeftStar, pvp.attackerFightRoleInfo);
                _SetTournamentInfo(lbRightRank, lbRightStarCredit, spRightStar, pvp.defenderFightRoleInfo);
            }
            else
            {
                goTournament.SetActiveEx(false);
            }
        }

        protected override void OnBeforeDestroy()
        {
            var appMan = Bean<AppMan>.Instance;
            appMan.ApplicationFocus = (FFAction<bool>)System.Delegate.Remove(appMan.ApplicationFocus, new FFAction<bool>(OnAppFocus));

            base.OnBeforeDestroy();
        }

        /// <summary>
        /// In tower stages any focus change, gained or lost, opens the pause window; in other
        /// stages the event is ignored.
        /// </summary>
        private void OnAppFocus(bool focus)
        {
            if (StageManager.Instance.IsTower())
            {
                OnClickPause();
            }
        }

        public override void OnClickLockBack()
        {
            OnClickPause();
        }

        private void OnClickPause()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFightPause.Cmd(), null, true);
        }

        /// <summary>
        /// Fills one side's tournament rank label, plus either a star count or a credit count.
        /// Tiers whose config has `max_star` 0 show credits and hide the star sprite. An unknown
        /// rank leaves all three widgets unchanged.
        /// </summary>
        private void _SetTournamentInfo(UILabel rank, UILabel num, UISprite star, FightRoleInfo info)
        {
            var conf = Bean<CALTAVIA.TournamentMan>.Instance.GetConfTournamentRank(info.tournamentRank);
            if (conf != null)
            {
                rank.SetLocalTextEx(conf.name);
                if (conf.max_star == 0)
                {
                    num.SetTextEx(Locale.L("arena_credit_cout_desc", info.tournamentCredit));
                    star.SetActiveEx(false);
                }
                else
                {
                    num.SetTextEx(Locale.L("arena_star_cout_desc", info.tournamentStar));
                    star.SetActiveEx(true);
                }
            }
        }
    
        /// <summary>
        /// Sets up the attacker's hero slots. Slots 0..`PartnerNum` are always bound to hero
        /// indices 0..`PartnerNum`. In tower stages the extra `attackerHeros` slots are hidden, and
        /// the `offBattleAttackerHeros` slots plus the hero switcher are shown; off-battle slot `i`
        /// maps to hero index `i + PartnerNum + 1` (if `PartnerNum` were 2, slot 0 maps to hero 3).
        /// Elsewhere the extra slots stay visible and map directly to hero index `i`.
        /// </summary>
        private void _InitAttackerHero(Player attackPlayer)
        {
            // Tower stages are the only ones that allow casting ultimate skills from these slots.
            var canCastUltiSkill = StageManager.Instance.IsTower();
            for (int i = 0; i < Player.PartnerNum + 1; i++)
            {
                InitHeroInfo(this.attackerHeros[i], attackPlayer, i, canCastUltiSkill);
            }

            for (int i = Player.PartnerNum + 1 ; i < attackerHeros.Length ; i++)
            {
                attackerHeros[i].SetActiveEx(!canCastUltiSkill);
            }

            for (int i = 0; i < offBattleAttackerHeros.Length; i++)
            {
                offBattleAttackerHeros[i].SetActiveEx(canCastUltiSkill);
            }

            heroSwitch.SetActiveEx(canCastUltiSkill);

            if (canCastUltiSkill)
            {
                for (int i = 0; i < offBattleAttackerHeros.Length; i++)
                {
                    InitHeroInfo(offBattleAttackerHeros[i], attackPlayer, i + Player.PartnerNum + 1, canCastUltiSkill);
                }

                heroSwitch.Init(attackPlayer);
            }
            else
            {
                for(int i = Player.PartnerNum + 1 ; i < attackerHeros.Length ; ++i)
                {
                    InitHeroInfo(attackerHeros[i], attackPlayer, i, canCastUltiSkill);
                    // Also activates the slot's parent object, which the per-slot `SetActiveEx`
                    // above does not touch.
                    if (attackerHeros[i] != null) attackerHeros[i].transform.parent.SetActiveEx(true);
                }
            }
        }

        /// <summary>
        /// Binds one hero panel and its skill buttons to hero `index` of `player`. Null panels are
        /// skipped. Skill buttons are initialised even when no hero exists at that index, but they
        /// only receive a skill when one does.
        /// </summary>
        private void InitHeroInfo(GUIArenaHeroInfo ui, Player player, int index, bool canCastUltiSkill)
        {
            if (ui == null) return;
            ui.heroInfo.Init(tipArea, canCastUltiSkill);
            ui.heroInfo.SetHeroIndex(player, index);

            if (ui.skills == null) return;

            var hero = player.GetHero(index);

            for (int i = 0; i < ui.skills.Length; i++)
            {
                ui.skills[i].Init(tipArea, player, index, i);
                if(hero != null)
                    ui.skills[i].SetSkill(hero.Data.ActiveSkills.GetItemEx(i));
            }
        }

        protected override void OnHide()
        {
            // Clearing the flag means the countdown logic in `_OnLateUpdate` runs again the next
            // time the window is used.
            _started = false;

            if (accelerateArea != null) accelerateArea.Destroy();
            dungeonTimeCountdown.Destroy();
        }

        protected override void OnRefresh()
        {
            // A `Cmd` whose `Started` is set restamps the countdown start and restarts the
            // selection-action sequence from slot 0.
            var cmd = GetCmd<Cmd>();
            if (cmd.Started)
            {
                this._startTime = StageManager.Instance.time;
                this._playingSelectionAction = 0;
            }
        }

        /// <summary>
        /// Plays the selection animation for hero slot `_playingSelectionAction` on every player,
        /// but only where that hero is a leader. The counter then advances, so each slot plays
        /// once, at `time1` + `time2` × slot seconds after the start.
        /// </summary>
        private void _PlaySelectionAction()
        {
            if (StageManager.Instance.time - _startTime > time1 + time2 * _playingSelectionAction)
            {
                foreach (var player in PlayerManager.Instance)
                {
                    var unit = player.Value.GetHero(_playingSelectionAction);
                    if (unit != null && unit.IsLeader())
                    {
                        unit.PlayAnimation(unit.Data.Conf.demo_selection_action, 0f, 0.2f, 1f, true);
                    }
                }

                ++_playingSelectionAction;
            }
        }

        /// <summary>
        /// Advances to the next camera pose, wrapping modulo the pose count, and applies its FOV,
        /// distance, offset and rotation with zero blend time. A null pose entry still consumes its
        /// index.
        /// </summary>
        private void _OnClick_Camera()
        {
            if (poses == null || poses.Length == 0) return;

            _currentCameraPoseIndex = (_currentCameraPoseIndex + 1) % poses.Length;

            var camera = poses[_currentCameraPoseIndex];
            if (camera == null)
            {
                return;
            }

            var sc = SmartCamera.Instance;
            sc.SetFOV(camera.fov, 0f);
            sc.SetFollowDistance(camera.CameraDistance, 0f);
            sc.SetFollowRelativePosition(camera.CameraOffsetPosition, 0f);
            sc.SetFollowRelativeRotation(Quaternion.Euler((Vector2)camera.CameraOffsetRotation), 0f);

            // Follow smoothing is zeroed for one `Tick(0)` so the camera snaps to the new pose,
            // and is then restored to its previous value.
            var smoothTime = sc.FollowSmoothTime;
            sc.FollowSmoothTime = 0f;
            sc.Tick(0f);
            sc.FollowSmoothTime = smoothTime;
        }

        protected override void _OnLateUpdate()
        {
            var delatTime = Time.deltaTime;

            attacker.LateTick (delatTime);
            defender.LateTick (delatTime);

            for (int i = 0; i < attackerHeros.Length; i++)
            {
                _TickHeroInfo(attackerHeros[i], delatTime);
            }

            for (int i = 0; i < defenderHeros.Length; i++)
            {
                _TickHeroInfo(defenderHeros[i], delatTime);
            }

            for (int i = 0; i < offBattleAttackerHeros.Length; i++)
            {
                _TickHeroInfo(offBattleAttackerHeros[i], delatTime);
            }

            heroSwitch.Tick();

            // Before the fight really starts, peak fights wait `_peakArenaStartTime` seconds;
            // other fights run the selection actions and the 3-2-1 display.
            if (!_started)
            {
                if (StageManager.Instance.IsPeakFight())
                {
                    if (StageManager.Instance.time - _startTime > _peakArenaStartTime)
                    {
                        _started = true;    
                        _startTime = StageManager.Instance.time;
                        StageEventManager.Instance.FireEvent(StageEventType.FightRealStart, StageEventManager.Usage.Immediate);
                    }
                }
                else
                {
                    // Whole seconds since the countdown start. It stays negative until `OnRefresh`
                    // stamps `_startTime`.
                    var delta = Mathf.FloorToInt(StageManager.Instance.time - _startTime);
                    if (_playingSelectionAction <= Player.PartnerNum)
                    {
                        _PlaySelectionAction();
                    }
                    // Shows only the element whose index equals the elapsed second. With three
                    // elements, seconds 0, 1 and 2 each show one, and second 3 shows none.
                    for (int i = 0; i < go321Start.Length; i++)
                    {
                        go321Start[i].SetActive(i == delta);
                    }

                    // The fight starts one second after the last element is hidden; with three
                    // elements that is at delta 4. `_startTime` is then restamped to mark the real
                    // start.
                    if (delta > go321Start.Length)
                    {
                        _started = true;
                        _startTime = StageManager.Instance.time;
                        StageEventManager.Instance.FireEvent(StageEventType.FightRealStart, StageEventManager.Usage.Immediate);
                    }
                }
            }

            dungeonTimeCountdown.Tick(delatTime);
            if (attackerLeaderSkill != null)
            {
                attackerLeaderSkill.Tick(delatTime);
            }
            if (defenderLeaderSkill != null)
            {
                defenderLeaderSkill.Tick(delatTime);
            }
            if (StageManager.Instance.IsPVP() && !StageManager.Instance.IsPeakFight())
            {
                if (attackerEidolonCoupleSkill != null)
                {
                    attackerEidolonCoupleSkill.Tick(delatTime);
                }
                if (defenderEidolonCoupleSkill != null)
                {
                    defenderEidolonCoupleSkill.Tick(delatTime);
                }
            }

            if (skipArea != null) skipArea.Tick(delatTime);
            if(goAuto != null)
            {
                goAuto.Tick(delatTime);
            }
        }

        /// <summary>
        /// Panels whose own active flag is off, such as hidden tower or extra slots, are not
        /// ticked.
        /// </summary>
        private void _TickHeroInfo(GUIArenaHeroInfo ui, float deltaTime)
        {
            if (!ui.gameObject.activeSelf) return;

            ui.heroInfo.Tick(deltaTime);
            if (ui.skills == null) return;
            for (int i = 0; i < ui.skills.Length; i++)
            {
                ui.skills[i].Tick();
            }
        }

        /// <summary>
        /// For "ClickSwitchSkill", returns the skill button of the host's first living hero among
        /// slots 0..`PartnerNum` and records that slot in `index`. If every hero is dead, `index`
        /// keeps its previous value.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickSwitchSkill")
            {
                var hostPlayer = PlayerManager.Instance.GetHostPlayer();
                for (int i = 0; i <= Player.PartnerNum; i++)
                {
                    var hero = hostPlayer.GetHero(i);
                    if (hero != null && !hero.HPIsZero())
                    {
                        index = i;
                        break;
                    }
                }
                return attackerHeros[index].heroInfo.btn.gameObject;
            }

            return null;
        }

        public override void StartTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickSwitchSkill")
            {
                var hero = PlayerManager.Instance.GetHostPlayer().GetHero(index);
                if(hero != null)
                {
                    // Fills the chosen hero's rage so the tutorial's ultimate-skill cast can go
                    // through.
                    hero.SetRage(Hero.MaxRage);
                }
            }
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickSwitchSkill")
            {
                attackerHeros[index].heroInfo.CastUltiSkill();
            }
        }
    }
}
