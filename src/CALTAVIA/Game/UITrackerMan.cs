/*
 * Shows reward and level-up UI for tracker results one run at a time. TrackerMan pushes each
 * finished result in through callbacks. A result that arrives while no run is showing starts a run
 * at once; otherwise it waits in four parallel queues that OnSecondTick drains on the TimeMan
 * tick. A run opens hero, eidolon, fashion and item windows, adds their number to trackUICount,
 * and each window's finish calls OnTrackUIFinished. When that count reaches zero the run ends,
 * trackAnimating clears and the next queued result can show. Role level-ups use a separate queue
 * and flag, so only one level-up window is open at a time. Hero attribute tracking runs beside
 * this and only reports through OnHeroAttrTrackerFinished.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class UITrackerMan : Bean<UITrackerMan>
    {
        /// <summary>
        /// Raised by StopTrackHeroAttr with the shared tracker when StopTrack reports true.
        /// </summary>
        public FFAction<HeroAttrTracker> OnHeroAttrTrackerFinished;

        private readonly HeroAttrTracker heroAttrTracker = new HeroAttrTracker();

        /// <summary>
        /// True from ShowTrackerResult until trackUICount drops back to zero; while it is true, new
        /// results are queued and OnSecondTick does nothing.
        /// </summary>
        private bool trackAnimating;

        /// <summary>
        /// Parallel queues: index i in each of the four lists describes the same waiting result, so
        /// they are always added to and removed from together.
        /// </summary>
        private List<TrackingType> trackingTypes = new List<TrackingType>();
        private List<bool> trackingVibration = new List<bool>();
        private List<List<TrackerMan.TrackerItem>> trackingTrackerItems = new List<List<TrackerMan.TrackerItem>>();
        private List<List<ConfBonus>> trackingBonuses = new List<List<ConfBonus>>();

        /// <summary>
        /// Level-ups that arrived while a level-up window was open; OnSecondTick shows at most one
        /// per tick.
        /// </summary>
        private List<RoleLevelUpInfo> roleLevelUpInfos = new List<RoleLevelUpInfo>(); 

        /// <summary>
        /// Number of counted windows still open in the current run.
        /// </summary>
        private int trackUICount;

        private UINodeEventListener uiFinishListener;

        /// <summary>
        /// Handle to the main window hidden before a stage change; disposing it ends the hiding.
        /// </summary>
        private System.IDisposable hiddenUI;

        /// <summary>
        /// 升级动画控制,同时只能显示一个动画
        /// </summary>
        private bool levelUpAnimating;
        private UINodeEventListener levelUpAnimFinishListener;

        /// <summary>
        /// State of the run being shown, copied from the callback or from the front of the queues
        /// before ShowTrackerResult reads it.
        /// </summary>
        private TrackingType trackingFinishType;
        private bool trackingVibrate = false;

        private bool levelUp;

        private List<TrackerMan.TrackerItem> trackerItems;
        private List<ConfBonus> trackerBounses;
        private List<TrackerMan.TrackerItem> tempTrackerItems;

        public override void OnInit()
        {
            trackAnimating = false;
            levelUpAnimating = false;

            // Assigned rather than added, so these replace any callback TrackerMan held before.
            Bean<TrackerMan>.Instance.OnTrackerStopAndShow = TryShowTrackerResult;
            Bean<TrackerMan>.Instance.OnTrackingTipInfoShow = ShowTrackingFinishInfo;
            Bean<TrackerMan>.Instance.OnTrackingFarmAwards = ShowFarmAwards;
            Bean<TimeMan>.Instance.OneFifthSecondTickEvent += OnSecondTick;
            Bean<RoleMan>.Instance.OnRoleLevelUp += OnRoleLevelUp;

            // Shared by every counted window opened without its own listener; each finish takes
            // one off trackUICount.
            uiFinishListener = new UINodeEventListener
            {
                onNodeFinish = e => { OnTrackUIFinished(); },
            };

            levelUpAnimFinishListener = new UINodeEventListener
            {
                onNodeFinish = e => { OnLevelUpAnimFinish(); },
            };
        }

        public bool IsNormalTrackingResultShow()
        {
            return trackAnimating;
        }

        /// <summary>
        /// Clears only the flag; trackUICount keeps its value until the next ShowTrackerResult
        /// resets it to zero.
        /// </summary>
        public void ForceClearTrackAnimating()
        {
            trackAnimating = false;
        }

        public void StartTrackHeroAttr(DataHero hero)
        {
            if (hero != null)
                heroAttrTracker.StartTrack(hero.uuid);
        }

        public void StopTrackHeroAttr(DataHero hero)
        {
            if (hero != null)
            {
                if (heroAttrTracker.StopTrack(hero.uuid))
                {
                    if (OnHeroAttrTrackerFinished != null)
                        OnHeroAttrTrackerFinished(heroAttrTracker);
                }
            }
        }

        /// <summary>
        /// Debug dump of the busy flag and the four queue lengths, which are filled and drained
        /// together and so should agree.
        /// </summary>
        public string CurrentTrackerInfo()
        {
            var info = "";
            info += string.Format("trackAnimating:{0}  ", trackAnimating.ToString());
            info += string.Format("trackingTrackerItems.Count:{0}  ", trackingTrackerItems.Count.ToString());
            info += string.Format("trackingBonuses.Count:{0}  ", trackingBonuses.Count.ToString());
            info += string.Format("trackingTypes.Count:{0}  ", trackingTypes.Count.ToString());
            info += string.Format("trackingVibration.Count:{0}  ", trackingVibration.Count.ToString());
            return info;
        }

        /// <summary>
        /// Because of the early returns below, queued level-ups also wait while a tracker run is
        /// showing or the special dialog is active.
        /// </summary>
        private void OnSecondTick()
        {
            if (trackAnimating)
                return;
            if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdDialogSpecial))
                return;

            var trackingTypeCount = trackingTypes.Count;
            var trackingVibrationCount = trackingVibration.Count;
            var trackingTrackerItemCount = trackingTrackerItems.Count;
            var trackingBonusesCount = trackingBonuses.Count;

            // Dequeues the front of all four queues at once to keep them aligned; with counts
            // 2,2,2,2 this shows the oldest result and leaves 1,1,1,1.
            if (trackingTrackerItemCount > 0 && trackingBonusesCount > 0 && trackingTypeCount > 0 && trackingVibrationCount > 0)
            {
                //多个弹出时特殊处理
                trackingFinishType = trackingTypes[0];
                trackingVibrate = trackingVibration[0];
                trackerItems = trackingTrackerItems[0];
                trackerBounses = trackingBonuses[0];
                trackingTypes.RemoveAt(0);
                trackingVibration.RemoveAt(0);
                trackingTrackerItems.RemoveAt(0);
                trackingBonuses.RemoveAt(0);

                // If that result has neither items nor bonuses, ShowTrackerResult returns without
                // marking the run busy, and the next tick takes the following entry.
                ShowTrackerResult();
            }
            else
            {
                // Reached when any queue is empty: all four are cleared so none can fall out of
                // step with the others.
                if (trackingTrackerItemCount > 0)
                    trackingTrackerItems.Clear();
                if (trackingBonusesCount > 0)
                    trackingBonuses.Clear();
                if (trackingTypeCount > 0)
                    trackingTypes.Clear();
                if (trackingVibrationCount > 0)
                    trackingVibration.Clear();
            }

            if (!levelUpAnimating && roleLevelUpInfos.Count > 0)
            {
                ShowLevelUp(roleLevelUpInfos[0]);
                roleLevelUpInfos.RemoveAt(0);
            }
        }

        /// <summary>
        /// Shows the level-up at once when no level-up window is open; otherwise it waits for
        /// OnSecondTick after OnLevelUpAnimFinish clears the flag.
        /// </summary>
        private void OnRoleLevelUp(RoleLevelUpInfo levelUpInfo)
        {
            if (levelUpAnimating)
            {
                roleLevelUpInfos.Add(levelUpInfo);
            }
            else
            {
                ShowLevelUp(levelUpInfo);
            }
        }

        private void TryShowTrackerResult(TrackingType finishType, bool vibrate)
        {
            tempTrackerItems = Bean<TrackerMan>.Instance.GetChangedTrackerItems(finishType);
            // Results with no changed tracker items are ignored, even if bonuses changed.
            if (tempTrackerItems != null && tempTrackerItems.Count > 0)
            {
                if (trackAnimating)
                {
                    trackingTypes.Add(finishType);
                    trackingVibration.Add(vibrate);
                    trackingTrackerItems.Add(Bean<TrackerMan>.Instance.GetChangedTrackerItems(finishType));
                    // An item result that arrives while busy shows its get-item dialog now, and
                    // its bonuses are still queued with the rest of the result.
                    if (finishType == TrackingType.TRACKING_NONE)
                    {
                        ShowTrackerBounsImmediately();
                        trackingBonuses.Add(Bean<TrackerMan>.Instance.GetChangedBonuses());
                    }
                    else
                    {
                        trackingBonuses.Add(Bean<TrackerMan>.Instance.GetChangedBonusesForTask());
                    }
                }
                else
                {
                    trackingFinishType = finishType;
                    trackingVibrate = vibrate;
                    trackerItems = Bean<TrackerMan>.Instance.GetChangedTrackerItems(finishType);
                    if (finishType == TrackingType.TRACKING_NONE)
                    {
                        trackerBounses = Bean<TrackerMan>.Instance.GetChangedBonuses();
                    }
                    else
                    {
                        trackerBounses = Bean<TrackerMan>.Instance.GetChangedBonusesForTask();
                    }
                    ShowTrackerResult();
                }
            }
        }

        /// <summary>
        /// The dialog gets no finish listener, so it is never counted in trackUICount and never
        /// holds the run open.
        /// </summary>
        private void ShowTrackerBounsImmediately()
        {
            var bounses = Bean<TrackerMan>.Instance.GetChangedBonuses();
            DialogCreator.ShowGetItemDialog(bounses);
        }

        /// <summary>
        /// Runs when a new-hero animation ends: it counts that window down first, so if it was the
        /// last one the run ends before any item dialog appears.
        /// </summary>
        private void ProcessItemBounsesAfterHero()
        {
            OnTrackUIFinished();

            if (trackingFinishType == TrackingType.TRACKING_NONE)
            {
                ShowTrackerBounsImmediately();
                trackerBounses = Bean<TrackerMan>.Instance.GetChangedBonuses();
            }
            else
            {
                trackerBounses = Bean<TrackerMan>.Instance.GetChangedBonusesForTask();
            }
        }

        private void ShowTrackerResult()
        {           
            // A run with no items and no bonuses leaves trackAnimating false.
            if ((trackerItems == null || trackerItems.Count == 0) && (trackerBounses == null || trackerBounses.Count == 0))
                return;

            trackAnimating = true;
            // Reset at the start of each run; the process methods add the windows they open, and
            // every counted window's finish subtracts one.
            trackUICount = 0;

            if (trackingFinishType == TrackingType.TRACKING_NONE)
                ShowTrackingGetItemsProcess();
            else
                ShowTrackingFinishTaskProcess();
        }

        private void ShowLevelUp(RoleLevelUpInfo levelUpInfo)
        {
            levelUpAnimating = true;
            Bean<UIMan>.Instance.NavigateShow(new GUILevelUpNew.Cmd()
            {
                oldLevel = levelUpInfo.oldLevel,
                newLevel = levelUpInfo.newLevel,

                oldSpirit = levelUpInfo.oldSpirit,
                newSpirit = levelUpInfo.newSpirit,
                oldStamina = levelUpInfo.oldStamina,
                newStamina = levelUpInfo.newStamina
            }, levelUpAnimFinishListener, false);
        }

        /// <summary>
        /// Item result run. A hero window comes first, chosen from changed heroes or else fragment
        /// heroes, and the item dialog shows either with it or after its animation. Eidolon and
        /// fashion animations follow, one each for the first changed entry. For example, a hero
        /// with an animation plus one eidolon gives trackUICount 2, and the run ends when the
        /// second callback arrives.
        /// </summary>
        private void ShowTrackingGetItemsProcess()
        {
            Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump(true, "5");

            var finishWindowNum = 0;
            var alreadyShowHero = false;
            List<long> hids = Bean<TrackerMan>.Instance.GetChangedHeros();

            if (hids != null && hids.Count > 0)
            {
                finishWindowNum++;
                DataHero hero = Bean<HeroMan>.Instance.GetHeroFromUUID(hids[0]);
                alreadyShowHero = true;
                // Only the first changed hero decides the path: with a get animation it plays and
                // the items follow in ProcessItemBounsesAfterHero; otherwise the items show now
                // and one window lists every changed hero.
                if (hero != null && hero.Conf.HasGetAnimation)
                {
                    GUIGetHeroNew.ShowGetNewHero(hero.Conf, false, ProcessItemBounsesAfterHero);
                }
                else
                {
                    ShowTrackerBounsImmediately();
                    Bean<UIMan>.Instance.NavigateShow(new GUIGetHero.Cmd
                    {
                        action = new GUIGetHero.CmdActionShowMultipleHeroes
                        {
                            Heroes = hids,
                        },
                    }, uiFinishListener);
                }
            }
            // A fragment hero without a get animation opens nothing and is not counted.
            if (!alreadyShowHero)
            {
                using (var fhids = Bean<TrackerMan>.Instance.GetFragmentHeros())
                {
                    if (fhids != null && fhids.Count > 0)
                    {
                        var heroConf = Config.Get<ConfHero>(fhids[0]);
                        if (heroConf != null && heroConf.HasGetAnimation)
                        {
                            finishWindowNum++;
                            alreadyShowHero = true;
                            GUIGetHeroNew.ShowGetNewHero(heroConf, true, ProcessItemBounsesAfterHero);
                        }
                    }
                }
            }
            // No hero window will trigger the item dialog, so it is shown directly.
            if (!alreadyShowHero)
            {
                ShowTrackerBounsImmediately();
            }

            List<long> eids = Bean<TrackerMan>.Instance.GetChangedEidolons();
            if (eids != null && eids.Count > 0)
            {
                var de = Bean<EidolonMan>.Instance.GetEidolonByUuid(eids[0]);
                finishWindowNum++;
                AnimPreloader.PreloadAndPlay(de.Conf.anim_id, null, () =>
                {
                    LogMan.Verbose("EidolonMan--AnimPreloader--BroadCastTutorialNeedCheckEvent");
                    OnTrackUIFinished();
                });
            }

            var fids = Bean<TrackerMan>.Instance.GetChangedHeroFashions();
            if (fids != null && fids.Count > 0)
            {
                var de = Bean<HeroFashionMan>.Instance.GetFashion(fids[0]);
                finishWindowNum++;
                AnimPreloader.PreloadAndPlay(de.ConfFashion.animation_id, null, () =>
                {
                    LogMan.Verbose("HeroFashionMan--AnimPreloader--BroadCastTutorialNeedCheckEvent");
                    OnTrackUIFinished();
                });
            }

            if (trackingVibrate)
            {
                Os.Vibrate();
            }

            // Windows are counted after they are opened. A finish that fires earlier pushes the
            // count below zero, and this addition brings it back, so the zero check below still
            // holds.
            trackUICount += finishWindowNum;

            // Nothing was opened, so no finish will call OnTrackUIFinished; the run ends here.
            if (trackUICount == 0)
            {
                trackAnimating = false;
                Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
            }
        }

        /// <summary>
        /// Task-finish run: hero windows are chosen as for items, but the task bonus dialog is a
        /// counted window whose finish also starts any stage change the finished task asks for.
        /// </summary>
        private void ShowTrackingFinishTaskProcess()
        {
            Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump(true, "6");

            var finishWindowNum = 0;
            var alreadyShowHero = false;
            List<long> hids = Bean<TrackerMan>.Instance.GetChangedHeros();

            if (hids != null && hids.Count > 0)
            {
                finishWindowNum++;
                DataHero hero = Bean<HeroMan>.Instance.GetHeroFromUUID(hids[0]);
                alreadyShowHero = true;
                if (hero != null && hero.Conf.HasGetAnimation)
                {
                    GUIGetHeroNew.ShowGetNewHero(hero.Conf, false, ProcessItemBounsesAfterHero);
                }
                else
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIGetHero.Cmd
                    {
                        action = new GUIGetHero.CmdActionShowMultipleHeroes
                        {
                            Heroes = hids,
                        },
                    }, uiFinishListener);
                }
            }
            if (!alreadyShowHero)
            {
                using (var fhids = Bean<TrackerMan>.Instance.GetFragmentHeros())
                {
                    if (fhids != null && fhids.Count > 0)
                    {
                        var heroConf = Config.Get<ConfHero>(fhids[0]);
                        if (heroConf != null && heroConf.HasGetAnimation)
                        {
                            finishWindowNum++;
                            alreadyShowHero = true;
                            GUIGetHeroNew.ShowGetNewHero(heroConf, true, ProcessItemBounsesAfterHero);
                        }
                    }
                }
            }
            if (!alreadyShowHero)
            {
                // The tip is delayed 0.2 s and has no listener, so it is not counted.
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () =>
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUITrackShowTip.Cmd(TrackingType.TRACKING_TASK_FINISH));
                });
            }

            if (trackerBounses != null && trackerBounses.Count > 0)
            {
                finishWindowNum++;
                // Hides the main window before the dialog when the finished task will change
                // stage; CheckTaskFinishNeedChangeScene restores it later.
                HideUIIfNeedChangeScene();

                DialogCreator.ShowGetItemDialogForTask(trackerBounses,
                    new UINodeEventListener
                    {
                        onNodeFinish = e =>
                        {
                            // The stage check must run before the count-down, because
                            // OnTrackUIFinished zeroes lastFinishTaskId when the last window
                            // closes.
                            CheckTaskFinishNeedChangeScene();
                            OnTrackUIFinished();
                        },
                    });
            }
            else
            {
                CheckTaskFinishNeedChangeScene();
            }

            trackUICount += finishWindowNum;

            if (trackUICount == 0)
            {
                // Also zeroes lastFinishTaskId, since no finish callback will do it.
                trackAnimating = false;
                Bean<TaskMan>.Instance.lastFinishTaskId = 0;
                Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
            }
        }

        /// <summary>
        /// Only task-accept results show a tip; other types are ignored.
        /// </summary>
        public void ShowTrackingFinishInfo(TrackingType finishType)
        {
            if(finishType == TrackingType.TRACKING_TASK_ACCEPT)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUITrackShowTip.Cmd(finishType));
            }
        }

        /// <summary>
        /// Reads only lastFinishTaskId, so a task found through the forChangeStageTaskId fallback
        /// hides nothing and leaves hiddenUI null.
        /// </summary>
        private void HideUIIfNeedChangeScene()
        {
            var task = Config.Get<ConfTask>(Bean<TaskMan>.Instance.lastFinishTaskId, false);
            if (task != null && task.finish_need_change_scene && task.finish_change_stage_id > 0)
                hiddenUI = Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdMain);
        }

        private void CheckTaskFinishNeedChangeScene()
        {
            var task = Config.Get<ConfTask>(Bean<TaskMan>.Instance.lastFinishTaskId, false);
            // try to get changed scene
            if (task == null)
            {
                // Fallback id, zeroed after reading so it is used at most once.
                task = Config.Get<ConfTask>(Bean<TaskMan>.Instance.forChangeStageTaskId);
                Bean<TaskMan>.Instance.forChangeStageTaskId = 0;
            }

            if (task != null && task.finish_need_change_scene && task.finish_change_stage_id > 0)
            {
                Game.Instance.ChangeStage(task.finish_change_stage_id);

                // 在场景切换过程中，不能受理任何和UI有关的命令
                // LoadingUI存在一定时间
                var anim = new EmptyAnimation(5f);
                // The 5 s empty animation works as a timer: when it ends, the main window hidden
                // before the stage change is restored, if one was hidden.
                anim.AddAnimationListener(new AnimationEventListener
                {
                    onFinish = evt =>
                    {
                        if (hiddenUI != null)
                        {
                            hiddenUI.Dispose();
                            hiddenUI = null;
                        }
                    },
                });
                UIAnimationMan.Instance.AddAnim(anim);
            }
        }

        /// <summary>
        /// Called once per counted window; the call that reaches zero ends the run and lets
        /// OnSecondTick show the next queued result.
        /// </summary>
        private void OnTrackUIFinished()
        {
            trackUICount--;
            if (trackUICount == 0)
            {
                trackAnimating = false;

                Bean<TaskMan>.Instance.lastFinishTaskId = 0;

                Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();

                Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
            }
        }

        /// <summary>
        /// Only clears the flag; a queued level-up is shown on the next tick.
        /// </summary>
        private void OnLevelUpAnimFinish()
        {
            levelUpAnimating = false;
            Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
        }

        /// <summary>
        /// Farm awards open directly and are neither queued nor counted in the current run.
        /// </summary>
        public void ShowFarmAwards(List<FarmAwardsData> awards)
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFarmAwards.Cmd
            {
                awards = awards
            });
        }
    }
}
