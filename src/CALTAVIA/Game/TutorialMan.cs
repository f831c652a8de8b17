/*
 * Runs the game's guided tutorials on the client. It decides when a configured tutorial may start,
 * steps through it, shows each step as a tip, conversation, dialogue, animation or button mask,
 * and records finished tutorials into the role's history, committing them through UserMan. Starts
 * come from main-town scans, trigger matches, the UI-event helpers and forced calls, and they are
 * funnelled into PreconditionSatisfiedAndCanDoFirstStep or DoSpecialTutorialStep. goingTutorials
 * maps each running tutorial to its current step, while the wait tables hold steps that a UI event
 * name or a deadline checked on the tick releases later. Finishing a step goes through
 * TryFinishSpecialTutorialStep, which finds the next runnable step, registers its wait, tears down
 * the current view and then runs that step. Config loads rebuild the trigger lookup tables, and
 * logout or going offline clears the running state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using CALTAVIA.Net;
using System.Collections;
using Client;
using Client.Character;
using Anim;
using CALTAVIA;
using UnityEngine;
namespace CALTAVIA.Game
{
    using LuaInterface;
    public class TutorialMan : Bean<TutorialMan>
    {
        /// <summary>
        /// Set true by DoSpecialTutorialStep when the running tutorial is not forced, and cleared
        /// when a forced one runs or the tutorial is dropped. Together with a non-empty
        /// goingTutorials, it lets TryDropUnForcedGoingTutorial and the task watch in OnSecondTick
        /// drop the tutorial.
        /// </summary>
        public bool IsNowTutorialUnForced { get; set; }
        /// <summary>
        /// While true, TryDropUnForcedGoingTutorial returns without dropping anything. The step,
        /// finish and drop paths in this class only ever reset it to false.
        /// </summary>
        public bool ForbidKickUnForcedTutorial { get; set; }
        /// <summary>
        /// When set, OnSecondTick watches CheckUnusedRelatedTaskId even with no unforced tutorial
        /// running. It is cleared whenever a tutorial is recorded finished with a commit, when the
        /// watch fires, and on the console drop paths.
        /// </summary>
        public bool NeedCheckUnforcedTaskTutorialUnused { get; set; }
        /// <summary>
        /// Task id watched by OnSecondTick; zero or less turns the watch off. Once that task is
        /// finished, or is no longer accepted with a claimable award, the id is reset to 0 and any
        /// unforced going tutorial is dropped.
        /// </summary>
        public int CheckUnusedRelatedTaskId { get; set; }
        /// <summary>
        /// When true, an open over-lock dialog no longer blocks tutorials in the two UI environment
        /// checks.
        /// </summary>
        public bool ESCDialogOpening { get; set; }
        /// <summary>
        /// Invoked on every second tick, before the lock counters are updated in
        /// OnSecondTickForTutorialLock.
        /// </summary>
        public FFAction OnTutorialLockSecondEvent = null;
        //没完成引导和新手引导都可能进这个hash表
        private Dictionary<int, int> goingTutorials = new Dictionary<int, int>();

        /// <summary>
        /// Maps a tutorial id to the absolute Time.time at which its waiting step fires. Entries
        /// are added for time-triggered steps, and OnSecondTick consumes at most one per tick.
        /// </summary>
        private Dictionary<int, float> toWaitTimeTriggerSteps = new Dictionary<int, float>();
        /// <summary>
        /// Maps a tutorial id to the step index that waits for a named UI event.
        /// TryTriggerAnyWaitUIEventTutorialStep consumes an entry when the event name matches.
        /// </summary>
        private Dictionary<int, int> toWaitEventTriggerSteps = new Dictionary<int, int>();
        /// <summary>
        /// Maps a tutorial id to the step index whose failed step precondition made the search skip
        /// ahead. While the entry exists, that skipped step's trigger decides whether the step
        /// landed on runs at once or waits.
        /// </summary>
        private Dictionary<int, int> toJumpFromSteps = new Dictionary<int, int>();
        /// <summary>
        /// Maps each UI event to the first configured tutorial that uses it, rebuilt on every
        /// config load. Later tutorials with the same event are ignored.
        /// </summary>
        private Dictionary<TutorialTriggerUIEvent, int> uiEventTutorials = new Dictionary<TutorialTriggerUIEvent, int>();
        /// <summary>
        /// Maps each task-bar tutorial id to its trigger task id. Once that task is finished, the
        /// completion check in OnSecondTick records the tutorial as done.
        /// </summary>
        private Dictionary<int, int> uiTaskIdRelatedTutorials = new Dictionary<int, int>();
        /// <summary>
        /// Maps a tutorial id to the tutorial that its precondition requires to be unfinished. When
        /// that source tutorial is finished, the dependent one can no longer start, so the
        /// completion check records it as done.
        /// </summary>
        private Dictionary<int, int> uiTutorialIdRelatedTutorials = new Dictionary<int, int>();
        private List<int> toDeleteTutorialIds = new List<int>();

        /// <summary>
        /// Step most recently made current by the step-start paths. It is reset to null on logout
        /// and by CompleteAllSystemTutorials.
        /// </summary>
        public ConfTutorialStep goingTutorialStep = null;

        /// <summary>
        /// Starts true, so nothing triggers before config load sets it from enable_system_tutorial.
        /// It blocks only the main-town scan and UI-event starts.
        /// </summary>
        private bool systemTutorialForbid = true;
        /// <summary>
        /// Blocks ForceTriggerTutorial and TryTriggerAnyTutorial, and is toggled only through
        /// ConsoleForbidOrOpenFightTutorials.
        /// </summary>
        private bool fightTutorialForbid = false;

        /// <summary>
        /// Makes the forbidden-start log in TryTriggerAnyMainTownTutorial appear once per init
        /// instead of on every attempt.
        /// </summary>
        private bool logConsoleForbidErrorFirst = true;
        
        /// <summary>
        /// Last lock state requested through SetTutorialForceUILocked. The lock view can be in a
        /// different state, which is why that method also checks the view's activity.
        /// </summary>
        private bool uiLocked = false;

        /// <summary>
        /// Raised by task and tutorial finish events and consumed on the next OnSecondTick. This
        /// batches the related-tutorial completion check into a single commit however many events
        /// arrive.
        /// </summary>
        private bool consoleTutorialCompleteNeedCheck = false;

        //记录当前哪个MENUGROUP的主界面是展开状态
        public ModuleName nowShowGroupModule = ModuleName.MODULE_NAME_NONE;
        /// <summary>
        /// Counts second ticks from 0 up to 31 and then wraps to 0. MainTownButtonCannotJumpOut
        /// uses it to throttle its log.
        /// </summary>
        private int _tutorialForbigTick = 0;

        /// <summary>
        /// Source tag passed to SetTutorialForbidMainTownJump while jumps are forbidden; it is used
        /// only in the log.
        /// </summary>
        private string _tutorialForbidTrueSrcPath = "";

        public int TroopSwitchParam = 0;               //切换阵容引导：普通一次性，切PVP换神器一次性，收PVP换神器再切换一次性
        /// <summary>
        /// Reset to false when the lock is released and when the main town hides.
        /// </summary>
        public bool ForbidMenuGroupAnyWhereClick = false;

        /// <summary>
        /// Forbids or allows main-town jumps and keeps the caller's tag only while jumps are
        /// forbidden, so the log never shows a tag from an earlier lock.
        /// </summary>
        public void SetTutorialForbidMainTownJump(bool bForbid, string srcPath = "NoPath")
        {
            TutorialForbidMainTownJump = bForbid;
            if (bForbid)
                _tutorialForbidTrueSrcPath = srcPath;
            else
                _tutorialForbidTrueSrcPath = "";
        }

        public bool TutorialForbidMainTownJump
        {
            get 
            {
                return _tutorialForbidMainTownJump; 
            }
            set 
            {
                _tutorialForbidMainTownJump = value; 
            }
        }
        private bool _tutorialForbidMainTownJump = false;

        /// <summary>
        /// A null entrance means no menu group is expanded. The folded-menu step preconditions
        /// compare against the stored value.
        /// </summary>
        public void SetNowShowGroupModule(ModuleEntrance groupEntrace)
        {
            if (groupEntrace == null)
                nowShowGroupModule = ModuleName.MODULE_NAME_NONE;
            else
                nowShowGroupModule = groupEntrace.module;
        }

        /// <summary>
        /// Handler for TaskMan's event; it only releases the main-town jump lock.
        /// </summary>
        private void OnEnableTutorialMainTownJump()
        {
            SetTutorialForbidMainTownJump(false);
        }
        /// <summary>
        /// Reports the forbid flag. While jumps are forbidden, a call made after the tick counter
        /// passes 2 logs the source tag and restarts the counter, so repeated polling logs about
        /// every three seconds rather than on every call.
        /// </summary>
        public bool MainTownButtonCannotJumpOut()
        {
            if (TutorialForbidMainTownJump)
            {
                if (_tutorialForbigTick > 2)
                {
                    _tutorialForbigTick = 0;
                    LogMan.Log("MainTownButtonCannotJumpOut -- True -- SrcPath:" + this._tutorialForbidTrueSrcPath);
                }
            }
            return TutorialForbidMainTownJump;
        }

        private int refreshTick = 5;
        /// <summary>
        /// Resets the lock flags and subscribes to config, timer, logout, finish and offline
        /// events. Those handlers drive all the periodic and cleanup work of this class.
        /// </summary>
        public override void OnInit()
        {
            logConsoleForbidErrorFirst = true;
            uiLocked = false;

            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;

            // The one-fifth-second tick runs OnSecondTick, which handles the task watch, due
            // timers and finish checks. The one-second tick runs the lock and mask cleanup.
            Bean<TimeMan>.Instance.OneFifthSecondTickEvent += this.OnSecondTick;
            Bean<TimeMan>.Instance.SecondTickEvent += this.OnSecondTickForTutorialLock;

            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            // Tutorial and task finish events only raise a flag; the actual completion check
            // happens on the next tick.
            Bean<UserMan>.Instance.OnTutorialFinished += OnConsoleTutorialCompleteNeedCheck;
            Bean<TaskMan>.Instance.OnTaskFinished += OnConsoleTutorialCompleteNeedCheck;

            Bean<TaskMan>.Instance.OnEnableTutorialMainTownJump += OnEnableTutorialMainTownJump;

            SyncLayer.Instance.OnUserOffline += ProcessUserOffline;
        }

        /// <summary>
        /// Reads the system-tutorial switch and builds the three lookup tables in one pass over
        /// every ConfTutorial.
        /// </summary>
        private void OnConfigLoad()
        {
            systemTutorialForbid = !Config.tutorialconst.enable_system_tutorial;

            foreach (var key in Config.ReadFullDict<ConfTutorial>().Values)
            {
                if (key.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_UI_EVENT)
                {
                    // Only the first tutorial for each UI event is kept; calling Add for a second
                    // one would throw.
                    if (!uiEventTutorials.ContainsKey(key.ui_event))
                    {
                        uiEventTutorials.Add(key.ui_event, key.id);
                    }
                }

                if (key.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_ACCEPT
                    || key.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_FINISH
                    || key.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_GOING)
                {
                    // Add throws on a repeated key, so the tables must be empty before this pass
                    // runs, which OnConfigReload ensures.
                    uiTaskIdRelatedTutorials.Add(key.id, key.trigger_param1); //if some tutorial is module open only for others task completion, we may not detect this now
                }

                // Only the first not-finished precondition of a tutorial is recorded.
                int srcTutoiralId;
                if (TutorialHasTutorialNotFinishedPrecondition(key.preconditions, out srcTutoiralId))
                {
                    uiTutorialIdRelatedTutorials.Add(key.id, srcTutoiralId);
                }
            }
        }
        /// <summary>
        /// Clears the tables before rebuilding them so the Add calls in OnConfigLoad never meet
        /// keys left from the previous load.
        /// </summary>
        private void OnConfigReload()
        {
            uiEventTutorials.Clear();
            uiTaskIdRelatedTutorials.Clear();
            uiTutorialIdRelatedTutorials.Clear();
            OnConfigLoad();
        }

        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if(isFirstLoad)
                OnConfigLoad();
            else
                OnConfigReload();
        }

        /// <summary>
        /// Drops all running tutorial state, the waits, the jump sources and the lock for the
        /// leaving role. Finished history read from the role data is left untouched.
        /// </summary>
        private void RecvRoleLogout()
        {
            SetTutorialForbidMainTownJump(false);
            goingTutorials.Clear();
            toWaitTimeTriggerSteps.Clear();
            toWaitEventTriggerSteps.Clear();
            toJumpFromSteps.Clear();
            toDeleteTutorialIds.Clear();
            // The fallback history is discarded so a later role without tutorial data does not
            // inherit finishes recorded before logout.
            fakeTutorialHistory = null;
            goingTutorialStep = null;
            SetTutorialForceUILocked(false);
        }

        //防止断线时按强制时间来做 UI 来强制跳转导致的账号里留下不需要的数据
        private void ProcessUserOffline(RejectReason result)
        {
            // Stops the running tutorial without recording it, so nothing is marked finished while
            // offline. Shown dialogue ids and the last finished task id are reset as well.
            ConsoleDropNowTutorial(false);
            Singleton<DialogueMan>.Instance.ClearShowedDialogueIds();
            Bean<TaskMan>.Instance.lastFinishTaskId = 0;
        }

        /// <summary>
        /// Shows the unlock effect at pos through the main-town module info view after a 0.1 second
        /// delay.
        /// </summary>
        public void TriggerModuleUnlockEffect(Vector3 pos)
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.UpdateCmd<GUIMainTownModuleInfo.Cmd>(cmd =>
                    {
                        cmd.ShowModuleUnlockEffect(pos, 1.0f);
                    });
            });
        }

        //教学专用
        public bool UIConditionNotSatisfiedForMainTownTutorial()
        {
            // Returns true when anything blocks a main-town tutorial. Blockers are: the main town
            // view is not active, the user is offline, the special mask is shown, a tracking
            // result is shown, an over-lock dialog is open without the ESC flag, a module-open
            // display is running, or a ticking animation is playing. After these, each view listed
            // in ui_environment_check_for_tutorial also blocks if it is active.
            if (!Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown) ||
                !SyncLayer.Instance.IsUserOnline ||
                Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdTutorialMaskSpecial) ||
                Bean<UITrackerMan>.Instance.IsNormalTrackingResultShow() ||
                (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdOverLockDialogs) && !ESCDialogOpening) ||
                Bean<ModuleMan>.Instance.IsModuleOpenShowing ||
                Bean<TutorialMan>.Instance.IsBigAnimationPlaying())
            {
                // Builds a log line with each blocker's value for diagnosis; the decision itself
                // has already been made by the condition above.
                string strCondition = "";
                strCondition += string.Format("GetCmdActivity(CmdID.CmdMainTown):{0}  ", Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown));
                strCondition += string.Format("GetCmdActivity(CmdID.CmdTutorialMaskSpecial):{0}  ", Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdTutorialMaskSpecial));
                strCondition += string.Format("UITrackerMan.Instance.IsNormalTrackingResultShow():{0}  ",Bean<UITrackerMan>.Instance.IsNormalTrackingResultShow());
                strCondition += string.Format("GetCmdActivity(CmdID.CmdOverLockDialogs):{0}  ",Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdOverLockDialogs));
                strCondition += string.Format("ModuleMan.Instance.IsModuleOpenShowing:{0}  ",Bean<ModuleMan>.Instance.IsModuleOpenShowing);
                strCondition += string.Format("IsBigAnimationPlaying:{0}  ", Bean<TutorialMan>.Instance.IsBigAnimationPlaying());
                LogMan.Log("TutorialMan--UIConditionNotSatisfiedForMainTownTutorial--Condition:" + strCondition);
                return true;
            }
            else
            {
                // A null list means no extra views are checked.
                if (Config.tutorialconst.ui_environment_check_for_tutorial != null)
                {
                    foreach (CmdID cmdID in Config.tutorialconst.ui_environment_check_for_tutorial)
                    {
                        if (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(cmdID))
                        {
                            LogMan.Log("TutorialMan--UIConditionNotSatisfiedForMainTownTutorial:" + cmdID.ToString() + "-GetCmdActivity-true");
                            return true;
                        }
                    }
                }
                LogMan.Log("TutorialMan--UIConditionNotSatisfiedForMainTownTutorial: OK");
                return false;
            }
        }

        /// <summary>
        /// True only when the window exists and is visible.
        /// </summary>
        public bool CheckTutorialStepUIConditionSatisfied(WindowID uiID)
        {
            GUIWindow camp = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIWindow>(uiID);
            if (camp == null || !camp.IsVisible)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same blockers as the main-town check, but does not require the main town view
        /// and ignores the special mask and tracking result. The sense is inverted: true means a
        /// tutorial may go on. The dialogue step callback uses it when a dialogue ends.
        /// </summary>
        public bool CheckTutorialExternalUIEnvironmentSatisfied()
        {
            if (!SyncLayer.Instance.IsUserOnline ||
                (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdOverLockDialogs) && !ESCDialogOpening) ||
                Bean<ModuleMan>.Instance.IsModuleOpenShowing ||
                Bean<TutorialMan>.Instance.IsBigAnimationPlaying())
            {
                string strCondition = "";
                strCondition += string.Format("SyncLayer.Instance.IsUserOnline:{0}  ", SyncLayer.Instance.IsUserOnline);
                strCondition += string.Format("ESCDialogOpening:{0}  ", ESCDialogOpening);
                strCondition += string.Format("GetCmdActivity(CmdID.CmdOverLockDialogs):{0}  ", Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdOverLockDialogs));
                strCondition += string.Format("ModuleMan.Instance.IsModuleOpenShowing:{0}  ", Bean<ModuleMan>.Instance.IsModuleOpenShowing);
                strCondition += string.Format("IsBigAnimationPlaying:{0}  ", Bean<TutorialMan>.Instance.IsBigAnimationPlaying());
                LogMan.Log("TutorialMan--CheckTutorialExternalUIEnvironmentSatisfied--Condition:" + strCondition);
                return false;
            }
            else
            {
                if (Config.tutorialconst.ui_environment_check_for_tutorial != null)
                {
                    foreach (CmdID cmdID in Config.tutorialconst.ui_environment_check_for_tutorial)
                    {
                        if (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(cmdID))
                        {
                            LogMan.Log("TutorialMan--CheckTutorialExternalUIEnvironmentSatisfied:" + cmdID.ToString() + "-GetCmdActivity-true");
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public bool CheckTriggerTutorialForAutoPopTool()
        {
            // Blocks when the tour task is finished but the tour animation is not yet in the
            // role's tutorial data, or when a heavy dialogue is up. Otherwise the main-town scan
            // runs. The method returns true when blocked.
            bool forbit = (Bean<TaskMan>.Instance.IsTaskFinished(Config.tutorialconst.main_town_tour_animation_dungeon_id) &&
                !Singleton<DataRun>.Instance.role.tutorial.ContainsAnimation(Config.tutorialconst.main_town_tour_animation_id)) ||
                (Singleton<DialogueMan>.Instance.HasHeavyDialog());
            if (forbit)
            {
                // When blocked, only the jump lock is released and no tutorial is tried.
                Bean<TutorialMan>.Instance.SetTutorialForbidMainTownJump(false);
            }
            else
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyMainTownTutorial();
            }
            return forbit;
        }

        /// <summary>
        /// Shows or hides the lock view. A repeated lock request is skipped only when the lock view
        /// is already active. An unlock request always hides the view again, so it also clears a
        /// lock view left active.
        /// </summary>
        public void SetTutorialForceUILocked(bool bLock)
        {
            if ((bLock && uiLocked == bLock) &&
                (bLock == Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdTutorialLock)))
            {
                return;
            }
            // isSame only changes the log text; the show or hide below runs in either case.
            bool isSame = (bLock == uiLocked);
            uiLocked = bLock;
            if(isSame)
                LogMan.Log("SetTutorialForceUILocked(isSame = true):" + bLock);
            else
                LogMan.Log("SetTutorialForceUILocked:" + bLock);

                // The else below pairs with if (bLock). Locking shows the lock view; unlocking
                // also clears the menu-group anywhere-click flag before hiding the view.
                if (bLock)
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTutorialLock), null, true);
            else
            {
                ForbidMenuGroupAnyWhereClick = false;
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialLock, null, true);
            }
        }

        /// <summary>
        /// Logs both the requested lock state and whether the lock view is actually active, tagged
        /// with the caller's string.
        /// </summary>
        public void LogNowTutorialLockedInfo(string fromStr)
        {
            LogMan.Info(string.Format("Tutorial Now Locked : {0}--TutorialLock:{1} ---from: {2}",
                uiLocked, Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdTutorialLock), fromStr));
        }

        /// <summary>
        /// Runs every second. It raises OnTutorialLockSecondEvent, advances the throttle counter,
        /// and on every sixth tick hides a leftover special mask when no tutorial is going.
        /// </summary>
        private void OnSecondTickForTutorialLock()
        {
            if (OnTutorialLockSecondEvent != null)
                OnTutorialLockSecondEvent();

            if (_tutorialForbigTick > 30)
                _tutorialForbigTick = 0;
            else
                _tutorialForbigTick++;

            // refreshTick starts at 5, so the first tick checks right away. After that it climbs
            // from 0 to 5, and the mask check runs every sixth tick.
            if (refreshTick < 5)
                refreshTick += 1;
            else
            {
                refreshTick = 0;
                if (goingTutorials == null || goingTutorials.Count == 0)
                {
                    if (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdTutorialMaskSpecial))
                    {
                        Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialMaskSpecial, null, true);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the one-fifth-second tick. It watches the related task of an unforced tutorial,
        /// fires at most one due time wait, and runs any pending completion check.
        /// </summary>
        private void OnSecondTick()
        {
            //引导卡住处理? 
            if (NeedCheckUnforcedTaskTutorialUnused || (goingTutorials.Count > 0 && IsNowTutorialUnForced))
            {
                if (CheckUnusedRelatedTaskId > 0)
                {
                    // The tutorial is dropped once its task is finished or is no longer accepted
                    // with a claimable award. Resetting the flag and id first stops the watch from
                    // firing again.
                    if (Bean<TaskMan>.Instance.IsTaskFinished(CheckUnusedRelatedTaskId) || !Bean<TaskMan>.Instance.IsTaskAcceptedAndCanGotAward(CheckUnusedRelatedTaskId))
                    {
                        NeedCheckUnforcedTaskTutorialUnused = false;
                        CheckUnusedRelatedTaskId = 0;
                        TryDropUnForcedGoingTutorial();
                    }
                }
            }

            // Only the first due entry found is fired per tick. The loop breaks right after Remove
            // because the dictionary changed under the enumerator. Example: waits due at 12.0 and
            // 12.1 with Time.time at 12.3 fire on two successive ticks.
            if (toWaitTimeTriggerSteps != null && toWaitTimeTriggerSteps.Count > 0)
            {
                float nowTime = UnityEngine.Time.time;
                Dictionary<int, float>.Enumerator e = toWaitTimeTriggerSteps.GetEnumerator();
                while (e.MoveNext())
                {
                    if (nowTime >= e.Current.Value)
                    {
                        toWaitTimeTriggerSteps.Remove(e.Current.Key);
                        // The step that fires is the tutorial's current step from goingTutorials,
                        // and only if the tutorial is still going.
                        TryForceTriggerWaitingTutorialStep(e.Current.Key);
                        break;
                    }
                }
            }


            // Records as done each related tutorial that can no longer become relevant, then
            // commits once if anything changed. Example: tutorial 7, tied to task 300 on the task
            // bar, is recorded when task 300 is finished and 7 is not yet in history.
            if (consoleTutorialCompleteNeedCheck)
            {
                consoleTutorialCompleteNeedCheck = false;
                int modifyCount = 0;
                Dictionary<int, int>.Enumerator e = uiTaskIdRelatedTutorials.GetEnumerator();
                while (e.MoveNext())
                {
                    if (!TutorialHistory.ContainsTutorial(e.Current.Key) && Bean<TaskMan>.Instance.IsTaskFinished(e.Current.Value))
                    {
                        modifyCount++;
                        SetTutorialFinished(e.Current.Key);
                    }
                }
                // In the second table, a tutorial that requires another one to be unfinished is
                // recorded once that other one is finished, because its precondition can no longer
                // pass from then on.
                Dictionary<int, int>.Enumerator e1 = uiTutorialIdRelatedTutorials.GetEnumerator();
                while (e1.MoveNext())
                {
                    if (!TutorialHistory.ContainsTutorial(e1.Current.Key) && TutorialHistory.ContainsTutorial(e1.Current.Value))
                    {
                        modifyCount++;
                        SetTutorialFinished(e1.Current.Key);
                    }
                }
                if (modifyCount > 0)
                {
                    Bean<UserMan>.Instance.CommitTutorialSet();
                }
            }
        }

        /// <summary>
        /// Fallback history used while the role has no tutorial data, so lookups and AddTutorial
        /// calls always have an object to work on. It is discarded on logout.
        /// </summary>
        private DataTutorialHistory fakeTutorialHistory;
        /// <summary>
        /// Returns the role's history when present; otherwise it creates the fallback on first use.
        /// Finishes recorded into the fallback are not stored on the role.
        /// </summary>
        private DataTutorialHistory TutorialHistory
        {
            get
            {
                if (Singleton<DataRun>.Instance.role.tutorial != null)
                    return Singleton<DataRun>.Instance.role.tutorial;
                if (fakeTutorialHistory == null)
                    fakeTutorialHistory = new DataTutorialHistory();
                return fakeTutorialHistory;
            }
        }

        /// <summary>
        /// Hides the skill icon until its unlock tutorial is finished or its unlock dungeon is
        /// cleared. The next two methods do the same for their own config entries.
        /// </summary>
        public bool NeedHideEidolonSkillIconOnShow()
        {
            return !_IsUIUnlocked(Config.tutorialconst.eidolon_skill);
        }

        public bool NeedHideSwitchPartnerIconOnShow()
        {
            return !_IsUIUnlocked(Config.tutorialconst.change_partner);
        }
        public bool NeedHideAutoFightOnShow()
        {
            return !_IsUIUnlocked(Config.tutorialconst.auto_fight);
        }
        /// <summary>
        /// Either condition is enough: a finished tutorial or a cleared dungeon unlocks the
        /// element.
        /// </summary>
        private bool _IsUIUnlocked(UIUnlockCondition condition)
        {
            return (IsTutorialFinished(condition.tutorial_id) || Bean<DungeonMan>.Instance.IsFinished(condition.dungeon_id));
        }

        public bool IsTutorialFinished(int tutorialId)
        {
            if (TutorialHistory == null)
                return false;
            return TutorialHistory.ContainsTutorial(tutorialId);
        }

        /// <summary>
        /// Reports whether a blocking animation is playing outside battle. It returns true when any
        /// controller returned by GetPlayingControllers(0) has the AnimTicking type, and false in
        /// the battle and battle-result states.
        /// </summary>
        public bool IsBigAnimationPlaying()
        {
            GameFSMStateType gameState = Singleton<Game>.Instance.GetFSMState();
            if (gameState == GameFSMStateType.BattleResult || gameState == GameFSMStateType.Battle)
                return false;

            List<AnimController> listAnim = Anim.AnimManager.Instance.GetPlayingControllers(0);
            for (int i = 0; i < listAnim.Count; ++i)
            {
                if (listAnim[i] != null && listAnim[i].Context.Template.ticking_type == Anim.Config.AnimTickType.AnimTicking)
                {
                    LogMan.Log("TutorialMan--IsBigAnimationPlaying--AnimTicking:" + listAnim[i].Context.Template.id.ToString());
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Records every system tutorial id as finished in one commit, then clears the running
        /// state, the event waits and the jump sources, and hides the special mask. Time waits are
        /// kept, but TryForceTriggerWaitingTutorialStep ignores ids that are no longer going.
        /// </summary>
        public void CompleteAllSystemTutorials()
        {
            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            SetTutorialForceUILocked(false);
            var e = Config.ReadFullDict<ConfSystemTutorial>().Keys.GetEnumerator();
            while (e.MoveNext())
            {
                SetTutorialFinished(e.Current);
            }
            SetTutorialForbidMainTownJump(false);
            Bean<UserMan>.Instance.CommitTutorialSet();
            goingTutorials.Clear();
            toWaitEventTriggerSteps.Clear();
            toJumpFromSteps.Clear();
            toDeleteTutorialIds.Clear();
            goingTutorialStep = null;

            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialMaskSpecial, null, true);
        }
        /// <summary>
        /// Stops all running tutorials and, when commitIt is set, records them finished in one
        /// commit. It does nothing while the application is terminating. Time waits and jump
        /// sources are kept, but the wait handlers skip tutorials that are no longer going.
        /// </summary>
        public void ConsoleDropNowTutorial(bool commitIt = false)
        {
            if (PlatformAPI.IsApplicationTerminating())
                return;
            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            SetTutorialForceUILocked(false);
            if (commitIt)
            {
                // Ids are recorded before goingTutorials is cleared below; recording afterwards
                // would find nothing to record.
                Dictionary<int, int>.KeyCollection.Enumerator e = goingTutorials.Keys.GetEnumerator();
                while (e.MoveNext())
                {
                    SetTutorialFinished(e.Current);
                }
                Bean<UserMan>.Instance.CommitTutorialSet();
            }
            SetTutorialForbidMainTownJump(false);
            IsNowTutorialUnForced = false;
            ForbidKickUnForcedTutorial = false;
            goingTutorials.Clear();
            toWaitEventTriggerSteps.Clear();
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialMaskSpecial, null, true);
        }

        /// <summary>
        /// Removes one id from history and commits, so the tutorial can trigger again.
        /// </summary>
        public void LetTutorialUnfinished(int id)
        {
            TutorialHistory.RemoveTutorial(id);
            Bean<UserMan>.Instance.CommitTutorialSet();
        }
        /// <summary>
        /// Drops the running tutorial without recording it, then sets the system switch; fight
        /// tutorials use their own switch.
        /// </summary>
        public void ConsoleForbidOrOpenAllTutorials(bool forbid)
        {
            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            ConsoleDropNowTutorial();
            this.systemTutorialForbid = forbid;
        }
        public void ConsoleForbidOrOpenFightTutorials(bool forbid)
        {
            this.fightTutorialForbid = forbid;
        }

        /// <summary>
        /// Debug check that logs, as Locale text, each tutorial with at least one step whose
        /// mask_force differs from the tutorial's tutorial_force. Each tutorial is reported at most
        /// once.
        /// </summary>
        public void TryCheckTutorialConfigMaskForceUnSame()
        {
            var e = Config.ReadFullDict<ConfTutorial>().Values.GetEnumerator();
            string powerStr = "";
            while (e.MoveNext())
            {
                bool forceMask = e.Current.tutorial_force;
                foreach (var oneStep in e.Current.steps)
                {
                    if (oneStep.performance.mask_force != forceMask)
                    {
                        powerStr += Locale.L("ui.tutorial.config.force.unsame", e.Current.id);
                        break;
                    }
                }
            }
            UnityEngine.Debug.Log(powerStr);
        }
        /// <summary>
        /// Debug check that logs each UI-event tutorial whose first step has a trigger, meaning
        /// that step waits instead of running as soon as the tutorial starts.
        /// </summary>
        public void TryCheckTutorialConfigFirstEnterFirstStepBeAtOnce()
        {
            var e = Config.ReadFullDict<ConfTutorial>().Values.GetEnumerator();
            string powerStr = "";
            while (e.MoveNext())
            {
                if (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_UI_EVENT)
                {
                    var firstStep = e.Current.steps[0];
                    if (firstStep.trigger_condition.trigger_type != TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_NONE)
                    {
                        powerStr += Locale.L("ui.tutorial.config.first.enter.first.step.at.one", e.Current.id);
                    }
                }
            }
            UnityEngine.Debug.Log(powerStr);
        }

        /// <summary>
        /// Drops the running tutorial only when it is unforced and the kick lock is not set. The
        /// tutorial is not recorded as finished.
        /// </summary>
        public void TryDropUnForcedGoingTutorial()
        {
            if (ForbidKickUnForcedTutorial)
                return;

            if (goingTutorials.Count > 0 && IsNowTutorialUnForced)
            {
                ConsoleDropNowTutorial();
            }
        }

        /// <summary>
        /// Only raises the flag; the work is batched into the next OnSecondTick.
        /// </summary>
        public void OnConsoleTutorialCompleteNeedCheck()
        {
            consoleTutorialCompleteNeedCheck = true;
        }

        /// <summary>
        /// Starts a tutorial from fight or code. With checkForce, the config must be a
        /// force-trigger tutorial that is neither a finished once-tutorial nor already going;
        /// without it, these tests are skipped. Any tutorial already going is stopped and recorded
        /// finished first. The first step then starts without the main-town jump lock.
        /// </summary>
        public void ForceTriggerTutorial(int tutorialId, bool checkForce = true)
        {
            LogMan.Log("AI Tutorial: {0}", tutorialId);
            if (fightTutorialForbid)
                return;
            var conf = Config.Get<ConfTutorial>(tutorialId, true);
            if (conf != null && (!checkForce || (checkForce && conf.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_FORCE)))
            {
                if (checkForce && ((conf.once && IsTutorialFinished(tutorialId)) || goingTutorials.ContainsKey(tutorialId)))
                    return;

                //first stop tutorial which is going
                if (goingTutorials.Count > 0)
                    ConsoleDropNowTutorial(true);

                PreconditionSatisfiedAndCanDoFirstStep(conf, false);
            }
        }

        /// <summary>
        /// Starts the tutorial mapped to this UI event when system tutorials are allowed, nothing
        /// else is going, it is not a finished once-tutorial, its view is active and the special
        /// mask is hidden. It returns true only when a step actually started. The Trigger*UIEvent
        /// helpers use that result to decide whether to pass the event on to waiting steps.
        /// </summary>
        public bool CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent uiEvent)
        {
            if (systemTutorialForbid)
                return false;
            if (HasTutorialsGoing())
                return false; ;
            if (uiEventTutorials.ContainsKey(uiEvent))
            {
                ConfTutorial conf = Config.Get<ConfTutorial>(uiEventTutorials[uiEvent], true);

                if (conf != null)
                {
                    if (conf.once && IsTutorialFinished(conf.id))
                        return false;
                    if (!Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(conf.ui) || Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdTutorialMaskSpecial))
                        return false;
                    return PreconditionSatisfiedAndCanDoFirstStep(conf, false);
                }
            }
            return false;
        }

        /// <summary>
        /// Skips the tutorial preconditions and the step search. A force-trigger tutorial that is
        /// not a finished once-tutorial starts directly at startStepIndex with force, so that step
        /// performs even if it has a trigger. An index outside the steps is ignored by
        /// DoSpecialTutorialStep.
        /// </summary>
        public void CheckAndForceSpecialTriggerTutorial(int tutorialId, int startStepIndex = 0)
        {
            ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
            if (!(conf != null && conf.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_FORCE && (!conf.once || !IsTutorialFinished(tutorialId)))) return;
            DoSpecialTutorialStep(tutorialId, startStepIndex, true);
        }

        /// <summary>
        /// Scans every tutorial in config order and starts the first one whose trigger holds and
        /// whose first step starts. It returns after the first success, so at most one tutorial
        /// starts per call. Unlike TryTriggerAnyTutorial, finished tutorials are skipped whether or
        /// not they are once.
        /// </summary>
        public void TryTriggerAnyMainTownTutorial()
        {
            SetTutorialForbidMainTownJump(false);//不管是不是正常游戏阶段，一定先解除，以免进入游戏后上次退出的问题导致左侧菜单半透明
            if (systemTutorialForbid)
            {
                if (logConsoleForbidErrorFirst)
                {
                    logConsoleForbidErrorFirst = false;
                    LogMan.Log("TutorialMan--TryTriggerAnyMainTownTutorial--TutorialForbid:true");
                }
                return;
            }
            // Blockers are checked again on every call, and a blocked call starts nothing.
            if (UIConditionNotSatisfiedForMainTownTutorial())
                return;

            if (goingTutorials.Count > 0)
                return;

            var e = Config.ReadFullDict<ConfTutorial>().Values.GetEnumerator();
            while (e.MoveNext())
            {
                if (IsTutorialFinished(e.Current.id) || goingTutorials.ContainsKey(e.Current.id))
                    continue;
                else if (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_MODULE_OPEN)
                {
                    // PreconditionSatisfiedAndCanDoFirstStep runs with the jump lock test on here,
                    // so each start forbids main-town jumps for a short time.
                    if (Bean<ModuleMan>.Instance.IsModuleUnlocked(e.Current.trigger_module) && PreconditionSatisfiedAndCanDoFirstStep(e.Current))
                        return;
                }
                else if (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_FINISH_TUTORIAL)
                {
                    if (IsTutorialFinished(e.Current.trigger_param1) && PreconditionSatisfiedAndCanDoFirstStep(e.Current))
                        return;
                }
                else if (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_FINISH_TASK)
                {
                    if (Bean<TaskMan>.Instance.IsTaskFinished(e.Current.trigger_param1) && PreconditionSatisfiedAndCanDoFirstStep(e.Current))
                        return;
                }
                else if (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_FINISH_DUNGEON)
                {
                    if (Bean<DungeonMan>.Instance.IsFinished(e.Current.trigger_param1) && PreconditionSatisfiedAndCanDoFirstStep(e.Current))
                        return;
                }
                else if (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_ACCEPT
                        || e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_FINISH
                        || e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_GOING)
                {
                    // Task-bar triggers depend on the trigger task's state: acceptable, accepted
                    // with a claimable award, or accepted without one.
                    if ((e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_ACCEPT && Bean<TaskMan>.Instance.IsTaskAcceptable(e.Current.trigger_param1)) ||
                        (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_FINISH && Bean<TaskMan>.Instance.IsTaskAcceptedAndCanGotAward(e.Current.trigger_param1)) ||
                        (e.Current.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_GOING && Bean<TaskMan>.Instance.IsTaskAcceptedAndCannotGotAward(e.Current.trigger_param1)))
                    {
                        if (PreconditionSatisfiedAndCanDoFirstStep(e.Current))
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Starts the first tutorial whose trigger type and both params match exactly. param2
        /// defaults to 0, so configs with a non-zero trigger_param2 only match when it is passed.
        /// Finished once-tutorials and going ones are skipped, and the scan stops at the first
        /// start.
        /// </summary>
        public void TryTriggerAnyTutorial(TutorialTrigger trigger, int param1, int param2 = 0)
        {
            if (fightTutorialForbid)
                return;

            var e = Config.ReadFullDict<ConfTutorial>().Values.GetEnumerator();
            while (e.MoveNext())
            {
                if ((e.Current.once && IsTutorialFinished(e.Current.id)) || goingTutorials.ContainsKey(e.Current.id))
                    continue;
                else if (e.Current.trigger_type == trigger && e.Current.trigger_param1 == param1 && e.Current.trigger_param2 == param2)
                {
                    if (PreconditionSatisfiedAndCanDoFirstStep(e.Current, false))
                        break;
                }
            }

            // Finishing the main-town tour animation always broadcasts the task check, whether or
            // not a tutorial started above.
            if (trigger == TutorialTrigger.TUTORIAL_TRIGGER_ANIMATION_FINISH && param1 == Config.tutorialconst.main_town_tour_animation_id)
            {
                LogMan.Log("TUTORIAL_TRIGGER_ANIMATION_FINISH--main_town_tour_animation_id--BroadCastTutorialNeedCheckEvent");
                Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
            }
        }

        /// <summary>
        /// Leaving the main town clears the anywhere-click flag and drops an unforced tutorial
        /// unless the kick lock is set.
        /// </summary>
        public void OnMainTownUIHide()
        {
            ForbidMenuGroupAnyWhereClick = false;
            TryDropUnForcedGoingTutorial();
        }

        /// <summary>
        /// Advances the first waiting tutorial whose awaited event name matches and returns true,
        /// or returns false when nothing matched. Waits of tutorials that are no longer going, or
        /// that point to an out-of-range step, are skipped but kept.
        /// </summary>
        public bool TryTriggerAnyWaitUIEventTutorialStep(string eventName)
        {
            if (toWaitEventTriggerSteps != null && toWaitEventTriggerSteps.Count > 0)
            {
                Dictionary<int, int>.Enumerator e = toWaitEventTriggerSteps.GetEnumerator();
                while (e.MoveNext())
                {
                    if (!goingTutorials.ContainsKey(e.Current.Key))
                        continue;
                    ConfTutorial conf = Config.Get<ConfTutorial>(e.Current.Key, true);
                    if (conf == null || e.Current.Value < 0 || e.Current.Value > conf.steps.Length - 1)
                        continue;
                    ConfTutorialStep step = conf.steps[e.Current.Value];
                    if (step == null)
                        continue;
                    // A jump source means the wait was reached by skipping, so the event name is
                    // compared with the source step's event rather than the landed step's.
                    // Example: step 2 waits for an event but fails its precondition and the search
                    // lands on step 4; step 2's event then releases step 4.
                    ConfTutorialStep stepFrom = null;
                    if (toJumpFromSteps.ContainsKey(e.Current.Key))
                        stepFrom = conf.steps[toJumpFromSteps[e.Current.Key]];
                    if ((stepFrom == null && step.trigger_condition.event_name == eventName)
                        || (stepFrom != null && stepFrom.trigger_condition.event_name == eventName))
                    {
                        // Entries are removed before the step runs because running it can register
                        // new waits for the same tutorial. Returning right after avoids using the
                        // enumerator on the changed dictionary.
                        toWaitEventTriggerSteps.Remove(e.Current.Key);
                        if (stepFrom != null)
                            toJumpFromSteps.Remove(e.Current.Key);
                        TryForceTriggerWaitingTutorialStep(e.Current.Key);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the tutorial's current step with force, so it performs even though it has a
        /// trigger. Nothing happens when the tutorial is no longer going.
        /// </summary>
        private void TryForceTriggerWaitingTutorialStep(int tutorialId)
        {
            int nextStep = 0;
            if (goingTutorials.TryGetValue(tutorialId, out nextStep))
            {
                if (nextStep > -1)
                {
                    DoSpecialTutorialStep(tutorialId, nextStep, true);
                }
            }
        }

        /// <summary>
        /// Ends the given step only if it is the tutorial's current step, so stale or repeated
        /// callbacks are ignored. There are three outcomes: drop the tutorial, finish it after the
        /// last step, or advance to the next runnable step.
        /// </summary>
        public void TryFinishSpecialTutorialStep(int tutorialId, int tutorialStepIndex, bool dropNowStep = false)
        {
            if (tutorialId <= 30)
                LogMan.Log("TryFinishSpecialTutorialStep {0}", tutorialId);
            int nowStep = 0;
            if (goingTutorials.TryGetValue(tutorialId, out nowStep))
            {
                if (nowStep == tutorialStepIndex)
                {
                    ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
                    // On drop, the step view is hidden without firing its button action, the
                    // tutorial stops and every wait is cleared. A once-tutorial is recorded only
                    // when the dropped step lies past step_can_stop. Example: with step_can_stop
                    // 2, a drop at step 3 is recorded, while a drop at step 1 lets the tutorial
                    // trigger again.
                    if (dropNowStep)
                    {
                        this.ForbidKickUnForcedTutorial = false;
                        IsNowTutorialUnForced = false;
                        SetTutorialForbidMainTownJump(false);
                        FinishSpecialTutorialStep(tutorialId, nowStep, true);
                        goingTutorials.Remove(tutorialId);
                        toWaitEventTriggerSteps.Clear();
                        toWaitTimeTriggerSteps.Clear();
                        if (conf.step_can_stop > -1 && tutorialStepIndex > conf.step_can_stop)
                        {
                            if (conf.once)
                            {
                                SetTutorialFinishedAndCommit(conf.id);
                            }
                        }
                        return;
                    }
                    else if (nowStep >= conf.steps.Length - 1)
                    {
                        this.ForbidKickUnForcedTutorial = false;
                        FinishSpecialTutorialStep(tutorialId, nowStep);

                        //全剧最后一个步骤引导寻路中，且在主界面，保持锁定状态到引导寻路结束
                        if (Bean<UIPathFindingMan>.Instance.IsPathFinding() && Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown) && 
                            (conf.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_ACCEPT
                            || conf.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_CAN_FINISH || conf.trigger_type == TutorialTrigger.TUTORIAL_TRIGGER_TASK_BAR_GOING))
                        {

                            string strCondition = "";
                            strCondition += string.Format("UIPathFindingMan.Instance.IsPathFinding():{0}  ", Bean<UIPathFindingMan>.Instance.IsPathFinding());
                            strCondition += string.Format("UIMan.Instance.GetCmdActivity(CmdID.CmdMainTown):{0}  ", Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown));
                            strCondition += string.Format("TutorialId :{0}  ", conf.id); 
                            LogMan.Log("TutorialMan--TryFinishSpecialTutorialStep--backStepIndex >= conf.steps.Length - 1 :" + strCondition);
                        }
                        else
                            SetTutorialForceUILocked(false);
                        goingTutorials.Remove(tutorialId);
                        toWaitEventTriggerSteps.Clear();
                        toWaitTimeTriggerSteps.Clear();
                        if (conf.once)
                        {
                            SetTutorialFinishedAndCommit(tutorialId);
                        }
                        if (conf.finish_to_trigger)
                            Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
                        return;
                    }
                    else
                    {
                        // To advance, the step search starts at the next index. It can skip ahead,
                        // or return 1000 when a step precondition terminates the tutorial. Any
                        // result at or past the step count finishes the tutorial the same way as
                        // the last-step branch.
                        int backStepIndex = nowStep + 1;
                        CheckPreconditionSatisfiedAndFindNextAvailableStep(conf, backStepIndex, out backStepIndex);
                        if (backStepIndex >= conf.steps.Length)
                        {
                            this.ForbidKickUnForcedTutorial = false;
                            FinishSpecialTutorialStep(tutorialId, nowStep);
                            // Here the lock is kept whenever path-finding is running in the main
                            // town, without the task-bar type test used in the last-step branch.
                            if (!Bean<UIPathFindingMan>.Instance.IsPathFinding() || !Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown))
                                SetTutorialForceUILocked(false);
                            goingTutorials.Remove(tutorialId);
                            toWaitEventTriggerSteps.Clear();
                            toWaitTimeTriggerSteps.Clear();
                            if (conf.once)
                            {
                                SetTutorialFinishedAndCommit(tutorialId);
                            }
                            if (conf.finish_to_trigger)
                                Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
                            return;
                        }
                        else
                        {
                            // Order: the next step's wait and lock are set up first, then the
                            // current step's view is torn down and its button action fired, then
                            // the next step runs or waits.
                            PreCheckStepWhichCannotDoAtOnce(tutorialId, backStepIndex);
                            FinishSpecialTutorialStep(tutorialId, nowStep);
                            DoSpecialTutorialStep(tutorialId, backStepIndex);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks forward from srcNextStep while the step's precondition fails. A terminating
        /// precondition sets 1000 and stops; drop_only_this moves to the next index; otherwise the
        /// walk jumps to jump_to. An index outside the steps ends the walk with that index.
        /// srcNextStep must be a valid index, which both callers keep. Example: from 1, step 1
        /// fails with drop_only_this and step 2 passes, so the result is 2 and the jump source
        /// becomes 1.
        /// </summary>
        private void CheckPreconditionSatisfiedAndFindNextAvailableStep(ConfTutorial conf, int srcNextStep, out int trgNextStep)
        {
            trgNextStep = srcNextStep;
            if (conf == null)
                return;

            ConfTutorialStep step = conf.steps[trgNextStep];
            while (step != null && step.precondition != null && !TutorialStepPreconditionSatisfied(
                step.precondition.step_precondition_type, step.precondition.trigger_param1, step.precondition.trigger_param2, step.precondition.module_param))
            {
                //if precondition tutorial_id has not finished, don't tigger and stop this tutorial step
                if (step.precondition.terminate_when_precondition_unsatisfied)
                {
                    //停止该引导
                    trgNextStep = 1000;

                    break;
                }
                if (step.precondition.drop_only_this)
                    trgNextStep++;
                else
                    trgNextStep = step.precondition.jump_to;

                if (trgNextStep > -1 && trgNextStep < conf.steps.Length)
                    step = conf.steps[trgNextStep];
                else
                    step = null;
                // The source is written only if none exists yet or the stored one is 0, so in a
                // chain of skips the first source normally stays.
                if (!toJumpFromSteps.ContainsKey(conf.id) || toJumpFromSteps[conf.id] < 1)
                {
                    toJumpFromSteps[conf.id] = srcNextStep;
                }
            }

            // Skipping past step_can_stop counts as reaching it, so a once-tutorial is recorded
            // here too. Example: with step_can_stop 3, a walk from 2 that lands on 5 records it.
            if (conf.step_can_stop > -1 && trgNextStep > conf.step_can_stop)
            {
                if (conf.once)
                {
                    SetTutorialFinishedAndCommit(conf.id);
                }
            }
       }

        /// <summary>
        /// True when the tutorial's second step is a forced mask on the main-town task-bar button.
        /// In that case the lock is kept during path-finding when every step was skipped at start.
        /// </summary>
        private bool TaskTutorialNeedLockUI(ConfTutorial conf)
        {
            if (conf != null && conf.steps != null && conf.steps.Length > 1)
            {
                ConfTutorialStep stepNext = conf.steps[1];
                if (stepNext.performance.button == "ClickPageMainTownTaskBar" && stepNext.performance.mask_force)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Stops the tutorial without recording it in history, releases the lock and clears the
        /// waits of every tutorial, not only this one.
        /// </summary>
        public void DropSpecialTutorialStep(int tutorialId, int tutorialStepIndex)
        {
            SetTutorialForceUILocked(false);
            goingTutorials.Remove(tutorialId);
            //clear listners
            toWaitEventTriggerSteps.Clear();
            toWaitTimeTriggerSteps.Clear();
        }

        public FFAction<object, TutorialEventArgs> TutorialStart;
        public FFAction<object, TutorialEventArgs> TutorialFinish;
        /// <summary>
        /// Records the id into history and raises TutorialFinish without committing; callers
        /// commit, often once after many such calls.
        /// </summary>
        private void SetTutorialFinished(int tutorialID)
        {
            TutorialHistory.AddTutorial(tutorialID);
            if (TutorialFinish != null)
                TutorialFinish(this, new TutorialEventArgs() { TutorialId = tutorialID });
        }
        /// <summary>
        /// Records and commits only when the id is not yet in history, so repeated calls commit
        /// once. The unforced-task watch flag is reset on every call.
        /// </summary>
        public void SetTutorialFinishedAndCommit(int tutorialID)
        {
            Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = false;
            if (!TutorialHistory.ContainsTutorial(tutorialID))
            {
                SetTutorialFinished(tutorialID);
                Bean<UserMan>.Instance.CommitTutorialSet();
            }
        }

        /// <summary>
        /// Tears down the step's view according to its show type. For a mask step that was not
        /// dropped, the mask hides, the window is told the step finished, and the button's action
        /// is performed. Dialogue and animation steps have nothing to hide here, and an index past
        /// the steps does nothing.
        /// </summary>
        private void FinishSpecialTutorialStep(int tutorialId, int tutorialStepIndex, bool dropNowStep = false)
        {
            ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
            if (tutorialStepIndex < conf.steps.Length)
            {
                ConfTutorialStep stepShow = conf.steps[tutorialStepIndex];
                if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_TIP)
                {
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialTip);
                }
                else if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_CONVERSATION)
                {
                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialConversation);
                }
                else if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_MASK_UI)
                {
                    if (!dropNowStep)
                    {
                        Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialMaskSpecial, null, true);

                        //fire tutorial finish step event
                        WindowID ui = stepShow.performance.ui;
                        GUIWindow uiWindow = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIWindow>(ui);
                        if (uiWindow != null)
                        {
                            uiWindow.FinishTutorialStep(stepShow.performance.button, stepShow.performance.param);
                            // The daily-play button on the main-town menu is routed to a
                            // daily-play type by param_special. Names that match no case fall back
                            // to the window's own step action.
                            if (ui == WindowID.WinMainTownMenu && (stepShow.performance.button == "MODULE_NAME_DAILYPLAY"))
                            {
                                GUIMainTownMenu uiMainTownMenu = uiWindow as GUIMainTownMenu;
                                if (uiMainTownMenu != null)
                                {
                                    if (stepShow.performance.param_special == "MODULE_NAME_FARM")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.Farm);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_ARENA")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.Arena);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_TOWER")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.Tower);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_TEAM_DUNGEON")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.TeamDungeon);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_BOUNTYMISSION")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.BountyMission);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_DAILYDUNGEON")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.DailyDungeon);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_TREASURE_PLUNDER")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.TreasurePlunder);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_TRADE_CARD")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.TradeCard);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_HERO_TRIAL")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.HeroTrial);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_ENDLESS_CHALLENGE")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.EndlessChallenge);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_TOURNAMENT")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.Tournament);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_WORLD_BOSS")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.WorldBoss);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_TOP_ARENA")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.TopArena);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_TEAM_RANDOM_DUNGEON")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.TeamRandomDungeon);
                                    }
                                    else if (stepShow.performance.param_special == "MODULE_NAME_SERVER_BATTLE")
                                    {
                                        uiMainTownMenu.TutorialUIDailyPlayGo(DailyPlayType.ServerBattle);
                                    }
                                    else
                                    {
                                        uiWindow.DoTutorialStep(stepShow.performance.button, stepShow.performance.param);
                                    }
                                }
                                else
                                {
                                    uiWindow.DoTutorialStep(stepShow.performance.button, stepShow.performance.param);
                                }
                            }
                            else
                            {
                                uiWindow.DoTutorialStep(stepShow.performance.button, stepShow.performance.param);
                            }
                        }
                    }
                    else
                    {
                        // On drop, the mask is hidden and the lock released without firing the
                        // window's step actions.
                        LogMan.Log("Tutorial - FinishSpecialTutorialStep: uiWindow == null -- " + stepShow.performance.ui
                            + "-" + stepShow.performance.button + "-" + stepShow.performance.param);
                        Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTutorialMaskSpecial, null, true);
                        SetTutorialForceUILocked(false);
                    }
                }
            }
        }

        //only call after finish step, DoSpecialTutorialStep will handle next step which can be done at once
        private void PreCheckStepWhichCannotDoAtOnce(int tutorialId, int tutorialStepIndex)
        {
            // For a step that waits on a trigger, this makes it current, applies its lock and
            // registers the wait; a step without a trigger is left to DoSpecialTutorialStep. When
            // a jump source exists, only a UI-event source registers a wait, stored under the
            // landed index; TryTriggerAnyWaitUIEventTutorialStep then matches the source's event.
            ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
            if (conf == null || tutorialStepIndex < 0 || tutorialStepIndex > conf.steps.Length - 1)
                return;

            ConfTutorialStep stepShow = conf.steps[tutorialStepIndex];
            if (stepShow == null)
                return;

            ConfTutorialStep stepPre = null;
            if (toJumpFromSteps.ContainsKey(tutorialId))
                stepPre = conf.steps[toJumpFromSteps[tutorialId]];

            if (stepPre == null)
            {
                if (stepShow.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_UI_EVENT)
                {
                    goingTutorials[tutorialId] = tutorialStepIndex;
                    goingTutorialStep = stepShow;
                    SetTutorialForceUILocked(stepShow.performance.mask_force);
                    toWaitEventTriggerSteps[tutorialId] = tutorialStepIndex;
                }
                else if (stepShow.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_TIME_SECOND)
                {
                    goingTutorials[tutorialId] = tutorialStepIndex;
                    goingTutorialStep = stepShow;
                    if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_MASK_UI)
                        SetTutorialForceUILocked(stepShow.performance.mask_force);
                    // Time waits store an absolute deadline. Example: time 3 with Time.time at
                    // 10.5 gives 13.5, which fires on the first OnSecondTick at or after that
                    // time.
                    toWaitTimeTriggerSteps[tutorialId] = UnityEngine.Time.time + stepShow.trigger_condition.time;
                }
            }
            else
            {
                if (stepPre.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_UI_EVENT)
                {
                    goingTutorials[tutorialId] = tutorialStepIndex;
                    goingTutorialStep = stepShow;
                    SetTutorialForceUILocked(stepShow.performance.mask_force);
                    toWaitEventTriggerSteps[tutorialId] = tutorialStepIndex;
                }
            }
        }

        /// <summary>
        /// Makes the step current and either performs it now or leaves it waiting. With force,
        /// every trigger type performs at once. Without force, a no-trigger step performs unless a
        /// skipped source step had a trigger; a UI-event step waits unless a no-trigger source lets
        /// it run now; a time step starts its countdown.
        /// </summary>
        private void DoSpecialTutorialStep(int tutorialId, int tutorialStepIndex, bool force = false)
        {
            ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
            if (conf == null || tutorialStepIndex < 0 || tutorialStepIndex > conf.steps.Length - 1)
                return;

            ConfTutorialStep stepShow = conf.steps[tutorialStepIndex];
            if (stepShow == null)
                return;

            // Set before anything else so TryFinishSpecialTutorialStep accepts callbacks for this
            // index.
            goingTutorials[tutorialId] = tutorialStepIndex;

            // Unforced tutorials release the jump lock and enable the host player when the main
            // town view is active; forced ones clear the unforced and kick flags.
            if (!conf.tutorial_force)
            {
                SetTutorialForbidMainTownJump(false);
                IsNowTutorialUnForced = true;
                if (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown))
                    HostPlayerController.SetEnable(true);
            }
            else
            {
                IsNowTutorialUnForced = false;
                ForbidKickUnForcedTutorial = false;
            }

            goingTutorialStep = stepShow;

            if (stepShow.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_NONE)
            {
                if (force)
                {
                    // Clear removes the jump sources of every tutorial, not only this one.
                    toJumpFromSteps.Clear();
                    DoTutorialStepPerformance(stepShow, tutorialId, tutorialStepIndex);
                }
                else
                {
                    if (toJumpFromSteps.ContainsKey(tutorialId))
                    {
                        ConfTutorialStep stepPre = conf.steps[toJumpFromSteps[tutorialId]];
                        if (stepPre == null || stepPre.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_NONE)
                        {
                            toJumpFromSteps.Clear();
                            DoTutorialStepPerformance(stepShow, tutorialId, tutorialStepIndex);
                        }
                        else
                        {
                            // The source step had a trigger, so only the lock is applied here;
                            // PreCheckStepWhichCannotDoAtOnce has already registered the wait.
                            SetTutorialForceUILocked(stepShow.performance.mask_force);
                        }
                    }
                    else
                    {
                        toJumpFromSteps.Clear();
                        DoTutorialStepPerformance(stepShow, tutorialId, tutorialStepIndex);
                    }
                }
            }
            else if (stepShow.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_UI_EVENT)
            {
                if (force)
                {
                    toJumpFromSteps.Clear();
                    DoTutorialStepPerformance(stepShow, tutorialId, tutorialStepIndex);
                }
                else
                {
                    if (toJumpFromSteps.ContainsKey(tutorialId))
                    {
                        ConfTutorialStep stepPre = conf.steps[toJumpFromSteps[tutorialId]];
                        // When the source step has a trigger, nothing is done here, because
                        // PreCheckStepWhichCannotDoAtOnce already registered the wait.
                        if (stepPre == null || stepPre.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_NONE)
                        {
                            toJumpFromSteps.Clear();
                            DoTutorialStepPerformance(stepShow, tutorialId, tutorialStepIndex);
                        }
                    }
                    else
                    {
                        // Without a jump source, the lock and the event wait are set here, writing
                        // the same entries that PreCheckStepWhichCannotDoAtOnce can already have
                        // set.
                        SetTutorialForceUILocked(stepShow.performance.mask_force);
                        toWaitEventTriggerSteps[tutorialId] = tutorialStepIndex;
                    }
                }
            }
            else if (stepShow.trigger_condition.trigger_type == TutorialStepTrigger.TUTORIAL_STEP_TRIGGER_TIME_SECOND)
            {
                toJumpFromSteps.Clear();
                if (force)
                {
                    DoTutorialStepPerformance(stepShow, tutorialId, tutorialStepIndex);
                }
                else
                {
                    if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_MASK_UI)
                        SetTutorialForceUILocked(stepShow.performance.mask_force);
                    toWaitTimeTriggerSteps[tutorialId] = UnityEngine.Time.time + stepShow.trigger_condition.time;
                }
            }
        }
        /// <summary>
        /// Shows one step according to its show type, after the step_can_stop check. Dialogue and
        /// animation steps finish themselves through their completion callbacks, which then raise
        /// the TutorialDialogOver or TutorialAnimationOver wait events.
        /// </summary>
        private void DoTutorialStepPerformance(ConfTutorialStep stepShow, int tutorialId, int tutorialStepIndex)
        {
            // Runs first, so reaching step_can_stop is committed before the step is shown.
            CheckTutorialCanServerBackUp(tutorialId, tutorialStepIndex);
            if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_TIP)
            {
                ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
                // A tip applies its lock only on the last step.
                if (conf != null && tutorialStepIndex >= conf.steps.Length - 1)
                    SetTutorialForceUILocked(stepShow.performance.mask_force);
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUITutorialTip.Cmd(stepShow.performance, tutorialId, tutorialStepIndex));
            }
            else if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_CONVERSATION)
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUITutorialConversation.Cmd(stepShow.performance, tutorialId, tutorialStepIndex));
            }
            else if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_DIALOG)
            {
                SetTutorialForceUILocked(stepShow.performance.mask_force);
                if (!string.IsNullOrEmpty(stepShow.performance.voice))
                    Unique.Audio.AudioEngine.Play2DSound(stepShow.performance.voice);
                // When the dialogue ends: the voice stops, the lock is released on the last step,
                // and the step is dropped if the UI environment is blocked or the step's window is
                // missing or hidden. Otherwise the step finishes normally. Because it finishes
                // first, a next step waiting for TutorialDialogOver is already registered when
                // that event is raised.
                Singleton<DialogueMan>.Instance.ShowDialogue(stepShow.performance.dialog_id, new UINodeEventListener() {
                    onNodeFinish = (evt) =>
                    {
                        Unique.Audio.AudioEngine.Stop2DSound();
                        // The config is read again inside the callback; a missing config also
                        // releases the lock.
                        ConfTutorial innerConf = Config.Get<ConfTutorial>(tutorialId, true);
                        if (innerConf == null || tutorialStepIndex >= innerConf.steps.Length - 1)
                            SetTutorialForceUILocked(false);

                        //this tutorial stop here if other tutorials want to control UI(无法返回引导点)
                        if (!CheckTutorialExternalUIEnvironmentSatisfied())
                        {
                            TryFinishSpecialTutorialStep(tutorialId, tutorialStepIndex, true);
                            SetTutorialForceUILocked(false);
                            return;
                        }

                        //UI active deal
                        if (stepShow.performance.ui != WindowID.NONE)
                        {
                            GUIWindow window = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIWindow>(stepShow.performance.ui);
                            if (window == null || window.IsVisible == false)
                            {
                                TryFinishSpecialTutorialStep(tutorialId, tutorialStepIndex, true);
                                SetTutorialForceUILocked(false);
                                return;
                            }

                        }
                        TryFinishSpecialTutorialStep(tutorialId, tutorialStepIndex);
                        TryTriggerAnyWaitUIEventTutorialStep("TutorialDialogOver");
                    }
                });
            }
            else if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_ANIMATION)
            {
                // The lock is released before playing. On completion, the same finish-then-event
                // order as for dialogues applies, using TutorialAnimationOver.
                SetTutorialForceUILocked(false);
                AnimPreloader.PreloadAndPlay(stepShow.performance.animation_id, null, () =>
                {
                    ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
                    if (conf != null && tutorialStepIndex >= conf.steps.Length - 1)
                        SetTutorialForceUILocked(false);
                    TryFinishSpecialTutorialStep(tutorialId, tutorialStepIndex);
                    TryTriggerAnyWaitUIEventTutorialStep("TutorialAnimationOver");
                });
            }
            else if (stepShow.performance.show_type == TutorialStepShow.TUTORIAL_STEP_SHOW_MASK_UI)
            {
                WindowID ui = stepShow.performance.ui;
                GUIWindow uiWindow = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIWindow>(ui);
                // Without the window, the step does nothing and the tutorial stays at this step.
                if (uiWindow == null)
                    return;

                //fire tutorial ui start tutorial event
                uiWindow.StartTutorialStep(stepShow.performance.button, stepShow.performance.param);

                GameObject obj = uiWindow.GetButton(stepShow.performance.button, stepShow.performance.param);
                if (obj != null)
                {
                    bool bWorld = CheckButtonWorld(ui, stepShow.performance.button);

                    // Only an active button gets the mask and lock. A missing or inactive button
                    // drops the tutorial, shows the window's buttons again and releases the lock
                    // after 0.2 seconds.
                    if (NGUITools.GetActive(obj))
                    {
                        SetTutorialForceUILocked(stepShow.performance.mask_force);
                        this.ForbidKickUnForcedTutorial = false;
                        Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(
                            new GUITutorialMaskSpecial.Cmd(stepShow, tutorialId, tutorialStepIndex, obj.transform, bWorld), 
                            null, stepShow.performance.skip_animation);
                    }
                    else
                    {

                        uiWindow.FinishTutorialStep(stepShow.performance.button, stepShow.performance.param); // after tutorials, show all buttons
                        LogMan.Log("Tutorial - DoTutorialStepPerformance: button found but not active - " + stepShow.performance.button + "-" + stepShow.performance.param);
                        Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () => { SetTutorialForceUILocked(false); });
                        DropSpecialTutorialStep(tutorialId, tutorialStepIndex);
                    }
                }
                else
                {
                    uiWindow.FinishTutorialStep(stepShow.performance.button, stepShow.performance.param); // after tutorials, show all buttons
                    LogMan.Log("Tutorial - DoTutorialStepPerformance: button cannot found - " + stepShow.performance.button + "-" + stepShow.performance.param);
                    Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () => { SetTutorialForceUILocked(false); });
                    DropSpecialTutorialStep(tutorialId, tutorialStepIndex);
                }
            }
        }

        private bool CheckButtonWorld(WindowID winID, string button)
        {
            return false;
        }

        //check if do next step while task accept or reward
        private void CheckTutorialCanServerBackUp(int tutorialId, int tutorialStepIndex)
        {
            // The tutorial is recorded only when this exact index is performed; passing beyond it
            // is handled in the step search and the drop path.
            ConfTutorial conf = Config.Get<ConfTutorial>(tutorialId, true);
            if (conf == null || tutorialStepIndex < 0 || tutorialStepIndex > conf.steps.Length - 1)
                return;
            if (conf.step_can_stop == tutorialStepIndex)
            {
                if (conf.once)
                {
                    SetTutorialFinishedAndCommit(tutorialId);
                }
            }
        }

        /// <summary>
        /// Starts a tutorial when all its preconditions hold: it finds the first runnable step,
        /// registers and runs it, raises TutorialStart and returns true. If every step is skipped,
        /// a once-tutorial is recorded and false is returned. If the preconditions fail and
        /// terminate_when_precondition_unsatisfied is set, a once-tutorial is recorded so it is
        /// never tried again.
        /// </summary>
        private bool PreconditionSatisfiedAndCanDoFirstStep(ConfTutorial conf, bool needMainTownJumpLockTest = true)
        {
            if (conf == null)
                return false;

            if (TutorialPreconditionsSatisfied(conf.preconditions))
            {
                if (needMainTownJumpLockTest)
                {
                    // With the test on, main-town jumps are forbidden for 1.5 seconds; the timer
                    // then clears only the flag through the property.
                    SetTutorialForbidMainTownJump(true, "4");
                    Bean<TimeMan>.Instance.AddWaitTimeAction(1.5f, () => { TutorialForbidMainTownJump = false; });
                }
                int backStepIndex = 0;
                CheckPreconditionSatisfiedAndFindNextAvailableStep(conf, backStepIndex, out backStepIndex);
                if (backStepIndex >= conf.steps.Length)
                {
                    // The lock is kept only while path-finding in the main town for a tutorial
                    // whose second step is the forced task-bar mask.
                    if (!Bean<UIPathFindingMan>.Instance.IsPathFinding() || !Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdMainTown) || !TaskTutorialNeedLockUI(conf))
                        SetTutorialForceUILocked(false);
                    if (conf.once)
                    {
                        SetTutorialFinishedAndCommit(conf.id);
                    }
                }
                else
                {
                    PreCheckStepWhichCannotDoAtOnce(conf.id, backStepIndex);
                    DoSpecialTutorialStep(conf.id, backStepIndex);
                    if (TutorialStart != null)
                        TutorialStart(this, new TutorialEventArgs() { TutorialId = conf.id });
                    return true;
                }
            }
            else if (conf.terminate_when_precondition_unsatisfied)
            {
                if (conf.once)
                {
                    SetTutorialFinishedAndCommit(conf.id);
                }
            }
            return false;
        }

        //tutorial condition check

        private bool TutorialHasTutorialNotFinishedPrecondition(ConfTutorial.ConfTutorialPrecondition[] preconditions, out int param)
        {
            // Returns true and puts the tutorial id of the first not-finished precondition in
            // param; otherwise param stays 0.
            param = 0;

            if (preconditions == null || preconditions.Length == 0)
                return false; //satisfied

            for (int i = 0, len = preconditions.Length; i < len; i++)
            {
                if (preconditions[i].precondition_type == TutorialPreconditionType.TUTORIAL_PRECONDITION_TUTORIAL_NOT_FINISHED)
                {
                    param = preconditions[i].precondition_param1;
                    return true;
                }
            }
            return false;
        }
        private bool TutorialPreconditionsSatisfied(ConfTutorial.ConfTutorialPrecondition[] preconditions)
        {
            // An empty or null list passes; otherwise every precondition must hold, and the first
            // one that fails stops the loop.
            if (preconditions == null || preconditions.Length == 0)
                return true; //satisfied

            bool result = true;

            for (int i = 0, len = preconditions.Length; i < len; i++)
            {
                if (!TutorialPreconditionSatisfied(preconditions[i].precondition_type, preconditions[i].precondition_param1, preconditions[i].precondition_param2))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
        private bool TutorialPreconditionSatisfied(TutorialPreconditionType preconditionType, int param1, int param2)
        {
            // Evaluates one tutorial precondition against live game state; any type not listed
            // fails.
            switch (preconditionType)
            {
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NONE:
                    return true;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_LEVEL_UP_HERO:
                    // The main hero is excluded, so only other heroes above level 1 count.
                    return !(Bean<HeroMan>.Instance.HasAnyHero((x) => !x.IsMainHero && x.level > 1));
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_EVOLVE_HERO:
                    return !(Bean<HeroMan>.Instance.HasAnyHero((x) => x.grade > 0));
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_STAR_UP_HERO:
                    return !(Bean<HeroMan>.Instance.HasAnyHero((x) => x.upStar > 0));
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NOT_REACH_LEVEL:
                    return Bean<RoleMan>.Instance.GetLevel() < param1;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NOT_FINISH_DUNGEON:
                    return !(Bean<DungeonMan>.Instance.IsFinished(param1));
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_PACKAGE_HAS_EQUIP_CAN_EQUIP:
                    if (Bean<EquipmentMan>.Instance.HasTroopHeroCouldEquipHighQualityEquipments())
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_PACKAGE_HAS_GEM_CAN_EQUIP:
                    if (Bean<ItemGemMan>.Instance.GetIdleGemCount() > 0)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_PACKAGE_HAS_SUPER_WEAPON_CAN_EQUIP:
                    // Asks a Lua function. A null or empty result counts as not satisfied;
                    // otherwise the first returned value decides.
                    var returnValues = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.SuperWeaponMan", "CanTriggerSuperWeaponTutorial");
                    if (returnValues != null && returnValues.Length > 0)
                    {
                        return (bool)returnValues[0];
                    }
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_WILL_CROSS_SERVER_UI_SHOW:
                    return !Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CROSSED_SERVER);
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_HERO_LOTTERY_HAS_FREE:
                    // The lottery checks need a free draw to be available and no draw ever made.
                    if (Bean<HeroLotteryMan>.Instance.HasFreeLotteryOpportunity(LotteryCurrencyMode.CASH_LOTTERY) && Bean<RoleMan>.Instance.GetAllHeroLotteryTimes() < 1)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_TUTORIAL_NOT_FINISHED:
                    if (IsTutorialFinished(param1))
                        return false;
                    return true;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_GEM_LOTTERY_HAS_FREE:
                    if (Bean<GemLotteryMan>.Instance.HasFreeLottery() && Bean<RoleMan>.Instance.GemLotteryTotalCount < 1)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_PET_LOTTERY_HAS_FREE:
                {
                    PetLotteryController petCtrl = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Pet) as PetLotteryController;
                    if (petCtrl != null && petCtrl.HasFreeLottery() && Bean<RoleMan>.Instance.PetLotteryTotalCount < 1)
                        return true;
                    return false;
                }
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_EQUIP_LOTTERY_HAS_FREE:
                    if (Bean<EquipmentLotteryMan>.Instance.HasFreeLottery() && Bean<RoleMan>.Instance.EquipmentLotteryTotalCount < 1)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_PACKAGE_HAS_TREASURE_CAN_EQUIP:
                    if (Bean<TreasureMan>.Instance.HasTroopHeroCouldEquipHighQualityTreasures())
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_TROOP_NOT_FULL:
                    return !(Bean<HeroMan>.Instance.IsTroopFull());
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_REFINE_EQUIP:
                    if (Bean<EquipmentMan>.Instance.OwnedEquipmentWhichHasRefined())
                        return false;
                    return true;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_STARUP_EQUIP:
                    if (Bean<EquipmentMan>.Instance.OwnedEquipmentWhichHasStaredUp())
                        return false;
                    return true;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_ALCHEMIZE_EQUIP:
                    if (Bean<EquipmentMan>.Instance.OwnedEquipmentWhichHasAlchemized())
                        return false;
                    return true;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_NEVER_REFINE_TREASURE:
                    if (Bean<TreasureMan>.Instance.OwnedTreasureWhichHasRefined())
                        return false;
                    return true;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_HAS_EMPTY_TROOP_BELT_ICON:
                    // param1 is 1-based here and is shifted to 0-based. Example: param1 3 asks
                    // about index 2.
                    if (Bean<EquipmentMan>.Instance.CountOfTroopPosWhichEquipIconEmpty(param1 - 1) > 0)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_HAS_NOT_EMPTY_TROOP_WEAPON_ICON:
                    if (Bean<EquipmentMan>.Instance.CountOfTroopPosWhichEquipIconNotEmpty(1) > 0)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_TASK_ACCEPTED_CANNOT_GET_AWARD:
                    if (Bean<TaskMan>.Instance.IsTaskAcceptedAndCannotGotAward(param1))
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_HAS_TASK_ACCEPTED_CAN_GET_AWARD:
                    if (Bean<TaskMan>.Instance.NumOfNormalCanGetAwardNewIndicator() > 0)
                        return true;
                    return false;
                case TutorialPreconditionType.TUTORIAL_PRECONDITION_HAS_DUNGEON_NOT_FINISHED_BUT_AVAILABLE:
                    if (Bean<DungeonMan>.Instance.GetNewestCanFightDungeon() > 0)
                        return true;
                    return false;
                default:
                    return false;
            }
        }

        //在主界面的模块列表已经显示的条件下，直接按钮条件判断

        private bool TutorialStepPreconditionSatisfied(TutorialStepPreconditionType stepPreconditionType, int param1, int param2, ModuleName param3)
        {
            // Evaluates one step precondition against UI and hero state; any type not listed
            // fails. param3 is the menu group that the folded-menu case compares against.
            switch (stepPreconditionType)
            {
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NONE:
                    return true;
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_TASKBAR_FOLDED:
                    return Bean<TaskMan>.Instance.mainTownTaskBarFold;
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NAVIGATOR_BTNTOGGLE_FOLDED:
                    return Bean<ModuleMan>.Instance.horizontalFold;
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NAVIGATOR_TOPBTNTOGGLE_FOLDED:
                    return false;
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NAVIGATOR_HERO_MENU_FOLDED:
                    // True when no group is expanded or when the expanded group is not the hero
                    // menu.
                    return (nowShowGroupModule == ModuleName.MODULE_NAME_NONE || nowShowGroupModule != ModuleName.MODULE_NAME_MAINHERO_MENU);
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NAVIGATOR_MENU_FOLDED:
                    return (nowShowGroupModule == ModuleName.MODULE_NAME_NONE || nowShowGroupModule != param3);
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NEVER_STAR_UP_HERO:
                    return !(Bean<HeroMan>.Instance.HasAnyHero((x) => x.upStar > 0));
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NEVER_LEVEL_UP_SKILL:
                    return !(Bean<HeroMan>.Instance.HasAnyHero((x) => x.SkillSlotLevels != null && x.SkillSlotLevels.Any((o) => o > 1)));

                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_TROOP_POS_EMPTY:
                    // param1 is 1-based; the result is true when that troop position holds no
                    // hero.
                    return !(Bean<HeroMan>.Instance.GetTroopHero(param1 - 1) != null);
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_TROOP_HAS_RED_EQUIP:
                    return Bean<EquipmentMan>.Instance.TroopEquipedEquipmentWhichCanAlchemized();
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_NEVER_SATISFIED:
                    return false;

                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_SWITCH_TROOP_POS_NOT_EMPTY:
                    // Here param1 is 0-based. An index outside the attack list breaks out of the
                    // switch and returns false, and the using block disposes the list.
                    using (var list = Bean<HeroMan>.Instance.GetTroopInBattleHeroData(BattlePositionType.Attack))
                    {
                        if (list != null && param1 > -1 && param1 < list.Count)
                        {
                            return list[param1] != null;
                        }
                    }

                    break;
                case TutorialStepPreconditionType.TUTORIAL_STEP_PRECONDITION_DUNGEON_CHAPTER_STAR_NUM:
                    // True when the chapter's star total reaches at least param2.
                    return Bean<DungeonMan>.Instance.GetDungeonChapterStar(param1) >= param2;
                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Single-transform overload that wraps obj in an array.
        /// </summary>
        public static Bounds GetBounds(Transform obj, bool includeWidgets = true, bool includeColliders = true)
        {
            return GetBounds(new[] { obj }, includeWidgets, includeColliders);
        }
        /// <summary>
        /// Merges the absolute widget bounds and the bounds of every child 3D and 2D collider into
        /// one box. Null transforms are skipped, and an empty result gives default(Bounds). Bounds
        /// is a struct, so Encapsulate grows the accumulator copy that each step returns.
        /// </summary>
        public static Bounds GetBounds(IEnumerable<Transform> objs, bool includeWidgets = true, bool includeColliders = true)
        {
            if (objs == null || !objs.Any())
                return default(Bounds);
            var renderers = new List<Bounds>();
            if (includeWidgets)
            {
                renderers.AddRange(objs.Where(x => x != null).Select(x => NGUIMath.CalculateAbsoluteWidgetBounds(x)));
            }
            if (includeColliders)
            {
                renderers.AddRange(objs.Where(x => x != null).SelectMany(x => x.GetComponentsInChildren<Collider>()).Select(c => c.bounds));
                renderers.AddRange(objs.Where(x => x != null).SelectMany(x => x.GetComponentsInChildren<Collider2D>()).Select(c => c.bounds));
            }
            
            if (!renderers.Any())
                return default(Bounds);
            var box = renderers.Aggregate((b1, b2) =>
            {
                b1.Encapsulate(b2);
                return b1;
            });
            return box;
        }

        public static FFAction OnSignInFinished = null;
        /// <summary>
        /// Raises the static OnSignInFinished hook if anything is subscribed.
        /// </summary>
        public static void OnSignInFinish()
        {
            if (OnSignInFinished != null)
                OnSignInFinished();
        }
        public bool HasTutorialsGoing()
        {
            return goingTutorials.Count > 0;
        }

        /// <summary>
        /// True when the config of any going tutorial has tutorial_force set.
        /// </summary>
        public bool HasForceTutorialGoing()
        {
            foreach (var iter in goingTutorials.Keys)
            {
                ConfTutorial confTutorial = Config.Get<ConfTutorial>(iter, false);
                if (confTutorial != null && confTutorial.tutorial_force)
                    return true;
            }

            return false;
        }
        public bool HasTutorialsGoing(int tutoiralID)
        {
            return goingTutorials.ContainsKey(tutoiralID);
        }

        /// <summary>
        /// Debug text listing each going tutorial's id and step, or "null" when none is going.
        /// </summary>
        public string CurrentTutorialInfo()
        {
            if (goingTutorials == null || goingTutorials.Count <= 0)
                return "null";
            else
            {
                string info = "";
                foreach (KeyValuePair<int, int> iter in goingTutorials)
                {
                    info += string.Format("(ID:{0} Step:{1}) ", iter.Key, iter.Value);
                }
                return info;
            }
        }

        public string CurrentTutorialUnforcedTaskInfo()
        {
            string info = string.Format("IsNowTutorialUnForced:{0}  NeedCheckUnforcedTaskTutorialUnused:{1}  CheckUnusedRelatedTaskId:{2}  ForbidMenuGroupAnyWhereClick:{3}", IsNowTutorialUnForced, NeedCheckUnforcedTaskTutorialUnused, CheckUnusedRelatedTaskId, ForbidMenuGroupAnyWhereClick);
            return info;
        }

        //coding too lazy, call uilive select function manually
        public void TriggerFactionReinforceUIEvent()
        {
            // After 0.1 seconds, tries to start this view's UI-event tutorial; if none starts, the
            // view name is passed to waiting steps instead. The helpers that follow repeat this
            // pattern with their own event and view name.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FACTION_REINFORCE))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelFactionReinforceMainShow");
            });
        }
        public void TriggerWorldBossUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_WORLD_BOSS))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelWorldBossMainShow");
            });
        }
        public void TriggerTopTournamentUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TOP_TOURNAMENT))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTopTournamentMainShow");
            });
        }

        public void TriggerTournamentEntryUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TOURNAMENT_ENTRY))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTournamentEntryMainShow");
            });
        }

        public void TriggerTopAreanUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TOP_ARENA))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTopAreanMainShow");
            });
        }

        public void TriggerTopAreanVSUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TOP_ARENA_VS))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelTopAreanVSShow");
            });
        }

        public void TriggerTeamRandomDungeonUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_RANDOM_DUNGEON))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageRandomDungeonShow");
            });
        }

        public void TriggerPetUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_PET))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PagePetMainShow");
            });
        }

        public void TriggerServerBattleUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_SERVER_BATTLE))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageServerBattleMainShow");
            });
        }

        public void TriggerHeroPotentialUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HERO_POTENTIAL))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroPotentialShow");
            });
        }

        public void TriggerWillCrossServerUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_WILL_CROSS_SERVER))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageWillCrossServerShow");
            });
        }

        public void TriggerCrossedServerUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_CROSSED_SERVER))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageCrossedServerShow");
            });
        }

        public void TriggerStockFundUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_STOCK_FUND))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageStockFundShow");
            });
        }

        public void TriggerGalleryUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_GALLERY))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageGalleryShow");
            });
        }

        public void TriggerOathUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_OATH))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageOathShow");
            });
        }

        public void TriggerHomeLandWishBottleUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HOMELAND_WISHBOTTLE))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelHomeLandWishingBottleShow");
            });
        }

        public void TriggerHomeLandTrainingUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HOMELAND_TRAINING))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelHomeLandTrainingShow");
            });
        }

        public void TriggerHomeLandDecorationCenterUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HOMELAND_DECORATION_CENTER))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelHomeLandDecorationMainShow");
            });
        }

        public void TriggerHomeLandBuildingLevelUpUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HOMELAND_BUILDING_LEVELUP))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelHomeLandBuildingLevelUpShow");
            });
        }

        public void TriggerHomeLandBuildingSeedPackageUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_SEED_PACKAGE))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelHomeLandSeedPackageShow");
            });
        }

        public void TriggerAugiteUIEvent()
        {
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_AUGITE))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageAugiteShow");
            });
        }

        /// <summary>
        /// Extra events 1 to 5 only try to start a tutorial and do not pass anything to waiting
        /// steps; any other index does nothing.
        /// </summary>
        public void TriggerExtraUIEvent(int index)
        {
            if (index == 1)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
                        TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_EXTRA_1);
                });
            }
            else if (index == 2)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
                        TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_EXTRA_2);
                });
            }
            else if (index == 3)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
                        TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_EXTRA_3);
                });
            }
            else if (index == 4)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
                        TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_EXTRA_4);
                });
            }
            else if (index == 5)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
                        TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_EXTRA_5);
                });
            }
        }
    }
}
