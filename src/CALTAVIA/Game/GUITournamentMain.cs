/*
 * Drives the tournament main screen. It shows the season and daily countdowns, the challenge
 * count, battle records and award indicators, and places the player's model beside an opponent
 * slot that animates during matchmaking. OnInit reads config and wires the buttons once. OnShow
 * subscribes to TournamentMan and countdown events and then calls RefreshUI, and OnHide removes
 * the same handlers and destroys the model renderers. While matching, Update cycles random
 * opponent looks through two right-hand renderers until OnOpponentFind reports a real opponent or
 * CancelMatching ends the search. Season state is read again from TournamentMan on each refresh
 * rather than kept here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITournamentMain : GUIWindow
    {
        public UILabel                 seasonNameLabel;
        public GUICountdownLabel       seasonLabel;
        public GUICountdownLabel       dailyLabel;
        public Collider                taskBtn;
        public Collider                rankAwardBtn;
        public Collider                levelUpAwardBtn;
        public UINewIndicator          taskIndicator;
        public UINewIndicator          rankAwardIndicator;
        public UINewIndicator          levelUpAwardIndicator;
        public Collider                changeWarTroopBtn;
        public UILabel                 challengeCountLabel;
        public Collider                buyChallengeCountBtn;
        public GameObject              rootGameObject;
        public UIListView              battleRecords;
        public UIRenderToTexture       lRenderToTexture;
        /// <summary>
        /// Only slots 0 and 1 are ever used, through renderIndex and 1 - renderIndex, so at least
        /// two textures must be assigned.
        /// </summary>
        public UIRenderToTexture[]     rRenderToTextures;
        public GUITournamentRankView   rankView;
        public GUITournamentMatching   matchingView;
        public Collider                seasonRegulationBtn;
        public UILabel                 bo3FightpowerLabel;
        
        public GameObject              tutorialArea1;
        public GameObject              tutorialArea2;
        public GameObject              tutorialArea3;
        public GameObject              tutorialArea4;

        /// <summary>
        /// Wraps the battle record list each time it is read from TournamentMan; the same instance
        /// is passed back to battleRecords on every refresh.
        /// </summary>
        private readonly UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);
        /// <summary>
        /// Restore handles from HideWindowTemporarily; each one must be disposed exactly once,
        /// which is why RestoreUIWindows clears the list after disposing.
        /// </summary>
        private readonly List<IDisposable> hiddenWindows = new List<IDisposable>();

        private RemoteUserModelRender   leftModel;
        private RemoteUserModelRender[] rightModels;

        private Client.Character.DemoHero mainHero;

        /// <summary>
        /// Frames counted since the last opponent switch; compared against switchSpeed in Update
        /// and reset to 0 whenever a new opponent is built or the slot is reset.
        /// </summary>
        private int  counter;
        /// <summary>
        /// Which of the two right-hand renderers is visible; flips between 0 and 1, and the other
        /// slot is loaded in the background.
        /// </summary>
        private int  renderIndex;
        private bool isMatching;
        private bool gotOpponent;

        private static float                leftModelRotateAngle  = -45f;
        private static float                rightModelRotateAngle = 15f;
        private        ConfRoleCareer[]     careers;
        private        ConfRoleFace[]       confMaleFaces;
        private        ConfRoleFace[]       confFemaleFaces;
        private        ConfRoleHair[]       confMaleHairs;
        private        ConfRoleHair[]       confFemaleHairs;
        /// <summary>
        /// Previous random indexes, passed back to Rand.RandomInt so the next draw differs; -1
        /// matches no index, so after ResetOpponent the first draw has nothing to avoid.
        /// </summary>
        private        int                  lastCareer;   //上一次职业
        private        int                  lastHero;     //上一次英雄Model
        /// <summary>
        /// Frame threshold for the next opponent switch; set to 3 when matching starts and raised
        /// by 0.25 after each switch, so the cycling slows down the longer matching runs.
        /// </summary>
        private        float                switchSpeed;
        
        private const int ModelCount = 6;
        /// <summary>
        /// Shuffled on every show, and CreateRandomHero draws only from the first ModelCount
        /// entries, so the shuffle decides which models can appear during that visit.
        /// </summary>
        private int[] matchHeroModels;  //匹配的副将形象
        
        private readonly CountdownTextCustomizer dailyCountdownTextCustomizer = new CountdownTextCustomizer();
        private readonly CountdownTextCustomizer seasonCountdownTextCustomizer = new CountdownTextCustomizer();

        /// <summary>
        /// Currency bar configuration for this screen; its CmdID is also the window that
        /// HideUIWindows hides during matching.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdTournamentCommonCurrency)
            {
                regulationCallBack = UIRegulationMan.ShowTournamentRegulation;
                info = GUICommonCurrency.LayoutTournamentCurrency;
            }
        }
        
        /// <summary>
        /// Config must be loaded before InitUI and the event wiring, because the random-opponent
        /// arrays are used as soon as matching can start.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            InitConf();
            InitUI();
            InitUIEvent();
        }

        private void InitUI()
        {
            leftModel = new RemoteUserModelRender();
            leftModel.InitUI(lRenderToTexture);

            // One renderer per right texture, created in the same order as the textures so the
            // indexes match.
            rightModels = new RemoteUserModelRender[rRenderToTextures.Length];
            for (var i = 0; i < rRenderToTextures.Length; i++)
            {
                var rightModel = new RemoteUserModelRender();
                rightModel.InitUI(rRenderToTextures[i]);
                rightModels[i] = rightModel;
            }

            // Starts in the idle state: only the enter button is visible until matching begins.
            matchingView.enterBtn.SetActiveEx(true);
            matchingView.cancelBtn.SetActiveEx(false);
            
            // The labels format their remaining time through these customizers, whose locale key
            // is switched later by the refresh methods.
            dailyLabel.Customizer = dailyCountdownTextCustomizer;
            seasonLabel.Customizer = seasonCountdownTextCustomizer;
        }

        private void InitUIEvent()
        {
            UIEventUtils.OnClick(taskBtn,                OnClickTask);
            UIEventUtils.OnClick(rankAwardBtn,           OnClickRankAward);
            UIEventUtils.OnClick(levelUpAwardBtn,        OnClickLevelUpAward);
            UIEventUtils.OnClick(changeWarTroopBtn,      OnClickChangeWarTroop);
            UIEventUtils.OnClick(buyChallengeCountBtn,   OnBuyChallengeCount);
            UIEventUtils.OnClick(matchingView.enterBtn,  OnClickEnter);
            UIEventUtils.OnClick(matchingView.cancelBtn, CancelMatching);
            UIEventUtils.OnClick(rankView.showRegulation, UIRegulationMan.ShowTournamentRegulation);
            UIEventUtils.OnClick(seasonRegulationBtn, UIRegulationMan.ShowTournamentSeasonRegulation);
        }
        
        private void InitConf()
        {
            // If the tournament config or its hero list is missing, matchHeroModels stays null and
            // CreateRandomHero returns null.
            if (Config.tournamentconst != null && Config.tournamentconst.match_hero_models != null)
            {
                matchHeroModels = Config.tournamentconst.match_hero_models.ToArray();
            }
            
            //生成随机玩家用
            careers      = Config.ReadFullDict<ConfRoleCareer>().Values.ToArray();
            // Faces and hairs are split by gender once here so CreateRandomRole can pick a
            // matching look without filtering on every switch.
            confMaleFaces  = Config.ReadFullDict<ConfRoleFace>().Values.Where(faces => faces.gender == Gender.GENDERTYPE_MALE).ToArray();
            confFemaleFaces = Config.ReadFullDict<ConfRoleFace>().Values.Where(faces => faces.gender == Gender.GENDERTYPE_FEMALE).ToArray();
            confMaleHairs  = Config.ReadFullDict<ConfRoleHair>().Values.Where(hairs => hairs.gender == Gender.GENDERTYPE_MALE).ToArray();
            confFemaleHairs = Config.ReadFullDict<ConfRoleHair>().Values.Where(hairs => hairs.gender == Gender.GENDERTYPE_FEMALE).ToArray();
        }

        /// <summary>
        /// NORMAL seasons clear the label and BO3 seasons show the player's fight power; any other
        /// season type leaves the label as it was.
        /// </summary>
        private void RefreshBo3Fightpower()
        {
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    // 无战力
                    bo3FightpowerLabel.SetTextEx(string.Empty);
                    break;
                case SeasonType.BO3:
                    bo3FightpowerLabel.SetTextEx(Locale.L("ui.tournament.match.my.bo3.fightpower", Bean<TopArenaMan>.Instance.GetPlayerFightPower()));
                    break;
            }
        }

        private void OnBuyChallengeCount()
        {
            if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen())
            {
                // Any season type other than NORMAL uses the BO3 shop entry.
                var shopHideID = Bean<TournamentMan>.Instance.GetCurrenSeasonType() == SeasonType.NORMAL
                        ? Config.tournamentconst.challengeCountShopHideID
                        : Config.tournamentconst.challengeBo3CountShopHideID;
                var cmd = new GUIShopBuyTimes.Cmd(shopHideID);
                cmd.showXBtn = true;
                Bean<UIMan>.Instance.NavigateShow(cmd);    
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.match.season.notopen"));
            }
        }

        private void OnClickChangeWarTroop()
        {
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, Config.tournamentconst.dungeon_id);
                    break;
                case SeasonType.BO3:
                    // The fight power label is refreshed when the formation screen closes, so it
                    // shows the formation just saved.
                    Bean<UIMan>.Instance.NavigateShow(new CmdUniversal(CmdID.CmdPeakTournamentAdjustFormation), new UINodeEventListener
                    {
                        onNodeFinish = evt => RefreshBo3Fightpower()
                    });
                    break;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: season open, today's fight window, remaining challenges
        /// (with none left the buy dialog opens instead), and for BO3 seasons a legal attack
        /// formation.
        /// </summary>
        private void OnClickEnter()
        {
            if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen())
            {
                if (Bean<TournamentMan>.Instance.CanFight())
                {
                    if (Bean<TournamentMan>.Instance.GetChallengeCount() > 0)
                    {
                        // 普通赛季直接匹配，bo3赛季须检测自己的阵容是否合法
                        if (Bean<TournamentMan>.Instance.GetCurrenSeasonType() == SeasonType.NORMAL || Bean<TopArenaMan>.Instance.IsAttackerFormationLegal())
                        {
                            // gotOpponent is cleared so Update starts cycling opponents, and
                            // switchSpeed starts at 3 frames between switches.
                            gotOpponent = false;
                            isMatching  = true;
                            switchSpeed = 3f;
                            rankView.tween.PlayForward();
                            matchingView.tween.PlayForward();
                            matchingView.StartCounting();
                            // Each successful start adds one hidden-window handle; CancelMatching
                            // or OnHide restores it.
                            HideUIWindows();
                        }
                        else
                        {
                            UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.zhenrong.is.null"));
                        }
                    }
                    else
                    {
                        OnBuyChallengeCount();
                    }
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.match.today.notopen"));
                }
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.match.season.notopen"));
            }
        }

        /// <summary>
        /// After the reward dialog opens, matching is cancelled so the view returns to its idle
        /// layout and hidden windows come back.
        /// </summary>
        private void OnCleanoutFinished(List<ConfBonus> bonuses)
        {
            DialogCreator.ShowGetItemDialog(bonuses);
            CancelMatching();
        }

        /// <summary>
        /// Order mirrors OnClickEnter in reverse: matching stops, the opponent slot returns to the
        /// darkened placeholder, the tweens play back and the currency bar is restored.
        /// </summary>
        private void CancelMatching()
        {
            isMatching = false;
            ResetOpponent();
            rankView.tween.PlayReverse();
            matchingView.tween.PlayReverse();
            matchingView.CancelCounting();
            RestoreUIWindows();
        }

        private void OnClickLevelUpAward()
        {
            if (Bean<TournamentMan>.Instance.GetCurrentSeason() != null)
            {
                // The level-up indicator is recomputed when the opened screen finishes, so claimed
                // awards clear it.
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTournamentRankList), new UINodeEventListener { onNodeFinish = e => RefreshLevelUpIndicator() });    
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.match.season.notopen"));
            }
        }

        private void OnClickRankAward()
        {
            if (Bean<TournamentMan>.Instance.GetCurrentSeason() != null)
            {
                var infoStr = string.Empty;
                if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen())
                {
                    // While the season is open, the notice shows the season end_date moved later
                    // by statement_time's seconds, formatted as month.day hour:minute.
                    var endTime = Bean<TimeMan>.Instance.ServerTime(Bean<TimeMan>.Instance.ServerUtcTime(Bean<TournamentMan>.Instance.GetCurrentSeason().end_date) + Config.tournamentconst.statement_time.Seconds, "MM.dd HH:mm");
                    infoStr     = Locale.L("ui.tournament.leaderboard.notice1", endTime);
                }
                else if (Bean<TournamentMan>.Instance.GetNextSeason() != null)
                {
                    var beginTime = Bean<TimeMan>.Instance.ServerTime(Bean<TimeMan>.Instance.ServerUtcTime(Bean<TournamentMan>.Instance.GetNextSeason().begin_date), "MM.dd HH:mm");
                    infoStr = Locale.L("ui.tournament.leaderboard.notice2", beginTime);
                }
                else
                {
                    infoStr = string.Empty;
                }
                Bean<UIMan>.Instance.NavigateShow(new GUIInnerTopRankingList.CmdShowCrossServerPlayerInfo(CmdID.CmdTournamentLeaderboard, CmdID.CmdTournamentLeaderboardSimplePlayerInfo, new []{ (int)RankingType.RankingTournamentCrossServer})
                {
                    LocaleTipStr = new [] { infoStr }    
                });    
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.match.season.notopen"));
            }
        }

        private void OnClickTask()
        {
            if (Bean<TournamentMan>.Instance.GetCurrentSeason() != null)
            {
                // The mission indicator is recomputed when the mission list closes.
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTournamentMissionList), new UINodeEventListener { onNodeFinish = e => RefreshMissionIndicator()});    
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.tournament.mission"));
            }
        }

        /// <summary>
        /// 根据服务器数据刷新UI
        /// </summary>
        private void RefreshUI()
        {
            // Countdowns are refreshed first, then labels and indicators are cleared so that a
            // missing season leaves no stale values.
            RefreshSeasonCountdown();
            
            RefreshDailyCountdown();

            seasonNameLabel.SetTextEx(string.Empty);
            taskIndicator.Set(false);
            rankAwardIndicator.Set(false);
            levelUpAwardIndicator.Set(false);
            // With a season, OnStatusUpdate turns the root back on and fills the labels; without
            // one the whole tournament body stays hidden.
            if (Bean<TournamentMan>.Instance.GetCurrentSeason() != null)
            {
                OnStatusUpdate();
                battleRecords.ScrollToLast();
                // The rank request happens only while the season is open, and its result is handed
                // to TournamentMan.SetRanking.
                if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen())
                {
                    Bean<TopRankingListMan>.Instance.RequestMyRank(RankingType.RankingTournamentCrossServer, Bean<TournamentMan>.Instance.SetRanking);    
                }
            }
            else
            {
                rootGameObject.SetActiveEx(false);
            }

            var roleRun = Singleton<DataRun>.Instance.role;
            // The player's own appearance and main hero build the left model; the -1 id is the
            // same value CreateRandomRole uses for generated looks.
            var playerInfo = new PlayerInfo(-1)
            {
                CareerId = roleRun.careerId,
                FaceStyle = roleRun.face_id,
                HairStyle = roleRun.hair_id,
                HairColorID = roleRun.hair_color_id,
                HeroId = Bean<HeroMan>.Instance.GetMain().cfgId
            };
            mainHero = new DemoHero(playerInfo, LayerConstants.HeroLayer, false, false, true);
            leftModel.Show(mainHero, CharacterActionType.ACTION_STAND);
            mainHero.Rotate(leftModelRotateAngle);
            // renderIndex is reset to 0 before ResetOpponent so the placeholder lands in slot 0
            // and slot 1 is hidden.
            renderIndex = 0;
            isMatching = false;
            ResetOpponent();
            matchingView.Reset();
        }

        /// <summary>
        /// Open season counts down to its end_date; closed season with a next one counts down to
        /// that begin_date; otherwise the label stops and shows the not-found text.
        /// </summary>
        private void RefreshSeasonCountdown()
        {
            if (Bean<TournamentMan>.Instance.GetCurrentSeason() != null)
            {
                if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen())
                {
                    seasonCountdownTextCustomizer.locale = "ui.tournament.main.seasonDuration.end";
                    // The remaining time is the season's end converted through ServerUtcTime,
                    // minus TimeMan.Now.
                    seasonLabel.Begin(Bean<TimeMan>.Instance.ServerUtcTime(Bean<TournamentMan>.Instance.GetCurrentSeason().end_date) - Bean<TimeMan>.Instance.Now);
                }
                else if (Bean<TournamentMan>.Instance.GetNextSeason() != null)
                {
                    seasonCountdownTextCustomizer.locale = "ui.tournament.main.seasonDuration.start";
                    seasonLabel.Begin(Bean<TimeMan>.Instance.ServerUtcTime(Bean<TournamentMan>.Instance.GetNextSeason().begin_date) - Bean<TimeMan>.Instance.Now);
                }
                else
                {
                    seasonLabel.End();
                    seasonLabel.SetIdleText(Locale.L("ui.tournament.main.seasonDuration.notfound"));
                }
            }
            else
            {
                seasonLabel.End();
                seasonLabel.SetIdleText(Locale.L("ui.tournament.main.seasonDuration.notfound"));
            }
        }

        /// <summary>
        /// Inside today's window the label counts to the window's end and message polling starts;
        /// before a later window today it counts to that start and polling stops; when today is
        /// done or the season is closed it shows the daily open time and polling stops.
        /// </summary>
        private void RefreshDailyCountdown()
        {
            if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen())
            {
                long nextTime;
                if (Bean<TournamentMan>.Instance.CanFight(out nextTime))
                {
                    dailyCountdownTextCustomizer.locale = "ui.tournament.main.dailyOpenTime.end";
                    // nextTime is compared with TimeOfDay, so it is a time of day rather than a
                    // full timestamp.
                    dailyLabel.Begin(nextTime - Bean<TimeMan>.Instance.TimeOfDay());
                    Bean<TournamentMan>.Instance.StartGetMessages();
                }
                else if (!Bean<TournamentMan>.Instance.IsTodayFinished(out nextTime))
                {
                    dailyCountdownTextCustomizer.locale = "ui.tournament.main.dailyOpenTime.start";
                    dailyLabel.Begin(nextTime - Bean<TimeMan>.Instance.TimeOfDay());
                    Bean<TournamentMan>.Instance.StopGetMessages();
                }
                else // 已经全部结束
                {
                    dailyLabel.End();
                    dailyLabel.SetIdleText(Locale.L("ui.tournament.open.dailytime", Bean<TournamentMan>.Instance.GetDailyOpenTime()));
                    Bean<TournamentMan>.Instance.StopGetMessages();
                }
            }
            else
            {
                dailyLabel.End();
                dailyLabel.SetIdleText(Locale.L("ui.tournament.open.dailytime", Bean<TournamentMan>.Instance.GetDailyOpenTime()));
                Bean<TournamentMan>.Instance.StopGetMessages();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Each handler added here is removed in OnHide; showing the window again without
            // hiding it would add them twice.
            Bean<TournamentMan>.Instance.OnStatusUpdate += OnStatusUpdate;
            Bean<TournamentMan>.Instance.OnAddRecord += OnAddRecord;
            Bean<TournamentMan>.Instance.OnOpponentFind += OnOpponentFind;
            Bean<TournamentMan>.Instance.OnCleanoutFinished += OnCleanoutFinished;

            // 这里调用, 防止进入该界面时弹出排行奖励提示框, 遮挡后续引导
            Bean<TournamentMan>.Instance.TryCommitSync();

            dailyLabel.TimeDue += OnDailyLabelCooldownTimeDue;
            seasonLabel.TimeDue += OnSeasonLabelCooldownTimeDue;

            // The shuffle runs before RefreshUI so a new set of hero models is in play for this
            // visit.
            RefreshMatchHeroModels();
            RefreshUI();
            
            // Delayed 0.1 seconds and passed true as the last argument; a forced tutorial for this
            // screen wins, and only if none starts are waiting steps keyed to this page tried.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, delegate {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TOURNAMENT))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTournamentShow");
            }, true);
        }

        /// <summary>
        /// Fires when the daily countdown reaches zero, so the label moves to its next state, such
        /// as from "starts in" to "ends in".
        /// </summary>
        private void OnDailyLabelCooldownTimeDue(object sender, EventArgs e)
        {
            RefreshDailyCountdown();
        }

        /// <summary>
        /// A season boundary can also change the daily state, so both countdowns are recomputed and
        /// a sync with TournamentMan is attempted.
        /// </summary>
        private void OnSeasonLabelCooldownTimeDue(object sender, EventArgs e)
        {
            RefreshSeasonCountdown();
            RefreshDailyCountdown();
            Bean<TournamentMan>.Instance.TryCommitSync();
        }

        protected override void OnHide()
        {
            // Restores any window hidden by matching in case the screen closes while matching is
            // still running.
            RestoreUIWindows();
            Bean<TournamentMan>.Instance.OnStatusUpdate -= OnStatusUpdate;
            Bean<TournamentMan>.Instance.OnAddRecord -= OnAddRecord;
            Bean<TournamentMan>.Instance.OnOpponentFind -= OnOpponentFind;
            Bean<TournamentMan>.Instance.OnCleanoutFinished -= OnCleanoutFinished;

            dailyLabel.TimeDue -= OnDailyLabelCooldownTimeDue;
            seasonLabel.TimeDue -= OnSeasonLabelCooldownTimeDue;

            // Stops message polling that RefreshDailyCountdown may have started, since the daily
            // label no longer updates after hiding.
            Bean<TournamentMan>.Instance.StopGetMessages();
            // Renderers are destroyed here, but InitUI (run once in OnInit) is what creates them.
            leftModel.Destroy();
            
            foreach (var rightModel in rightModels)
            {
                rightModel.Destroy();
            }
            
            base.OnHide();
        }

        /// <summary>
        /// Records added during a visit replace the list contents and keep the newest entry in
        /// view.
        /// </summary>
        private void OnAddRecord()
        {
            provider.Set(Bean<TournamentMan>.Instance.GetBattleRecords());
            battleRecords.SetData(provider);
            battleRecords.ScrollToLast();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

        /// <summary>
        /// Only the visible right renderer is updated each frame; the hidden one just holds the
        /// look loaded for the next switch.
        /// </summary>
        private void Update()
        {
            leftModel.UpdateDemoPlayer();
            rightModels[renderIndex].UpdateDemoPlayer();

            // Cycling stops once an opponent is found, and never runs on memory-limited Android
            // devices, where the darkened placeholder stays.
            if (isMatching && !gotOpponent && !Singleton<FightExteranlAPI>.Instance.IsLimitMemoryAndroidDevice())
            {
                counter++;
                // counter is an int checked against a float, so thresholds 3, 3.25, 3.5, 3.75 and
                // 4 need 3, 4, 4, 4 and 4 frames, and 4.25 needs 5.
                if (counter >= switchSpeed)
                {
                    switchSpeed += 0.25f;
                    RebuildOpponent();
                }
            }
        }

        /// <summary>
        /// Double-buffered: after the flip, the new look is loaded into the now hidden slot while
        /// the slot loaded on the previous switch becomes visible. Starting at 0, the first call
        /// shows slot 1 and loads slot 0, and the next shows slot 0 and loads slot 1.
        /// </summary>
        private void RebuildOpponent()
        {
            counter = 0;
            renderIndex = 1 - renderIndex;
            DemoHero hero = null;

            // The random value is compared with match_hero_model_probability to choose between a
            // configured hero model and a random player look; without tournament config a player
            // look is always used.
            var randomResult = Rand.Random();
            //有几率取到副将资源表
            if (Config.tournamentconst != null && (randomResult < Config.tournamentconst.match_hero_model_probability))
            {
                hero = CreateRandomHero();
            }
            else
            {
                hero = CreateRandomRole();    
            }
            
            rightModels[1 - renderIndex].Show(hero, CharacterActionType.ACTION_STAND);
            hero.Rotate(rightModelRotateAngle);
            rightModels[renderIndex].SetActive(true);
            rightModels[1 - renderIndex].SetActive(false);
        }

        /// <summary>
        /// Puts the player's own look, darkened, in the visible slot as the "no opponent yet"
        /// placeholder and hides the other slot.
        /// </summary>
        private void ResetOpponent()
        {
            var roleRun = Singleton<DataRun>.Instance.role;
            var playerInfo = new PlayerInfo(-1)
            {
                CareerId = roleRun.careerId,
                FaceStyle = roleRun.face_id,
                HairStyle = roleRun.hair_id,
                HairColorID = roleRun.hair_color_id,
                HeroId = Bean<HeroMan>.Instance.GetMain().cfgId
            };
            var npcHero = new DemoHero(playerInfo, LayerConstants.UIModelLayer, false, false, true);
            rightModels[renderIndex].Show(npcHero, CharacterActionType.ACTION_STAND);
            npcHero.Rotate(rightModelRotateAngle);
            rightModels[renderIndex].SetDraken();
            rightModels[renderIndex].SetActive(true);
            rightModels[1 - renderIndex].SetActive(false);
            counter = 0;
            lastHero = -1;
            lastCareer = -1;
        }

        private void OnOpponentFind(bool skipable, FightRoleInfo fightRoleInfo)
        {
            
            // A null opponent ends matching the same way the cancel button does.
            if (fightRoleInfo == null)
            {
                CancelMatching();
                return;
            }
            
            // Once matched, the left model switches to its selection pose and the real opponent
            // replaces whatever random look is visible.
            if (isMatching)
            {
                matchingView.ReadyToGo(skipable, fightRoleInfo);
                gotOpponent = true;
                leftModel.Show(mainHero, CharacterActionType.ACTION_SELECTION);
                // Only the first entry of dataHeros decides the model; with no entries the last
                // random look stays visible.
                if (fightRoleInfo.dataHeros != null && fightRoleInfo.dataHeros.Count > 0)
                {
                    DemoHero hero = null;
                    var heroData = fightRoleInfo.dataHeros[0];
                    // A main hero is rendered with the opponent's career, face, hair and hair
                    // colour; any other hero is built from its ConfHero row and skipped if that
                    // row is missing.
                    if (heroData.IsMainHero)
                    {
                        PlayerInfo playerInfo = new PlayerInfo(fightRoleInfo.roleId)
                        {
                            CareerId = fightRoleInfo.careerId,
                            FaceStyle = fightRoleInfo.faceStyleId,
                            HairStyle = fightRoleInfo.hairStyleId,
                            HairColorID = fightRoleInfo.hairColorId,
                            HeroId = heroData.cfgId
                        };
                        hero = new DemoHero(playerInfo, LayerConstants.UIModelLayer, false, false, true);
                    }
                    else 
                    {
                        ConfHero cfgHero = Config.Get<ConfHero>(heroData.cfgId);
                        if (cfgHero != null)
                        {
                            hero = new DemoHero(cfgHero, LayerConstants.UIModelLayer, false, false, true);
                        }
                    }

                    if (hero != null)
                    {
                        rightModels[renderIndex].Show(hero, CharacterActionType.ACTION_SELECTION);
                        hero.Rotate(rightModelRotateAngle);    
                    }
                }
            }
            else
            {
                LogMan.Error("未匹配时收到了OpponentFineRe");
            }
        }
        
        /// <summary>
        /// Returns null when no careers are configured or the chosen entry is null; otherwise picks
        /// a career that differs from the last pick.
        /// </summary>
        private DemoHero CreateRandomRole()
        {
            if (careers != null && careers.Length > 0)
            {
                lastCareer = Rand.RandomInt(0, careers.Length, lastCareer);
                ConfRoleCareer career = careers[lastCareer];
                if (career != null)
                {
                    var playerInfo = new PlayerInfo(-1)
                    {
                        CareerId = career.id,
                        HeroId = career.hero_id
                    };
                
                    // Face, hair and hair colour index come from the gender-matched arrays; the
                    // colour index lies in 0 to the hair's diy_colors count. A career of any other
                    // gender gets no face or hair set.
                    if (career.gender == Gender.GENDERTYPE_MALE)
                    {
                        var face    = confMaleFaces[Rand.RandomInt(0, confMaleFaces.Length)];
                        var hair    = confMaleHairs[Rand.RandomInt(0, confMaleHairs.Length)];
                        playerInfo.FaceStyle = face.id;
                        playerInfo.HairStyle = hair.id;
                        playerInfo.HairColorID = Rand.RandomInt(0, hair.diy_colors.Length);
                    }
                    else if (career.gender == Gender.GENDERTYPE_FEMALE)
                    {
                        var face = confFemaleFaces[Rand.RandomInt(0, confFemaleFaces.Length)];
                        var hair = confFemaleHairs[Rand.RandomInt(0, confFemaleHairs.Length)];
                        playerInfo.FaceStyle = face.id;
                        playerInfo.HairStyle = hair.id;
                        playerInfo.HairColorID = Rand.RandomInt(0, hair.diy_colors.Length);
                    }
                    return new DemoHero(playerInfo, LayerConstants.HeroLayer, false, false, true);
                }
            }
            return null;
        }

        /// <summary>
        /// 设置随机顺序
        /// </summary>
        private void RefreshMatchHeroModels()
        {
            if (matchHeroModels != null && matchHeroModels.Length > 0)
            {
                Rand.ShuffleInPlace(matchHeroModels);
            }
        }

        /// <summary>
        /// 创建副将
        /// </summary>
        private DemoHero CreateRandomHero()
        {
            if (matchHeroModels != null && matchHeroModels.Length > 0)
            {
                // The third argument keeps the previous index from being drawn again, so two
                // switches in a row never show the same model. The range is ModelCount (6), or the
                // array length when match_hero_models holds fewer entries.
                lastHero = Rand.RandomInt(0, Math.Min(ModelCount, matchHeroModels.Length), lastHero);//每次不重复
                int cfgHeroID = matchHeroModels[lastHero];
                var cfg = Config.Get<ConfHero>(cfgHeroID);
                if (cfg != null)
                {
                    // Looks the config up a second time instead of reusing cfg; both calls use the
                    // same id.
                    return new DemoHero(Config.Get<ConfHero>(cfgHeroID), LayerConstants.HeroLayer, false, false, true);
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the body, tells TournamentMan the screen is open, then refreshes every view from
        /// its current data.
        /// </summary>
        private void OnStatusUpdate()
        {
            rootGameObject.SetActiveEx(true);
            Bean<TournamentMan>.Instance.EnterTournamentUI();
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    seasonNameLabel.SetTextEx(Locale.L("ui.tournament.main.season.normal"));
                    break;
                case SeasonType.BO3:
                    seasonNameLabel.SetTextEx(Locale.L("ui.tournament.main.season.bo3"));
                    break;
            }

            RefreshSeasonCountdown();
            RefreshDailyCountdown();
            rankView.ConfigRank();
            challengeCountLabel.SetTextEx(Bean<TournamentMan>.Instance.GetChallengeCount());
            RefreshMissionIndicator();
            RefreshLevelUpIndicator();
            // Records are compressed before they are read, so the list below shows the compressed
            // set.
            Bean<TournamentMan>.Instance.CompressBattleRecords();
            provider.Set(Bean<TournamentMan>.Instance.GetBattleRecords());
            battleRecords.SetData(provider);
            RefreshBo3Fightpower();
            // The season id is stored locally before the tip opens, so the tip shows at most once
            // per season on this device even if it is closed right away.
            if (Bean<TournamentMan>.Instance.CurrentSeasonIsOpen()
                    && Bean<SettingsMan>.Instance.dataSaveLocal.displayLastTournamentRank != Bean<TournamentMan>.Instance.GetCurrentSeason().id)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.displayLastTournamentRank = Bean<TournamentMan>.Instance.GetCurrentSeason().id;
                Bean<SettingsMan>.Instance.SaveLocal();
                var confTournamentRank = Bean<TournamentMan>.Instance.GetLastSeasonRank();
                // The tip only opens when last season's rank exists and its next_season_init_rank
                // points to a known rank.
                if (confTournamentRank != null && Bean<TournamentMan>.Instance.GetConfTournamentRank(confTournamentRank.next_season_init_rank) != null)
                {
                    Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTournamentTip));
                }
            }
        }

        private void RefreshMissionIndicator()
        {
            taskIndicator.Set(Bean<TournamentMan>.Instance.HasMissionAward());
        }

        private void RefreshLevelUpIndicator()
        {
            levelUpAwardIndicator.Set(Bean<TournamentMan>.Instance.HasRankAward());
        }

        private void HideUIWindows()
        {
            // The returned handle undoes the hide when disposed; see RestoreUIWindows.
            hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdTournamentCommonCurrency, true));
        }

        private void RestoreUIWindows()
        {
            for (var i = 0; i < hiddenWindows.Count; ++i)
            {
                hiddenWindows[i].Dispose();
            }
            // Clearing after disposal lets CancelMatching and OnHide both call this without
            // disposing a handle twice.
            hiddenWindows.Clear();
        }
        
        /// <summary>
        /// Wraps the countdown text in the current locale key, passing the remaining time as the
        /// format argument; changing locale switches the wording without restarting the label.
        /// </summary>
        private class CountdownTextCustomizer : GUICountdownLabel.PostCustomizer
        {
            public string locale;
            
            public override string Customize(string remainingTimeText, TimeSpan remaining)
            {
                return Locale.L(locale, remainingTimeText);
            }
        }
        
        #region 新手引导
        /// <summary>
        /// Maps tutorial aliases to the objects they highlight; unknown aliases, or a missing enter
        /// button, return null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == GUITexts.IntroduceArea1) return tutorialArea1;
            else if (buttonAlias == GUITexts.IntroduceArea2) return tutorialArea2;
            else if (buttonAlias == GUITexts.IntroduceArea3) return tutorialArea3;
            else if (buttonAlias == GUITexts.IntroduceArea4) return tutorialArea4;
            else if(buttonAlias == GUITexts.ClickBtnEnter) return matchingView.enterBtn != null ? matchingView.enterBtn.gameObject : null;
            else return null;
        }
        
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            
        }
        #endregion
    }
}
