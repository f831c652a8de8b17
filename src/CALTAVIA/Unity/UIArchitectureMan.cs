/*
 * Keeps the tree of UI nodes that stand for commands (CmdID) and the loaded GUIWindow for each
 * WindowID, and turns show and hide requests into queued actions that wait for their windows to
 * load and then play window animations in order. NavigateShow and NavigateHide build node actions,
 * start window loads through PrepareForAction, and queue a LoadedAction under the command's
 * top-level ancestor below CmdRoot. Actions of one such queue run one after another, while
 * different queues run side by side; UnloadAction entries queue at CmdRoot and run only once the
 * root's child queues are idle. Tick runs the work in a fixed order: the loading lock, camera
 * visibility after UI animations end, deferred locked actions, the load queues, and last the
 * lock-back depth recompute that ResetLockBack only flags. InitWithBootConfig must run first,
 * since it sets the manager and root node, and Tick does nothing until then.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Reflection;
using System.Collections.Generic;
using Anim;
using Unique.Cameras;
using CALTAVIA.Fight;
using CALTAVIA.Game;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Nested UnloadAction, WindowVisibility and TickLoadedActions reach the manager through
    /// Bean&lt;UIMan&gt;.Instance.architectureMan, so they act on that instance rather than on one
    /// passed to them.
    /// </summary>
    public class UIArchitectureMan
    {
        /// <summary>
        /// Pending action whose QueueId is CmdRoot, such as the UnloadAction queued by
        /// SwitchUIOccasionAndUnload and UnloadWindows. While it is set, TickLoadedActions promotes
        /// no waiting actions, and it is ticked only once no child queue of the root has a running
        /// action.
        /// </summary>
        private IAction forceUnloadAction;
        private IAction unforcedUnloadAction;
        /// <summary>
        /// When true, DoResetLockBack raises the console collider to 400 above the deepest visible
        /// window instead of placing it at the lock-back depth.
        /// </summary>
        private bool lockConsole;
        /// <summary>
        /// Last value of animationMan.IsInAnim seen by Tick; comparing against it lets Tick act
        /// only on the frame where UI animation stops.
        /// </summary>
        private bool lockNodeAnim;
        /// <summary>
        /// Dirty flag set by ResetLockBack and consumed at the end of Tick, so any number of
        /// changes within one frame lead to a single DoResetLockBack.
        /// </summary>
        private bool needResetLockback;
        /// <summary>
        /// Deepest visible node whose config has lock_back or darken_back, recomputed by
        /// DoResetLockBack. It stays null while the UI is locked, which makes ClickLockBack do
        /// nothing.
        /// </summary>
        private UINode mLockBackNode;
        /// <summary>
        /// Set in InitWithBootConfig; Tick returns at once while it is null.
        /// </summary>
        private UIMan man;
        /// <summary>
        /// Active node for CmdRoot. Its config's children list names the queues ticked in
        /// TickLoadedActions, and TryNavigateEscape searches from it.
        /// </summary>
        private UINode mRoot;

        /// <summary>
        /// The running action for each queue, keyed by the top-level command below CmdRoot. Holding
        /// one entry per key is what makes actions for the same queue play strictly one after
        /// another.
        /// </summary>
        private readonly Dictionary<CmdID, IAction> windowsLoadActions = new Dictionary<CmdID, IAction>(Singleton<CmdIDEqualityComparer>.Instance);
        /// <summary>
        /// Actions waiting in arrival order; TickLoadedActions moves one into windowsLoadActions
        /// once its queue has no running action.
        /// </summary>
        private readonly List<IAction> windowsLoadWaitingList = new List<IAction>();

        /// <summary>
        /// Raised at the end of every DoResetLockBack with the lock-back node, whether the UI is
        /// locked, and whether any reason in disableHostLockReasons is held.
        /// </summary>
        public Action<UINode, bool, bool> OnLockNodeChanged = null;

        /// <summary>
        /// Reasons from SetUILocked with disableHostPlayer false. It is a list, so the same reason
        /// locked twice needs two unlocks before it is gone.
        /// </summary>
        private readonly List<string> lockReasons = new List<string>();
        /// <summary>
        /// Reasons from SetUILocked with disableHostPlayer true; any entry here also makes
        /// IsUILocked true.
        /// </summary>
        private readonly List<string> disableHostLockReasons = new List<string>();

        /// <summary>
        /// Commands whose LoadedAction starts all its animations at once, and starts them from
        /// SetLoaded without waiting for a Tick.
        /// </summary>
        private readonly CmdID[] specialCmdIDs = new[] { CmdID.CmdWaiting, CmdID.CmdAnim, CmdID.CmdTutorialMaskSpecial };
        /// <summary>
        /// Commands whose show or hide does not engage loadingLock.
        /// </summary>
        private readonly CmdID[] noNeedLockUICmdIDs = new[] { CmdID.CmdWaiting, CmdID.CmdExtractAndUpdate };

        /// <summary>
        /// Maps a child command to its parent command and is built from config children arrays by
        /// UpdateParentInfo. GetParentId gives CmdNone for commands that are not listed.
        /// </summary>
        private Dictionary<CmdID, CmdID> mParent = new Dictionary<CmdID, CmdID>(Singleton<CmdIDEqualityComparer>.Instance);
        /// <summary>
        /// Every live node, root included, in insertion order. Lookups by CmdID scan it and take
        /// the first match, which is why IsCmdActive and GetCmd only see the earliest-added node of
        /// a multi-instance command.
        /// </summary>
        private List<UINode> mNodes = new List<UINode>();
        /// <summary>
        /// Loaded windows, filled by SetWindow and emptied by DoUnloadWindows and UnloadGUIWaiting.
        /// One window serves every node with the same WindowID.
        /// </summary>
        private Dictionary<WindowID, GUIWindow> mWindows = new Dictionary<WindowID, GUIWindow>(Singleton<WindowIDEqualityComparer>.Instance);
        /// <summary>
        /// Command classes registered through RegisterCmdType. CreateCmdWithParams uses them by
        /// reflection, and FindIDForCmd searches them backwards from type to id.
        /// </summary>
        private Dictionary<CmdID, System.Type> mCmdIDToTypes = new Dictionary<CmdID, Type>(Singleton<CmdIDEqualityComparer>.Instance);
        /// <summary>
        /// Hidden windows, most recent first. HideWindow and PreloadUI insert at index 0, and
        /// DoUnloadWindows trims from the end once the count passes max_unvisible_win, so the
        /// windows hidden longest go first.
        /// </summary>
        private List<WindowID> mUnvisibleWinPriority = new List<WindowID>();

        /// <summary>
        /// Actions run by the next Tick; Tick swaps this list with mNextLockedActions after running
        /// it.
        /// </summary>
        private List<LockedAction> mLockedActions = new List<LockedAction>();
        /// <summary>
        /// Filled by DoSomethingWithLock. Tick only swaps it in after running the current list, so
        /// an action queued between ticks runs in the second Tick that follows. An action queued
        /// from inside a running locked action never joins the list being iterated.
        /// </summary>
        private List<LockedAction> mNextLockedActions = new List<LockedAction>();

        /// <summary>
        /// Engaged and released around window loading in DoNavigateShow and DoNavigateHide, ticked
        /// in Tick, and cleared on logout or by ClearLoadingLock.
        /// </summary>
        private readonly UIDelayedWaitingLock loadingLock = new UIDelayedWaitingLock(0.8f, UIWaitingLock.Reason.UILoading);

        /// <summary>
        /// Shared callbacks returned by CreateUpdateCameraAction, so building camera updates
        /// allocates no new delegates.
        /// </summary>
        private readonly EventCallbackAction<AnimationEvent> setSmartCameraVisible = evt => SmartCamera.Instance.Visible = true;
        private readonly EventCallbackAction<AnimationEvent> setSmartCameraInvisible = evt => SmartCamera.Instance.Visible = false;

        /// <summary>
        /// Occasion of the current scene, set when an UnloadAction with an occasion runs. Windows
        /// whose config occasion is neither OCCASION_COMMON nor this value can be unloaded.
        /// </summary>
        private ConfWindow.Occasion occasion = ConfWindow.Occasion.OCCASION_NONE;

        /// <summary>
        /// Speed factor given to every window animation; SetUIAnimationSpeed(0) makes
        /// CreateNodeAnimation build no window animations at all.
        /// </summary>
        private float uiAnimationSpeed = 0.67f;
        private bool initialized = false;

        /// <summary>
        /// Cached constructor signatures and arguments for CreateDefaultCmd: first a parameterless
        /// constructor, then one taking a CmdID.
        /// </summary>
        private Type[] defaultParam = new Type[] { };
        private Type[] cmdIDParam = new Type[] { typeof(CmdID) };
        private object[] defaultParamValues = new object[] { };

        /// <summary>
        /// Completes queued actions at once without waiting for ticks: running ones first, then
        /// waiting ones in arrival order. Each goes through Finish, then Clean when it reports
        /// done.
        /// </summary>
        public void ClearLoadedActions()
        {
            var itr = windowsLoadActions.GetEnumerator();
            while (itr.MoveNext())
                ForceFinishAction(itr.Current.Value);
            windowsLoadActions.Clear();

            // Each action is taken from the front and removed after finishing, so waiting actions
            // complete in the order they were queued.
            while (windowsLoadWaitingList.Count > 0)
            {
                ForceFinishAction(windowsLoadWaitingList[0]);
                windowsLoadWaitingList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Advances the load queues once per Tick. Each root child queue ticks its running action
        /// and drops it when finished. The CmdRoot action runs only when no child queue is busy.
        /// Then, if no CmdRoot action is pending, waiting actions are promoted into free queues.
        /// When there was queued work at entry and everything is now empty, the default unload pass
        /// runs.
        /// </summary>
        public void TickLoadedActions()
        {
            ConfCmd root = null;
            // Reads the root through Bean<UIMan>.Instance.architectureMan; before
            // InitWithBootConfig there is no root and nothing is processed.
            if (Bean<UIMan>.Instance.architectureMan.mRoot != null)
                root = Bean<UIMan>.Instance.architectureMan.mRoot.CmdConf;
            if (root == null)
                return;

            // Counted before any ticking so the last step can tell whether this call started with
            // work that has now all drained.
            var count = windowsLoadActions.Count + windowsLoadWaitingList.Count;

            bool childrenFinished = true;
            bool changed = false;
            // Only queues named in the root config's children are ticked, in that array's order.
            for (int i = 0; i < root.children.Length; ++i)
            {
                var id = root.children[i];
                if (windowsLoadActions.ContainsKey(id))
                {
                    IAction action = windowsLoadActions[id];
                    // False means the action has started all its animations and they have
                    // finished; it has already been cleaned.
                    if (!TickLoadAction(action))
                    {
                        windowsLoadActions.Remove(id);
                        changed = true;
                    }
                    else
                        childrenFinished = false;
                }
            }

            // A finished show or hide changes which windows are visible, so the lock-back depth is
            // recomputed at the end of this Tick.
            if (changed)
            {
                ResetLockBack();
            }

            // Example: a hide still running on one child queue keeps an unload waiting; the unload
            // is ticked on the first call where every child queue is idle.
            if (childrenFinished && forceUnloadAction != null)
            {
                if (!TickLoadAction(forceUnloadAction))
                {
                    forceUnloadAction = null;
                }
            }

            // Nothing is promoted while a CmdRoot action is pending, so later requests wait until
            // the unload has run.
            if (forceUnloadAction == null)
            {
                for (int i = 0; i < windowsLoadWaitingList.Count;)
                {
                    var action = windowsLoadWaitingList[i];

                    // The first CmdRoot action found becomes the pending unload and stops the
                    // scan; actions after it stay in the list.
                    if (action.QueueId == CmdID.CmdRoot)
                    {
                        forceUnloadAction = action;
                        windowsLoadWaitingList.RemoveAt(i);
                        break;
                    }
                    // One running action per queue, so a second request for a busy queue keeps its
                    // place. i is not advanced after a removal because the next item shifts into
                    // index i.
                    if (!windowsLoadActions.ContainsKey(action.QueueId))
                    {
                        windowsLoadActions.Add(action.QueueId, action);
                        windowsLoadWaitingList.RemoveAt(i);
                    }
                    else
                        i++;
                }
            }

            // Example: one show was queued at entry (count 1), it finished in this call and
            // nothing else waits, so hidden windows beyond the limit are unloaded now.
            if (forceUnloadAction == null && count > 0 && windowsLoadActions.Count == 0 && windowsLoadWaitingList.Count == 0)
            {
                DoUnloadWindows();
            }
        }

        /// <summary>
        /// Returns true while the action still needs ticks. DoAction is called first, and
        /// IsAllFinished is checked only when DoAction reports everything started. A finished
        /// action is cleaned here, so the caller just drops it.
        /// </summary>
        private bool TickLoadAction(IAction loadedAction)
        {
            if (loadedAction.DoAction() && loadedAction.IsAllFinished())
            {
                loadedAction.Clean();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Forces completion without waiting for ticks. Clean runs only when the action then
        /// reports finished, which for LoadedAction requires its animations to have been built.
        /// </summary>
        private void ForceFinishAction(IAction loadedAction)
        {
            loadedAction.Finish();
            if (loadedAction.IsAllFinished()) loadedAction.Clean();
        }

        /// <summary>
        /// Climbs mParent from id until the parent is CmdRoot or unknown, so the queue is the
        /// top-level ancestor under the root. Example: with C under B and B under CmdRoot, the loop
        /// ends with id B, and the action waits behind anything else queued for B. A command whose
        /// chain never reaches CmdRoot is not queued. CmdRoot, when it has no parent entry, queues
        /// with QueueId CmdRoot.
        /// </summary>
        private void AddToWindowLoadActionList(CmdID id, IAction loadedAction)
        {
            CmdID currId = id;

            do
            {
                id = currId;
                currId = GetParentId(id);
            } while (currId != CmdID.CmdRoot && currId != CmdID.CmdNone);

            if (currId == CmdID.CmdRoot || id == CmdID.CmdRoot)
            {
                loadedAction.QueueId = id;
                windowsLoadWaitingList.Add(loadedAction);
            }
        }

        /// <summary>
        /// Forwards a click on the lock-back area to the window of mLockBackNode. It does so only
        /// when that command is still active, its config sets click_back_to_close, its window is
        /// loaded and the node is not temporarily hidden.
        /// </summary>
        public void ClickLockBack()
        {
            bool shouldClickBack = mLockBackNode != null && IsCmdActive(mLockBackNode.cmdId) && mLockBackNode.CmdConf.click_back_to_close;
            if (shouldClickBack)
            {
                var win = GetWindow(mLockBackNode.windowId);
                if (win != null && mLockBackNode.temporarilyHiddenCount == 0)
                    win.OnClickLockBack();
            }
        }

        /// <summary>
        /// Logs every held lock reason, with the disable-host ones marked separately.
        /// </summary>
        public void PrintUILockReasons()
        {
            for (int i = 0; i < lockReasons.Count; ++i)
            {
                LogMan.Log("UILock Reason: " + lockReasons[i]);
            }
            for (int i = 0; i < disableHostLockReasons.Count; ++i)
            {
                LogMan.Log("UILock Reason [disable host]: " + disableHostLockReasons[i]);
            }
        }

        /// <summary>
        /// Re-sorts the panels of each loaded window; since depths may change, the lock-back layer
        /// is flagged for recompute.
        /// </summary>
        public void ResetWindowsDepth()
        {
            using (var itor = mWindows.GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    if (itor.Current.Value != null)
                        itor.Current.Value.SortUIPanels();
                }
            }

            ResetLockBack();
        }

        /// <summary>
        /// An empty reason is rejected. Locking adds the reason to disableHostLockReasons when
        /// disableHostPlayer is true, else to lockReasons. Unlocking ignores disableHostPlayer: it
        /// removes one entry from disableHostLockReasons if present, otherwise from lockReasons.
        /// Example: locking x with false and then unlocking x removes it from lockReasons. An
        /// unknown reason only logs a warning and changes nothing, not even the lock-back flag.
        /// </summary>
        public void SetUILocked(bool locked, string reason, bool disableHostPlayer = true)
        {
            LogMan.StackDebugLog("SetUILocked " + locked + " " + reason + " " + lockReasons.Count);

            if (string.IsNullOrEmpty(reason))
            {
                LogMan.Warning("Cannot lock UI with empty reason");
                return;
            }

            if (locked && disableHostPlayer)
            {
                disableHostLockReasons.Add(reason);
            }
            else if (locked)
            {
                lockReasons.Add(reason);
            }
            else if (disableHostLockReasons.Contains(reason))
            {
                disableHostLockReasons.Remove(reason);
            }
            else if (lockReasons.Contains(reason))
            {
                lockReasons.Remove(reason);
            }
            else
            {
                LogMan.Warning("Unlock UI with an invalid reason: " + reason);
                return;
            }

            ResetLockBack();
        }

        /// <summary>
        /// True while any reason of either kind is held.
        /// </summary>
        public bool IsUILocked
        {
            get
            {
                return lockReasons.Count > 0 || disableHostLockReasons.Count > 0;
            }
        }

        /// <summary>
        /// The value is only stored here; the console collider moves in the next deferred
        /// DoResetLockBack.
        /// </summary>
        public void SetConsoleLocked(bool consoleLocked)
        {
            lockConsole = consoleLocked;
            ResetLockBack();
        }

        /// <summary>
        /// Only flags the work; Tick runs DoResetLockBack once at its end.
        /// </summary>
        private void ResetLockBack()
        {
            needResetLockback = true;
        }

        /// <summary>
        /// Recomputes the lock-back and darken layers from the visible windows, ignoring windows
        /// without a node, temporarily hidden or invisible. It tracks the deepest lock_back or
        /// darken_back depth, whose node becomes mLockBackNode unless locked, plus the deepest
        /// darken_back depth and the deepest depth overall. Example: depths 100 lock_back, 150
        /// darken_back and 200 plain, unlocked, give lock-back 150 at the darken window, darken
        /// 150, and the console at 150, or 600 with lockConsole.
        /// </summary>
        private void DoResetLockBack()
        {
            bool locked = IsUILocked;

            mLockBackNode = null;

            int depthLockBack = 0;
            int depthDarkenBack = 0;
            int depthDefault = 0;

            using (var itor = mWindows.GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    var node = itor.Current.Value.GetNode();

                    if (node == null || node.temporarilyHiddenCount > 0 || !itor.Current.Value.IsVisible)
                        continue;

                    var conf = node.CmdConf;
                    int depth = this.man.depthMan.GetDepth(node.cmdId);

                    if (conf.lock_back || conf.darken_back)
                    {
                        // The comparison is strict: of two qualifying windows at the same depth,
                        // the one met first in dictionary order is kept.
                        if (depth > depthLockBack)
                        {
                            if (!locked)
                                mLockBackNode = node;
                            depthLockBack = depth;
                        }
                        if (conf.darken_back)
                            depthDarkenBack = Math.Max(depth, depthDarkenBack);
                    }

                    depthDefault = Math.Max(depth, depthDefault);
                }
            }

            // While locked, the lock-back layer gets a depth 400 above the deepest visible
            // window's depth instead of the lock_back depth.
            int backDepth = 0;
            if (locked)
                backDepth = depthDefault + 400;
            else
                backDepth = depthLockBack;

            Bean<UIMan>.Instance.ResetLockBack(backDepth, depthDarkenBack);

            if (lockConsole)
                Bean<UIMan>.Instance.ResetConsoleCollider(depthDefault + 400);
            else
                Bean<UIMan>.Instance.ResetConsoleCollider(depthLockBack);

            if (OnLockNodeChanged != null)
                OnLockNodeChanged(mLockBackNode, locked, disableHostLockReasons.Count > 0);
        }

        /// <summary>
        /// Adds reason to the waiting command, showing it when absent or refreshing it when
        /// present, then defers action. Tick runs the action and removes the same reason
        /// afterwards, so the waiting window keeps that reason until its action has run.
        /// </summary>
        public void DoSomethingWithLock(UIWaitingLock.Reason reason, Action action)
        {
            var cmd = GetCmd<GUIWaiting.Cmd>(CmdID.CmdWaiting);
            if (cmd == null)
            {
                cmd = new GUIWaiting.Cmd(CmdID.CmdWaiting);
                cmd.Add(reason);
                Bean<UIMan>.Instance.NavigateShow(cmd, null);
            }
            else
            {
                cmd.Add(reason);
                UpdateCmd(CmdID.CmdWaiting);
            }

            mNextLockedActions.Add(new LockedAction { reason = reason, action = action });
        }

        /// <summary>
        /// Animation is skipped for the waiting command and while the game is paused, whatever
        /// skipAnimation says.
        /// </summary>
        public void NavigateShow(CmdBase cmd, UINodeEventListener listener, bool skipAnimation, Vector3 startPos, bool donotShowIfParentInActive)
        {
            DoNavigateShow(cmd, listener, cmd.ID == CmdID.CmdWaiting || Singleton<CALTAVIA.Game.Game>.Instance.IsPaused || skipAnimation, startPos, donotShowIfParentInActive);
        }

        /// <summary>
        /// Finds or creates the node, gathers its node actions, queues a LoadedAction under the
        /// command's top-level queue and starts loading any window the actions need. The action is
        /// marked loaded when the last load callback arrives or, when nothing had to load, right
        /// here.
        /// </summary>
        private void DoNavigateShow(CmdBase cmd, UINodeEventListener listener, bool skipAnimation, Vector3 startPos, bool donotShowIfParentInActive)
        {
            UINode node = null;

            CmdID parentId = GetParentId(cmd.ID);

            // find exist ui node , or create new one
            using (var nodes = FindNodes(cmd.ID))
            {
                if (nodes.Count == 0)
                {
                    // create new
                    node = new UINode(cmd);
                    AddNode(node);
                }
                else
                {
                    // 多开情况：父节点是Stack类型，且cmd允许创建多个实例（一般为弹出节点）需要新开一个UINode
                    ConfCmd parentCmdCfg = null;
                    ConfCmd cmdCfg = null;
                    parentCmdCfg = man.GetConfCmd(parentId);
                    cmdCfg = man.GetConfCmd(cmd.ID);
                    if (cmdCfg.allow_multi_instances && parentCmdCfg != null && parentCmdCfg.category == ConfCmd.Category.Stack)
                    {
                        node = new UINode(cmd);
                        AddNode(node);
                    }
                    else
                    {
                        // The node is reused; the new cmd reaches it through NavigateShow below.
                        node = nodes[0];
                    }
                }
            }

            // When the caller asked for it and the parent command is not active, the method
            // returns before any window work; a node created above stays in mNodes.
            if (donotShowIfParentInActive && !IsCmdActive(parentId))
                return;

            // Listeners of an earlier show are dropped. The new listener is attached only when the
            // queued action runs, so events raised before then do not reach it.
            node.RemoveAllEventListener();

            node.startPos = startPos;

            // Every command except those in noNeedLockUICmdIDs engages the loading lock until its
            // windows have loaded.
            if (IfNeedToTriggerUILoadingLock(cmd.ID))
                loadingLock.Lock();

            // The camera visibility count is taken now, before this show runs; the animation
            // builder adds each action's changes to it.
            int cameraVisibilityValue = CurrentCameraVisibilityValue();

            var occasionNone = ConfWindow.Occasion.OCCASION_NONE;

            var actions = new List<UINode.NodeAction>();
            node.NavigateShow(actions, cmd);
            int toload = 0;
            // A one-element array is shared by the load callbacks below. It counts callbacks up
            // from zero while loads start, then drops by toload, the number of loads started.
            // Example: two loads that complete later leave it at -2; the callbacks raise it to -1
            // and then 0, and that callback sets the action loaded. A load that calls back before
            // the subtraction lifts it to 1, and with toload 1 the subtraction brings it to 0,
            // which is handled below.
            int[] loaded = new int[] { 0 };

            // Runs when the queue reaches this action after loading: it attaches the caller's
            // listener, flags lock back and builds the animations. Special commands play
            // immediately.
            var act = new LoadedAction(() =>
            {
                node.AddEventListener(listener);
                return OnWindowsLoadedForShow(node, actions, skipAnimation, cameraVisibilityValue);
            }, IsSpecialCmd(cmd.ID));

            AddToWindowLoadActionList(cmd.ID, act);

            // PrepareForAction also takes each window off the hidden list, so a trim does not
            // unload it while this show is pending.
            for (int i = 0; i < actions.Count; i++)
            {
                PrepareForAction(actions[i], occasionNone, (winID, win) =>
                {
                    if (++loaded[0] == 0)
                    {
                        act.SetLoaded();

                        // try close loading ui
                        if (IfNeedToTriggerUILoadingLock(node.cmdId))
                        {
                            loadingLock.Unlock();
                        }
                    }
                }, ref toload);
            }

            loaded[0] -= toload;

            // No load is outstanding and nothing will call back, so the action is marked loaded
            // and the loading lock released now.
            if (loaded[0] == 0)
            {
                act.SetLoaded();

                // try close loading ui
                if (IfNeedToTriggerUILoadingLock(node.cmdId))
                    loadingLock.Unlock();
            }
        }

        /// <summary>
        /// Builder for a show. OnNodeShow is dispatched when the first window animation starts,
        /// after the last preload when only preloads exist, or at once when there is nothing to
        /// animate.
        /// </summary>
        private TempList<AnimationBase> OnWindowsLoadedForShow(UINode node, List<UINode.NodeAction> actions, bool skipAnimation, int cameraVisibilityValue)
        {
            ResetLockBack();

            return CreateAllNodeAnimation(
                        actions,
                        evt => OnShowAnimStart(node),
                        null,
                        skipAnimation,
                        cameraVisibilityValue);
        }

        /// <summary>
        /// Hides the node holding this command object, matched with ==; a command with no node is
        /// ignored.
        /// </summary>
        public void NavigateHide(CmdBase cmd, object result, bool skipAnimation)
        {
            UINode curr = FindNode(cmd);

            if (curr != null)
            {
                DoNavigateHide(curr, result, cmd.ID == CmdID.CmdWaiting || Singleton<CALTAVIA.Game.Game>.Instance.IsPaused || skipAnimation);
            }
        }

        /// <summary>
        /// Hides every node with this command id, each as its own queued action.
        /// </summary>
        public void NavigateHide(CmdID id, object result, bool skipAnimation)
        {
            var curr = FindNodes(id);

            if (curr.Count == 0)
                return;

            for (int i = 0; i < curr.Count; ++i)
            {
                var node = curr[i];
                DoNavigateHide(node, result, id == CmdID.CmdWaiting || Singleton<CALTAVIA.Game.Game>.Instance.IsPaused || skipAnimation);
            }
        }

        /// <summary>
        /// Follows the same load-then-animate flow and callback counter as DoNavigateShow, because
        /// a hide may still need windows loaded before its animations can be built. The result is
        /// passed to OnNodeFinish when the last window animation ends.
        /// </summary>
        private void DoNavigateHide(UINode node, object result, bool skipAnimation)
        {
            // 创建动画 （集体）
            // 更新隐藏状态

            int cameraVisibilityValue = CurrentCameraVisibilityValue();

            var actions = new List<UINode.NodeAction>();

            // Fills actions with the window steps for this hide.
            node.NavigateHide(actions);

            int toload = 0;
            int[] loaded = new int[] { 0 };

            // Show the waiting view if UI needs to load
            if (IfNeedToTriggerUILoadingLock(node.cmdId))
                loadingLock.Lock();

            // The queued builder. No listener is attached here, so whatever listeners the node
            // holds at that time receive OnNodeFinish.
            var act = new LoadedAction(() =>
            {
                return OnWindowsLoadedForHide(node, result, actions, skipAnimation, cameraVisibilityValue);

            }, IsSpecialCmd(node.cmdId));

            AddToWindowLoadActionList(node.cmdId, act);

            for (int i = 0; i < actions.Count; i++)
            {
                PrepareForAction(actions[i], ConfWindow.Occasion.OCCASION_NONE, (winID, win) =>
                {
                    if (++loaded[0] == 0)
                    {
                        act.SetLoaded();

                        // try close loading ui
                        if (IfNeedToTriggerUILoadingLock(node.cmdId))
                        {
                            loadingLock.Unlock();
                        }
                    }
                }, ref toload);
            }

            // Uses the same counter arithmetic as DoNavigateShow: zero means every started load
            // has called back.
            loaded[0] -= toload;

            if (loaded[0] == 0)
            {
                act.SetLoaded();

                // try close loading ui
                if (IfNeedToTriggerUILoadingLock(node.cmdId))
                    loadingLock.Unlock();
            }
        }

        /// <summary>
        /// Builder for a hide, with only a finish callback that dispatches OnNodeFinish with result
        /// after the last window animation, or at once when there is nothing to animate.
        /// </summary>
        private TempList<AnimationBase> OnWindowsLoadedForHide(UINode node, object result, List<UINode.NodeAction> actions, bool skipAnimation, int cameraVisibilityValue)
        {
            ResetLockBack();

            return CreateAllNodeAnimation(
                        actions,
                        null,
                        evt => OnHideAnimFinish(node, result),
                        skipAnimation,
                        cameraVisibilityValue);
        }

        private void OnShowAnimStart(UINode node)
        {
            node.DispatchEvent(new UINodeEvent("OnNodeShow", null));
        }

        private void OnHideAnimFinish(UINode node, object result)
        {
            {
                node.DispatchEvent(new UINodeEvent("OnNodeFinish", result));
                // Listeners are cleared right after the finish event, so a later show of the same
                // node starts with none.
                node.RemoveAllEventListener();
            }
        }

        /// <summary>
        /// Linear scan of specialCmdIDs.
        /// </summary>
        private bool IsSpecialCmd(CmdID id)
        {
            for (int i = 0; i < specialCmdIDs.Length; ++i)
                if (specialCmdIDs[i] == id)
                    return true;
            return false;
        }


        /// <summary>
        /// False only for commands listed in noNeedLockUICmdIDs.
        /// </summary>
        private bool IfNeedToTriggerUILoadingLock(CmdID id)
        {
            for (int i = 0; i < noNeedLockUICmdIDs.Length; ++i)
                if (noNeedLockUICmdIDs[i] == id)
                    return false;
            return true;
        }

        /// <summary>
        /// Builds the load and window animations for a chain of node actions in order and carries
        /// the camera visibility value from one action to the next. The returned list holds each
        /// action's preload animation followed by its window animation, and LoadedAction plays them
        /// one after another unless the command is special. In the queued path, LoadedAction.Clean
        /// disposes the list.
        /// </summary>
        public TempList<AnimationBase> CreateAllNodeAnimation(
                            List<UINode.NodeAction> actions,
                            EventCallbackAction<AnimationEvent> start,
                            EventCallbackAction<AnimationEvent> finish,
                            bool skipAnimation,
                            int cameraVisibilityValue)
        {
            AnimationBase firstAnimation = null;
            AnimationBase lastAnimation = null;

            var allAnimations = TempList<AnimationBase>.Alloc();

            for (int i = 0; i < actions.Count; i++)
            {
                AnimationBase loadAnimation;
                AnimationBase winAnimation;
                // Neighbours are passed so each action can apply the expand values of the actions
                // around it; false marks a top-level action.
                CreateNodeAnimation(actions[i],
                                    skipAnimation,
                                    cameraVisibilityValue,
                                    i > 0 ? actions[i - 1] : null,
                                    i < actions.Count - 1 ? actions[i + 1] : null,
                                    false,
                                    out loadAnimation,
                                    out winAnimation);

                if (loadAnimation != null)
                    allAnimations.Add(loadAnimation);
                if (winAnimation != null)
                {
                    allAnimations.Add(winAnimation);
                    if (firstAnimation == null)
                        firstAnimation = winAnimation;
                    lastAnimation = winAnimation;
                }

                // Advances the value by exactly what CreateNodeAnimation added for this action:
                // its own begin and end changes, the previous action's end expand and the next
                // action's begin expand, plus its own begin expand when first and its own end
                // expand when last. The next action then starts from this action's final value.
                cameraVisibilityValue += actions[i].cameraVisibilityValueChangeAtBegins;
                cameraVisibilityValue += actions[i].cameraVisibilityValueChangeAtEnds;

                if (i > 0)
                    cameraVisibilityValue += actions[i - 1].expandVisibilityValueChangeAtEnds;
                if (i < actions.Count - 1)
                    cameraVisibilityValue += actions[i + 1].expandVisibilityValueChangeAtBegins;
                if (i == 0)
                    cameraVisibilityValue += actions[i].expandVisibilityValueChangeAtBegins;
                if (i == actions.Count - 1)
                    cameraVisibilityValue += actions[i].expandVisibilityValueChangeAtEnds;
            }

            // A single window animation carries both callbacks; with several, start goes on the
            // first and finish on the last.
            if (firstAnimation == lastAnimation && firstAnimation != null)
            {
                firstAnimation.AddAnimationListener(new AnimationEventListener { onStart = start, onFinish = finish });
            }
            else if (firstAnimation != lastAnimation && firstAnimation != null && lastAnimation != null)
            {
                firstAnimation.AddAnimationListener(new AnimationEventListener { onStart = start });
                lastAnimation.AddAnimationListener(new AnimationEventListener { onFinish = finish });
            }
            else if (allAnimations.Count > 0)
            {
                // There is no window animation but some preloads exist, so both callbacks run once
                // the last preload finishes.
                var lastAnimation_ = allAnimations[allAnimations.Count - 1];

                lastAnimation_.AddAnimationListener(new AnimationEventListener
                {
                    onFinish = (evt) =>
                    {
                        StartAndFinishWindowAnimation(start, finish);
                    }
                });
            }
            else
            {
                // Nothing to animate: the callbacks run now, during building, with a null event.
                if (start != null) start(null);
                if (finish != null) finish(null);
            }

            return allAnimations;
        }

        /// <summary>
        /// Returns a camera toggle only when the count crosses zero. A fall to zero or below from
        /// zero or above hides the camera, and a rise from zero or below shows it. Examples: 1 to 0
        /// hides, 0 to 1 shows, and 2 to 1 or equal values return null.
        /// </summary>
        private EventCallbackAction<AnimationEvent> CreateUpdateCameraAction(int valueBefore, int valueAfter)
        {
            if (valueBefore != valueAfter)
            {
                if (valueBefore >= 0 && valueAfter <= 0)
                {
                    return setSmartCameraInvisible;
                }

                if (valueBefore <= 0 && valueAfter >= 0)
                {
                    return setSmartCameraVisible;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes one occurrence. Both callers that insert remove the id first, so the list holds
        /// each id once.
        /// </summary>
        private void RemoveWindowIdFromUnvisibleList(WindowID winId)
        {
            if (mUnvisibleWinPriority.Contains(winId))
            {
                mUnvisibleWinPriority.Remove(winId);
            }
        }

        /// <summary>
        /// Builds the animations of one node action. A leaf with a node yields an optional preload
        /// animation and a window animation whose callbacks show, refresh or hide the window and
        /// update the camera. A group with subActions yields parallel animations of its children.
        /// When animation is skipped, the callbacks run at once or after the preload, and no window
        /// animation is returned.
        /// </summary>
        private void CreateNodeAnimation(UINode.NodeAction act,
                                        bool skipAnimation,
                                        int cameraVisibilityValue,
                                        UINode.NodeAction prevAction,
                                        UINode.NodeAction nextAction,
                                        bool subAction,
                                        out AnimationBase loadAnimation,
                                        out AnimationBase winAnimation)
        {
            loadAnimation = null;
            winAnimation = null;

            EventCallbackAction<AnimationEvent> expandUpdateAtBegin = null;
            EventCallbackAction<AnimationEvent> expandUpdateAtEnd = null;

            // The expand value at the start is the next action's begin expand, plus this action's
            // own begin expand when it is the first top-level action. Sub-actions never apply
            // their own expand values.
            int value = cameraVisibilityValue;
            if (nextAction != null)
                value += nextAction.expandVisibilityValueChangeAtBegins;
            if (prevAction == null && !subAction)
                value += act.expandVisibilityValueChangeAtBegins;

            expandUpdateAtBegin = CreateUpdateCameraAction(cameraVisibilityValue, value);
            cameraVisibilityValue = value;

            // curValue is the value after this action's own begin and end changes. The end expand
            // then adds the previous action's end expand and, for the last top-level action, its
            // own.
            int curValue = value = cameraVisibilityValue + act.cameraVisibilityValueChangeAtBegins + act.cameraVisibilityValueChangeAtEnds;

            if (prevAction != null)
                value += prevAction.expandVisibilityValueChangeAtEnds;
            if (nextAction == null && !subAction)
                value += act.expandVisibilityValueChangeAtEnds;

            expandUpdateAtEnd = CreateUpdateCameraAction(curValue, value);


            if (act.node != null)
            {
                var winId = act.node.windowId;
                GUIWindow window = GetWindow(winId);

                // Positive actions are treated as shows throughout this method; a shown window
                // leaves the hidden list so it is not picked for unloading.
                if (act.action > 0)
                {
                    RemoveWindowIdFromUnvisibleList(winId);
                }

                // When the window is not loaded, nothing is built for this action and both outputs
                // stay null.
                if (window != null)
                {
                    var multiCmd = act.node.CmdConf.allow_multi_instances;
                    // For a show, inActive means the command is no longer active. For a negative
                    // action, it means the window is not active and enabled. For action 0 it is
                    // false.
                    var curNodeInActive = IsCmdActive(act.node.cmdId) || act.action <= 0;
                    var inActive = !curNodeInActive || (!window.isActiveAndEnabled && act.action < 0);

                    // Animation is skipped for temporarily hidden nodes and for inactive
                    // single-instance nodes.
                    if (act.node.temporarilyHiddenCount > 0 || (inActive && !multiCmd))
                        skipAnimation = true;

                    // No window animation is built for Refresh, for skipped animation or when the
                    // speed factor is zero. A null anim is later passed to ShowWindow as its skip
                    // flag.
                    AnimationBase anim = act.action == UIViewAnimation.Refresh || skipAnimation || uiAnimationSpeed.CompareTo(0) == 0 ? null : window.PlayWindowAnimation(act.action, act.node.startPos);

                    // These are the node's own camera changes: updateAtBegin covers the begin
                    // change and is applied by ShowWindow, and updateAtEnd covers the end change
                    // and is applied by HideWindow.
                    value = cameraVisibilityValue + act.cameraVisibilityValueChangeAtBegins;
                    var updateAtBegin = CreateUpdateCameraAction(cameraVisibilityValue, value);
                    cameraVisibilityValue = value;
                    value += act.cameraVisibilityValueChangeAtEnds;
                    var updateAtEnd = CreateUpdateCameraAction(cameraVisibilityValue, value);

                    BundleLoadOperationAnimation.Loader loader = null;
                    // Shows get a preload step that wraps PreloadBeforeShow in a
                    // BundleLoadOperationAnimation, run before the window animation.
                    if (act.action > 0)
                        loader = new BundleLoadOperationAnimation.Loader(PreloadBeforeShow);

                    BundleLoadOperationAnimation loadAnim = loader != null ? new BundleLoadOperationAnimation(loader, window, act.node) : null;

                    EventCallbackAction<AnimationEvent> onStart = null;
                    // Start callback: Refresh re-renders the window, a show runs ShowWindow, and
                    // any other action marks the hide as started and applies the begin expand.
                    if (act.action == UIViewAnimation.Refresh)
                        onStart = evt => RefreshWindow(window);
                    else if (act.action > 0)
                        onStart = evt => ShowWindow(window, act.node, updateAtBegin, expandUpdateAtBegin, loadAnim, anim == null);
                    else
                        onStart = evt =>
                        {
                            window.HideStarted();
                            if (expandUpdateAtBegin != null)
                                expandUpdateAtBegin(evt);
                        };

                    EventCallbackAction<AnimationEvent> onFinish = null;
                    // HidePushStack hides the window and destroys its appended model but keeps the
                    // window bound to the node; other negative actions also unbind it with
                    // SetNode(null). Shows end with ShowEnded and the end expand, and any
                    // remaining action only applies the end expand.
                    if (act.action == UIViewAnimation.HidePushStack)
                        onFinish = evt =>
                        {
                            HideWindow(window, act.node, updateAtEnd, expandUpdateAtEnd);
                            this.DestroyAppendedModel(act.node);
                        };
                    else if (act.action < 0)
                        onFinish = evt =>
                        {
                            HideWindow(window, act.node, updateAtEnd, expandUpdateAtEnd);

                            this.DestroyAppendedModel(act.node);

                            window.SetNode(null);
                        };
                    else if (act.action > 0)
                        onFinish = evt =>
                        {
                            window.ShowEnded();
                            if (expandUpdateAtEnd != null)
                                expandUpdateAtEnd(evt);
                        };
                    else
                        onFinish = expandUpdateAtEnd;

                    // Without a window animation, a zero-length EmptyAnimation carries the
                    // callbacks, so they still fire at their place in the chain.
                    if (!skipAnimation)
                    {
                        if (anim == null) anim = new EmptyAnimation(0f);

                        anim.AddAnimationListener(new AnimationEventListener { onStart = onStart, onFinish = onFinish });
                        anim.SetSpeedFactor(uiAnimationSpeed);

                        loadAnimation = loadAnim;
                        winAnimation = anim;
                    }
                    else
                    {
                        // Skipped with a preload: the preload is started right here through
                        // UIAnimationMan and the callbacks run when it finishes; it is also
                        // returned as loadAnimation.
                        if (loadAnim != null)
                        {
                            loadAnimation = loadAnim;
                            loadAnim.AddAnimationListener(new AnimationEventListener { onFinish = evt => StartAndFinishWindowAnimation(onStart, onFinish) });
                            UIAnimationMan.Instance.AddAnim(loadAnim);
                        }
                        else
                        {
                            // Skipped without a preload: the window is shown or hidden
                            // synchronously while the chain is still being built.
                            StartAndFinishWindowAnimation(onStart, onFinish);
                        }
                    }
                }
            }
            else if (act.subActions != null)
            {
                // For a group with animation skipped, the group's begin expand is applied before
                // the children are built and its end expand after them.
                if (skipAnimation && expandUpdateAtBegin != null)
                    expandUpdateAtBegin(null);
                using (var loadAnimations = TempList<AnimationBase>.Alloc())
                using (var winAnimations = TempList<AnimationBase>.Alloc())
                {
                    // Each child starts from the value left by the earlier children's begin
                    // changes only, with no neighbours and subAction true, so the children are
                    // built side by side rather than as a chain.
                    for (int i = 0; i < act.subActions.Length; i++)
                    {
                        AnimationBase subLoadAnim, subWinAnim;
                        CreateNodeAnimation(act.subActions[i], skipAnimation, cameraVisibilityValue, null, null, true, out subLoadAnim, out subWinAnim);
                        cameraVisibilityValue += act.subActions[i].cameraVisibilityValueChangeAtBegins;
                        if (subLoadAnim != null) loadAnimations.Add(subLoadAnim);
                        if (subWinAnim != null) winAnimations.Add(subWinAnim);
                    }

                    // The children's preloads and window animations are each combined into a
                    // ParallelAnimation; the group's expand callbacks go on the window one.
                    if (loadAnimations.Count > 0)
                    {
                        loadAnimation = new ParallelAnimation(loadAnimations.ToArray());
                    }
                    if (!skipAnimation)
                    {
                        ParallelAnimation parallel = new ParallelAnimation(winAnimations.ToArray());
                        if (expandUpdateAtBegin != null || expandUpdateAtEnd != null)
                            parallel.AddAnimationListener(new AnimationEventListener { onStart = expandUpdateAtBegin, onFinish = expandUpdateAtEnd });
                        winAnimation = parallel;
                    }
                    else
                    {
                        if (expandUpdateAtEnd != null)
                            expandUpdateAtEnd(null);
                    }
                }
            }
        }

        /// <summary>
        /// Runs start and then finish with a null event, for steps that have no animation to drive
        /// them.
        /// </summary>
        private void StartAndFinishWindowAnimation(EventCallbackAction<AnimationEvent> onStart, EventCallbackAction<AnimationEvent> onFinish)
        {
            if (onStart != null) onStart(null);
            if (onFinish != null) onFinish(null);
        }

        /// <summary>
        /// Loader run by the preload animation: it initializes the window, binds it to the node,
        /// collects the window's preload operations and merges them into one operation.
        /// </summary>
        private IBundleLoadOperation PreloadBeforeShow(GUIWindow window, UINode node)
        {
            window.InitWindow();
            window.SetNode(node);

            using (var list = TempList<IBundleLoadOperation>.Alloc())
            {
                window.PreloadBeforeShow(list);
                return Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(list);
            }
        }

        /// <summary>
        /// Camera updates are applied first, so they take effect even when the show is abandoned
        /// below. skipAnimation here is true when no window animation was created.
        /// </summary>
        private void ShowWindow(GUIWindow window, UINode node, EventCallbackAction<AnimationEvent> updateCamera, EventCallbackAction<AnimationEvent> expandUpate, BundleLoadOperationAnimation loadAnim, bool skipAnimation)
        {
            if (expandUpate != null)
                expandUpate(null);
            if (updateCamera != null)
                updateCamera(null);

            // 只有当UI存在节点 或 正在播动画时候，窗口才显示
            // 否则会出现"玉兔登月"、“六安妖狐现世”关闭后的BUG
            if (skipAnimation && (node.cmd == null || (!IsCmdActive(node.cmdId) && !node.CmdConf.allow_multi_instances)))
                return;

            // The window may have been unloaded since the action was built; in that case nothing
            // is shown.
            if (GetWindow(node.windowId) == null)
                return;

            // If the node or its parent is temporarily hidden, the window stays inactive, and
            // showAfterTemporarilyHidden makes WindowVisibility activate it once the hiding is
            // undone.
            if (node.temporarilyHiddenCount == 0 && (node.parentNode == null || node.parentNode.temporarilyHiddenCount == 0))
                window.SetActiveEx(true);
            else
            {
                node.showAfterTemporarilyHidden = true;
                window.SetActiveEx(false);
            }

            RemoveWindowIdFromUnvisibleList(node.windowId);

            LogMan.Log("GUIWindow Show " + node.windowId);
            window.Show();

            // A newly visible window may ask for the scene light to be off, so the light is
            // re-evaluated.
            Bean<UIMan>.Instance.architectureMan.ResetCurrentSceneLight();

            ResetLockBack();
        }

        private void RefreshWindow(GUIWindow window)
        {
            window.Refresh();
        }

        internal void DestroyAppendedModel(UINode node)
        {
            Singleton<UIAppendedModelMan>.Instance.DestroyWithUINode(node);
        }

        /// <summary>
        /// Clears the node's preload marks, hides and deactivates the window, and cancels any
        /// pending show after temporary hiding. Camera updates come last here, the reverse of
        /// ShowWindow, where they come first.
        /// </summary>
        private void HideWindow(GUIWindow window, UINode node, EventCallbackAction<AnimationEvent> updateCamera, EventCallbackAction<AnimationEvent> expandUpdate)
        {
            node.UnmarkPreloadResources();

            var winId = node.windowId;
            LogMan.Log("GUIWindow Hide " + winId);
            window.Hide();
            window.SetActiveEx(false);
            node.showAfterTemporarilyHidden = false;

            // Only a window whose command is no longer active and not temporarily hidden joins the
            // hidden list. It goes in at the front, so it becomes the last candidate for trimming;
            // the waiting window is never added.
            if (winId != WindowID.WinWaiting && !IsCmdActive(node.cmdId) && node.temporarilyHiddenCount == 0)
            {
                // 不可见，加入不可见队列（插到头部）
                RemoveWindowIdFromUnvisibleList(winId);
                mUnvisibleWinPriority.Insert(0, winId);
            }

            Bean<UIMan>.Instance.architectureMan.ResetCurrentSceneLight();

            ResetLockBack();

            if (updateCamera != null)
                updateCamera(null);
            if (expandUpdate != null)
                expandUpdate(null);
        }

        /// <summary>
        /// Starts loading a command's window ahead of its show. On load, the window is bound to the
        /// command and placed at the front of the hidden list, so it is the last to be trimmed.
        /// Commands without a window do nothing.
        /// </summary>
        public void PreloadUI(CmdID cmdID, IList<IBundleLoadOperation> ops)
        {
            ConfCmd conf = Bean<UIMan>.Instance.GetConfCmd(cmdID);

            if (conf != null && conf.window_id != WindowID.WinNone)
            {
                man.loadingMan.LoadWindowIfNeed(conf.window_id, (id, win) =>
                {
                    mUnvisibleWinPriority.RemoveAll(winId => winId == id);
                    mUnvisibleWinPriority.Insert(0, id);

                    win.SetCmdID(cmdID);
                },
                ops);
            }
        }

        /// <summary>
        /// Handles a back request. It is refused while a battle or the main city is loading or a
        /// forced tutorial runs; otherwise tips are hidden and the escapable node found from the
        /// root is closed. True means such a node existed, even when its window was not loaded.
        /// </summary>
        public bool TryNavigateEscape()
        {
            var state = Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState();
            if (state == GameFSMStateType.LoadingBattle || state == GameFSMStateType.LoadingMainCity)
                return false;

            if (Bean<TutorialMan>.Instance.HasForceTutorialGoing())
                return false;

            var node = mRoot.FindEscapableUI();
            if (node != null)
            {
                Bean<UITipMan>.Instance.HideAllTips();
                if (node.Category == ConfCmd.Category.Window)
                {
                    // 关闭由动画触发（动作不统一），这里通用化处理：触发返回上一步操作（lua侧因此有同样处理）
                    var win = GetWindow(node.windowId);
                    // The window's own lock-back handler is reused, so the close goes through the
                    // same path as a click on the lock-back area.
                    if (win != null) win.OnClickLockBack();
                }
                else
                {
                    NavigateHide(node.cmd, null, false);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The parent map and command types are set up before the root node is created active and
        /// added to mNodes, so lookups for CmdRoot succeed afterwards. The callback runs
        /// synchronously at the end.
        /// </summary>
        public void InitWithBootConfig(Action onGUIWindowsLoaded)
        {
            man = Bean<UIMan>.Instance;
            initialized = true;

            UpdateParentInfo(AppConfig.bootui.boot_cmds);

            CALTAVIA.Game.CmdTypeRegister.RegisterAll();

            mRoot = new UINode(new CmdEmpty(CmdID.CmdRoot));
            mRoot.active = true;
            mNodes.Add(mRoot);

            if (onGUIWindowsLoaded != null)
                onGUIWindowsLoaded();
        }

        /// <summary>
        /// Drops every lock reason and the loading lock and completes all queued actions, then
        /// queues a forced unload; UnloadWindows(true) completes that unload immediately through
        /// ClearLoadedActions.
        /// </summary>
        public void OnUserLogout()
        {
            lockReasons.Clear();
            disableHostLockReasons.Clear();

            loadingLock.Clear();
            ClearLoadedActions();
            UnloadWindows(true);
        }

        public bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Zero disables window animations; other values scale them through SetSpeedFactor.
        /// </summary>
        public void SetUIAnimationSpeed(float speed)
        {
            uiAnimationSpeed = speed;
        }

        /// <summary>
        /// Only subclasses of CmdBase are accepted; registering an id again replaces its type.
        /// </summary>
        public void RegisterCmdType(CmdID id, System.Type type)
        {
            if (type.IsSubclassOf(typeof(CmdBase)))
                mCmdIDToTypes[id] = type;
            else
                LogMan.Error("无法注册Cmd类{0}，因为它不是继承自CmdBase", type);
        }

        /// <summary>
        /// Tries, in order: a CmdUniversal when the command's window config has a lua_require, the
        /// registered type's parameterless constructor, then its constructor taking the CmdID.
        /// Returns null when none applies.
        /// </summary>
        public CmdBase CreateDefaultCmd(CmdID id, bool logOnError = true)
        {
            var cmd = CreateLuaUniversalCmd(id);
            if (cmd != null)
                return cmd;

            cmd = CreateCmdWithParams(id, defaultParam, defaultParamValues, logOnError);
            if (cmd != null)
                return cmd;

            return CreateCmdWithParams(id, cmdIDParam, new object[] { id }, logOnError);
        }

        /// <summary>
        /// Needs a public constructor whose parameter types match exactly. An instance whose ID
        /// differs from id is still returned, with an error logged only when logOnError is set.
        /// Returns null when no constructor matches or the result is not a CmdBase.
        /// </summary>
        public CmdBase CreateCmdByType(CmdID id, System.Type type, System.Type[] parameters, object[] values, bool logOnError = true)
        {
            var ctor = type.GetConstructor(parameters);
            if (ctor != null)
            {
                var instance = ctor.Invoke(values) as CmdBase;
                if (instance != null)
                {
                    if (instance.ID != id)
                    {
                        if (logOnError)
                            LogMan.Error("创建的Cmd实例ID({0})和目标ID({1})不一致", instance.ID, id);
                        return instance;
                    }
                    else
                        return instance;
                }
            }
            return null;
        }

        /// <summary>
        /// CreateDefaultCmd and CreateCmdWithParams try this first, so a command whose window
        /// config names a lua_require becomes a CmdUniversal whatever type is registered.
        /// </summary>
        private CmdBase CreateLuaUniversalCmd(CmdID id)
        {
            var conf = Bean<UIMan>.Instance.GetConfCmd(id);
            if (conf != null)
            {
                var wconf = Bean<UIMan>.Instance.GetConfWindow(conf.window_id);
                if (wconf != null && !String.IsNullOrEmpty(wconf.lua_require))
                {
                    return new CmdUniversal(id);
                }
            }
            return null;
        }

        public CmdBase CreateCmdWithParams(CmdID id, System.Type[] parameters, object[] values, bool logOnError = true)
        {
            var cmd = CreateLuaUniversalCmd(id);
            if (cmd != null)
                return cmd;

            if (mCmdIDToTypes.ContainsKey(id))
            {
                return CreateCmdByType(id, mCmdIDToTypes[id], parameters, values, logOnError);
            }
            return null;
        }

        /// <summary>
        /// Reverse lookup by exact type: a subclass of a registered type does not match.
        /// </summary>
        private CmdID FindIDForCmd(System.Type type)
        {
            if (type.IsSubclassOf(typeof(CmdBase)))
            {
                var id = mCmdIDToTypes.Keys.FirstOrDefault(delegate (CmdID key)
                {
                    return mCmdIDToTypes[key] == type;
                });

                return id;
            }
            return CmdID.CmdNone;
        }

        /// <summary>
        /// Counts active nodes whose window config needs the 3D camera; the camera counts as needed
        /// while this is above zero. Example: two such nodes active give 2, and hiding one leaves
        /// 1, so CreateUpdateCameraAction returns no toggle.
        /// </summary>
        private int CurrentCameraVisibilityValue()
        {
            int count = 0;
            for (int i = 0; i < mNodes.Count; ++i)
            {
                if (mNodes[i].WindowConf != null && IsCmdActive(mNodes[i].cmdId) && mNodes[i].WindowConf.visibility_3d_camera != ConfWindow.CameraVisibility.NoNeed)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Applies updateAction to the command of every node with this id. When the first node of
        /// the id is active, each node's window is rebound to it and refreshed, so with several
        /// nodes sharing a window the last one processed stays bound.
        /// </summary>
        public void UpdateCmd<TCmd>(CmdID id, Action<TCmd> updateAction) where TCmd : CmdBase
        {
            if (id == CmdID.CmdNone)
                return;

            var curNodeInActive = IsCmdActive(id);

            var nodes = FindNodes(id);
            for (int i = 0; i < nodes.Count; ++i)
            {
                var node = nodes[i];
                var winId = node.windowId;

                if (updateAction != null)
                    updateAction(node.CastCmd<TCmd>());

                if (curNodeInActive && winId != WindowID.WinNone)
                {
                    var window = GetWindow(winId);
                    if (window != null)
                    {
                        window.SetNode(node);
                        window.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the id from TCmd's registered type; an unregistered type logs an error and nothing
        /// is updated.
        /// </summary>
        public void UpdateCmd<TCmd>(Action<TCmd> updateAction) where TCmd : CmdBase
        {
            if (updateAction == null)
                return;
            var cmdId = FindIDForCmd(typeof(TCmd));
            if (cmdId == CmdID.CmdNone)
            {
                LogMan.Error("无法找到Cmd类{0}对应的ID，是否已在CmdTypeRegister中注册过？", typeof(TCmd));
                return;
            }

            UpdateCmd<TCmd>(cmdId, updateAction);
        }

        /// <summary>
        /// Refreshes the windows of every node with this id without changing commands or bindings,
        /// skipping windows not bound to any command.
        /// </summary>
        public void UpdateCmd(CmdID id)
        {
            var nodes = FindNodes(id);
            for (int i = 0; i < nodes.Count; ++i)
            {
                var node = nodes[i];
                var winId = node.windowId;

                if (winId != WindowID.WinNone)
                {
                    var window = GetWindow(winId);
                    if (window != null && window.GetCmdID() != CmdID.CmdNone)
                    {
                        window.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Hides every node with this id and returns a token whose Dispose shows them again. Nested
        /// calls stack through temporarilyHiddenCount, so each token must be disposed before the
        /// window returns.
        /// </summary>
        public IDisposable HideWindowTemporarily(CmdID id, bool includeChildren)
        {
            var nodes = FindNodes(id);
            for (int i = 0; i < nodes.Count; ++i)
            {
                HideNodeTemporarily(nodes[i], includeChildren);
            }
            ResetLockBack();

            return new WindowVisibility(id);
        }

        /// <summary>
        /// Counts a hiding on a node that has a command. A window node records, on its first hiding
        /// only, whether its command was active, so the later show knows whether to reactivate it;
        /// it is deactivated when its window is visible and bound to this node. A non-window node
        /// passes the hiding to its children when includeChildren is set.
        /// </summary>
        private void HideNodeTemporarily(UINode node, bool includeChildren)
        {
            if (node.cmd != null)
            {
                node.temporarilyHiddenCount++;

                if (node.Category == ConfCmd.Category.Window)
                {
                    var window = GetWindow(node.windowId);
                    if (window != null && (IsCmdActive(node.cmdId) || node.temporarilyHiddenCount > 0))
                    {
                        if (node.temporarilyHiddenCount == 1)
                            node.showAfterTemporarilyHidden = IsCmdActive(node.cmdId);

                        if (window.IsVisible && window.GetNode() == node)
                        {
                            if (window is GUIMainTownMenu) LogMan.Log("Hide GUIMainTownMenu Temporarily");
                            window.SetActiveEx(false);
                        }
                    }
                }
                else if (includeChildren)
                {
                    for (int i = 0; i < node.childList.Count; ++i)
                    {
                        var subNode = node.childList[i];
                        if (subNode != null)
                            HideNodeTemporarily(subNode, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the command of the first node with this id cast to TCmd, or the default value
        /// when there is none.
        /// </summary>
        public TCmd GetCmd<TCmd>(CmdID id) where TCmd : CmdBase
        {
            var nodes = FindNodes(id);
            if (nodes != null && nodes.Count > 0)
            {
                var node = nodes[0];
                if (node != null)
                {
                    return node.CastCmd<TCmd>();
                }
            }
            return default(TCmd);
        }

        public void AddNode(UINode node)
        {
            mNodes.Add(node);
        }

        /// <summary>
        /// Children are removed first, each with OnNodeFinish dispatched; the node itself
        /// dispatches only when dispatchEvent is true. Removed nodes are marked inactive.
        /// </summary>
        public void RemoveNode(UINode node, bool dispatchEvent)
        {
            if (node.childList != null)
            {
                for (int i = 0; i < node.childList.Count; ++i)
                {
                    RemoveNode(node.childList[i], true);
                }
            }
            mNodes.Remove(node);
            node.active = false;

            if (dispatchEvent)
            {
                node.DispatchEvent(new UINodeEvent("OnNodeFinish", null));
                node.RemoveAllEventListener();
            }
        }

        /// <summary>
        /// Returns a TempList from TempList.Alloc holding every node with this id; it may be empty.
        /// </summary>
        public TempList<UINode> FindNodes(CmdID id)
        {
            var list = TempList<UINode>.Alloc();
            for (int i = 0; i < mNodes.Count; ++i)
            {
                var node = mNodes[i];
                if (node != null && node.cmdId == id)
                    list.Add(node);
            }
            return list;
        }

        public UINode FindNode(CmdBase cmd)
        {
            return mNodes.FirstOrDefault(node => node != null && node.cmd == cmd);
        }

        public UINode FindNode(CmdID id)
        {
            for (int i = 0; i < mNodes.Count; ++i)
            {
                if (mNodes[i] != null && mNodes[i].cmdId == id)
                    return mNodes[i];
            }
            return null;
        }

        /// <summary>
        /// CmdNone when the id has no parent entry.
        /// </summary>
        public CmdID GetParentId(CmdID id)
        {
            return mParent.ContainsKey(id) ? mParent[id] : CmdID.CmdNone;
        }

        /// <summary>
        /// Checks the direct parent only; grandparents do not count.
        /// </summary>
        public bool IsChildOf(CmdID child, CmdID parent)
        {
            return mParent.ContainsKey(child) && mParent[child] == parent;
        }

        /// <summary>
        /// Looks only at the first node with this id.
        /// </summary>
        public bool IsCmdActive(CmdID id)
        {
            var node = FindNode(id);

            return node != null && node.active;
        }

        /// <summary>
        /// Null for WinNone or for a window that is not loaded.
        /// </summary>
        public GUIWindow GetWindow(WindowID id)
        {
            return id != WindowID.WinNone && mWindows.ContainsKey(id) ? mWindows[id] : null;
        }

        public UINode GetRoot()
        {
            return mRoot;
        }

        public void SetWindow(WindowID id, GUIWindow window)
        {
            // Replaces any window already stored for the id.
            mWindows[id] = window;
        }

        /// <summary>
        /// NONE and COMMON are not occasions to switch to. The unload is queued at CmdRoot and sets
        /// occasion only when it runs, after the child queues are idle.
        /// </summary>
        public void SwitchUIOccasionAndUnload(ConfWindow.Occasion ocs)
        {
            if (ocs == ConfWindow.Occasion.OCCASION_NONE || ocs == ConfWindow.Occasion.OCCASION_COMMON)
                return;

            AddToWindowLoadActionList(CmdID.CmdRoot, new UnloadAction(ocs));
        }

        /// <summary>
        /// Queues an unload at CmdRoot; when forced, ClearLoadedActions runs it at once together
        /// with every other queued action.
        /// </summary>
        public void UnloadWindows(bool forceClearAllHidden = false)
        {
            AddToWindowLoadActionList(CmdID.CmdRoot, new UnloadAction(forceClearAllHidden));

            if (forceClearAllHidden)
                ClearLoadedActions();
        }

        /// <summary>
        /// A window can be unloaded when it is loaded and bound to a command, that command is not
        /// active, and the window is not visible.
        /// </summary>
        private bool IsWindowShouldBeUnload(GUIWindow win)
        {
            return win != null && win.GetCmdID() != CmdID.CmdNone && !IsCmdActive(win.GetCmdID()) && !win.IsVisible;
        }

        /// <summary>
        /// Collects windows to unload in up to three passes, then unloads them. The first pass
        /// takes windows without config, and unloadable windows whose occasion is neither
        /// OCCASION_COMMON nor the current one. When forced, every unloadable window except
        /// GUIWaiting is added. Otherwise, outside battles, the hidden list is trimmed from its end
        /// down to max_unvisible_win. Example: with limit 3 and hidden list A B C D E, E and then D
        /// are checked, and A, B, C stay.
        /// </summary>
        private void DoUnloadWindows(bool forceClearAllHidden = false)
        {
            using (var unloadedWinList = TempList<WindowID>.Alloc())
            {
                using (var itor = mWindows.GetEnumerator())
                {
                    while (itor.MoveNext())
                    {
                        var id = itor.Current.Key;
                        var win = itor.Current.Value;
                        ConfWindow conf = man.GetConfWindow(id);
                        // unload windows without config, or of another occasion that are not going to show
                        if (win != null &&
                            (conf == null || (conf.occasion != ConfWindow.Occasion.OCCASION_COMMON && conf.occasion != occasion && IsWindowShouldBeUnload(win))))
                        {
                            unloadedWinList.Add(id);
                            mUnvisibleWinPriority.Remove(id);
                        }
                    }
                }
                if (forceClearAllHidden)
                {
                    using (var itor = mWindows.GetEnumerator())
                    {
                        while (itor.MoveNext())
                        {
                            var win = itor.Current.Value;
                            if (IsWindowShouldBeUnload(win) && !(win is GUIWaiting))
                            {
                                unloadedWinList.Add(itor.Current.Key);
                                mUnvisibleWinPriority.Remove(itor.Current.Key);
                            }
                        }
                    }
                }
                else if (Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState() != GameFSMStateType.Battle)
                {
                    int currCount = 0;
                    int maxCount = Singleton<DataRun>.Instance.graphics.max_unvisible_win;
                    // Trimmed ids leave the list even when their window is still needed; only
                    // unloadable ones are collected for unloading.
                    while ((currCount = mUnvisibleWinPriority.Count) > maxCount)
                    {
                        var win = GetWindow(mUnvisibleWinPriority[currCount - 1]);
                        if (IsWindowShouldBeUnload(win))
                        {
                            unloadedWinList.Add(mUnvisibleWinPriority[currCount - 1]);
                        }
                        mUnvisibleWinPriority.RemoveAt(currCount - 1);
                    }
                }

                // do unload
                int nCount = 0;
                // An id collected twice is skipped the second time by the ContainsKey check. The
                // entry is removed even when UnloadWindow returns false, and nCount counts only
                // the unloads it reported.
                for (int i = 0, isize = unloadedWinList.Count; i < isize; ++i)
                {
                    var winID = unloadedWinList[i];
                    if (mWindows.ContainsKey(winID))
                    {
                        GUIWindow win = mWindows[winID];
                        if (man.loadingMan.UnloadWindow(win))
                        {
                            ++nCount;
                        }
                        mWindows.Remove(winID);
                    }
                }

                // After at least one unload, Lua memory is either collected or its ext classes
                // cleaned, depending on the platform option. A Lua function then decides between
                // UnloadUnusedReferencedAssets and UnloadUnused.
                if (nCount > 0)
                {
                    if (PlatformOptions.luaGCOnUnloadWindow)
                    {
                        Bean<LuaMan>.Instance.GCCollect();
                    }
                    else
                    {
                        Bean<LuaMan>.Instance.CleanupExtClass();
                    }

                    if (Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.Unity.UIMan", "CheckNeedToUnloadAssets", nCount))
                    {
                        ResourceReleaseMan.Instance.UnloadUnusedReferencedAssets();
                    }
                    else
                    {
                        Singleton<ResourceManAsync>.Instance.UnloadUnused();
                    }
                }
            }
        }

        /// <summary>
        /// Unloads the waiting window directly. Forced unload passes skip GUIWaiting, and
        /// HideWindow never adds it to the hidden list.
        /// </summary>
        public void UnloadGUIWaiting()
        {
            WindowID nWinWaiting = WindowID.WinWaiting;
            if (mWindows.ContainsKey(nWinWaiting))
            {
                mUnvisibleWinPriority.Remove(nWinWaiting);
                if (mWindows.ContainsKey(nWinWaiting))
                {
                    GUIWindow win = mWindows[nWinWaiting];
                    man.loadingMan.UnloadWindow(win);
                    mWindows.Remove(nWinWaiting);
                }
            }
        }

        /// <summary>
        /// Rebuilds the parent map from scratch. A null list leaves it empty, and a child listed
        /// under several parents keeps the last one.
        /// </summary>
        public void UpdateParentInfo(IEnumerable<ConfCmd> cmds)
        {
            mParent.Clear();
            if (cmds == null)
                return;

            foreach (var conf in cmds)
            {
                if (conf == null || conf.children == null)
                    continue;
                for (int i = 0; i < conf.children.Length; ++i)
                {
                    mParent[conf.children[i]] = conf.id;
                }
            }
        }

        /// <summary>
        /// Forwards a config reload to every node.
        /// </summary>
        public void OnConfigUpdated()
        {
            using (var it = mNodes.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    it.Current.OnConfigUpdated();
                }
            }
        }

        /// <summary>
        /// A group without a node recurses into its children. A leaf takes its window off the
        /// hidden list and starts loading it when needed. toload counts the loads reported as
        /// started, which the caller subtracts from its callback counter.
        /// </summary>
        private void PrepareForAction(UINode.NodeAction act, ConfWindow.Occasion ocs, Action<WindowID, GUIWindow> onWindowLoaded, ref int toload)
        {
            if (act.node == null && act.subActions != null)
            {
                for (int i = 0; i < act.subActions.Length; i++)
                {
                    PrepareForAction(act.subActions[i], ocs, onWindowLoaded, ref toload);
                }
            }
            else
            {
                var winId = act.node.windowId;
                RemoveWindowIdFromUnvisibleList(winId);
                if (winId != WindowID.WinNone && man.loadingMan.LoadWindowIfNeed(winId, onWindowLoaded))
                {
                    ++toload;
                }
            }
        }

        /// <summary>
        /// Per-frame driver. The lock-back recompute comes last, so it sees every change made
        /// earlier in the same Tick.
        /// </summary>
        public void Tick()
        {
            if (man == null)
                return;

            loadingLock.Tick();

            if (man.animationMan.IsInAnim != lockNodeAnim)
            {
                lockNodeAnim = man.animationMan.IsInAnim;
                // On the frame UI animation stops, the camera visibility is set from the count of
                // active nodes that need it, but only when no camera animation plays and no load
                // action is queued.
                if (!man.animationMan.IsInAnim)
                {
                    // 有摄像头特效和动画时候，上层玩家不能响应点击
                    // 所以UI动画播完以后需要检查摄像头动画
                    if (!AnimManager.Instance.HasAnimPlayingWithCamera() && windowsLoadActions.Count == 0
                                && windowsLoadWaitingList.Count == 0)
                        SmartCamera.Instance.Visible = CurrentCameraVisibilityValue() > 0;
                }
            }

            // 处理Tick中锁屏操作引起的系列问题（各种错误、Invalid UINode带来的闪退）
            if (mLockedActions.Count > 0)
            {
                // Each action runs, then its reason is removed from the waiting command and the
                // waiting command is refreshed, so that reason stays on the waiting command until
                // its action has run.
                for (int i = 0; i < mLockedActions.Count; ++i)
                {
                    var locked = mLockedActions[i];
                    if (locked.action != null)
                        locked.action();

                    var cmd = GetCmd<GUIWaiting.Cmd>(CmdID.CmdWaiting);
                    if (cmd != null)
                    {
                        cmd.Remove(locked.reason);
                        UpdateCmd(CmdID.CmdWaiting);
                    }
                }
                mLockedActions.Clear();
            }
            if (mNextLockedActions.Count > 0)
            {
                // The lists are swapped, not copied: the cleared list becomes the next buffer and
                // nothing is allocated.
                var t = mLockedActions;
                mLockedActions = mNextLockedActions;
                mNextLockedActions = t;
            }

            TickLoadedActions();

            if (needResetLockback)
            {
                needResetLockback = false;
                Bean<UIMan>.Instance.architectureMan.DoResetLockBack();
            }
        }

        /// <summary>
        /// The first visible window that reports HideCurrentSceneLight turns the scene light off
        /// and ends the search; when there is none, the light is turned on.
        /// </summary>
        public void ResetCurrentSceneLight()
        {
            using (var it = mWindows.Values.GetEnumerator())
            {
                while (it.MoveNext())
                {
                    var win = it.Current;
                    if (win != null && win.IsVisible)
                    {
                        if (win.HideCurrentSceneLight())
                        {
                            Singleton<SceneManager>.Instance.SetCurrentSceneLightEnable(false);
                            return;
                        }
                    }
                }
            }
            Singleton<SceneManager>.Instance.SetCurrentSceneLightEnable(true);
        }

        /// <summary>
        /// A unit of queued UI work. QueueId picks its queue, DoAction is called once per Tick and
        /// returns true once everything has started, IsAllFinished reports completion, Clean
        /// releases resources afterwards, and Finish forces completion.
        /// </summary>
        private interface IAction
        {
            CmdID QueueId { get; set; }
            bool DoAction();
            bool IsAllFinished();
            void Clean();
            void Finish();
        }

        /// <summary>
        /// Waits until SetLoaded, then calls the builder once on its first DoAction to get its
        /// animations. Special actions hand all of them to UIAnimationMan at once; others hand over
        /// one per DoAction, each only after the previous has finished, so they play in sequence.
        /// Example with three animations: the first call starts the first and returns false, later
        /// calls start the next once the current one finishes, and the call that starts the third
        /// returns true; IsAllFinished then waits for the third to finish.
        /// </summary>
        private class LoadedAction : IAction
        {
            private Func<TempList<AnimationBase>> action;
            private TempList<AnimationBase> animations;
            private AnimationBase lastAnimation;
            private bool loaded = false;
            private CmdID queueId;

            private bool immediately = false;

            public LoadedAction(Func<TempList<AnimationBase>> action, bool immediately)
            {
                this.action = action;
                this.immediately = immediately;
            }

            public CmdID QueueId
            {
                get { return queueId; }
                set { queueId = value; }
            }

            public bool DoAction()
            {
                if (loaded)
                {
                    if (action != null)
                    {
                        // The builder is cleared before it runs, so it runs at most once.
                        var act = action;
                        action = null;
                        animations = act();
                    }

                    if (animations != null && animations.Count > 0)
                    {
                        if (immediately)
                        {
                            for (int i = 0; i < animations.Count; ++i)
                            {
                                UIAnimationMan.Instance.AddAnim(animations[i]);
                            }
                            animations.Clear();
                            return true;
                        }
                        else if (lastAnimation == null || lastAnimation.State == UIAnimationState.Finished)
                        {
                            lastAnimation = animations[0];
                            animations.RemoveAt(0);
                            UIAnimationMan.Instance.AddAnim(lastAnimation);
                            return animations.Count == 0;
                        }
                    }
                    else
                    {
                        // An empty or missing list counts as all started.
                        return true;
                    }
                }
                return false;
            }

            public void SetLoaded()
            {
                loaded = true;

                // Special actions do not wait for a Tick: their animations start from the load
                // callback.
                if (immediately)
                {
                    DoAction();
                }
            }

            public bool IsAllFinished()
            {
                // Reports unfinished before loading or before the builder has run. Both callers
                // check this before Clean, so Clean always sees a built list.
                if (!loaded || animations == null)
                    return false;
                return lastAnimation == null || lastAnimation.State == UIAnimationState.Finished;
            }

            public void Clean()
            {
                animations.Dispose();
            }

            /// <summary>
            /// Builds the animations if loaded, finishes the running one, then adds and finishes
            /// every remaining one so their callbacks fire now. Before loading it does nothing.
            /// </summary>
            public void Finish()
            {
                DoAction();

                if (lastAnimation != null)
                    lastAnimation.Finish();

                if (animations != null)
                    for (int i = 0; i < animations.Count; ++i)
                    {
                        UIAnimationMan.Instance.AddAnim(animations[i]);
                        animations[i].Finish();
                    }
            }
        }

        /// <summary>
        /// Queued work that switches occasion or unloads windows in a single call. Its QueueId is
        /// fixed to CmdRoot and ignores assignment, so TickLoadedActions takes it as the pending
        /// root action when the scan reaches it.
        /// </summary>
        private class UnloadAction : IAction
        {
            private ConfWindow.Occasion occassion;

            public CmdID QueueId { get { return CmdID.CmdRoot; } set { } }

            public UnloadAction(ConfWindow.Occasion ocs)
            {
                occassion = ocs;
            }

            private bool forceClearAllHidden = false;
            public UnloadAction(bool forceClearAllHidden)
            {
                occassion = ConfWindow.Occasion.OCCASION_NONE;
                this.forceClearAllHidden = forceClearAllHidden;
            }

            public bool DoAction()
            {
                // OCCASION_NONE, set by the plain constructor, keeps the current occasion.
                if (occassion != ConfWindow.Occasion.OCCASION_NONE)
                    Bean<UIMan>.Instance.architectureMan.occasion = occassion;

                Bean<UIMan>.Instance.architectureMan.DoUnloadWindows(forceClearAllHidden);

                UIDrawCall.ReleaseInactive();

                return true;
            }

            public bool IsAllFinished()
            {
                return true;
            }

            public void Clean()
            {
            }

            /// <summary>
            /// Forcing runs the unload now.
            /// </summary>
            public void Finish()
            {
                DoAction();
            }
        }

        public void ClearLoadingLock()
        {
            loadingLock.Clear();
        }

        /// <summary>
        /// A reason and the action it covers; DoSomethingWithLock creates these and Tick runs them.
        /// </summary>
        private class LockedAction
        {
            public UIWaitingLock.Reason reason;
            public Action action;
        }

        /// <summary>
        /// Undo token from HideWindowTemporarily. Dispose lowers the hidden count of every current
        /// node with the id and of their descendants, then flags lock back.
        /// </summary>
        private class WindowVisibility : System.IDisposable
        {
            private readonly CmdID cmdId;

            public WindowVisibility(CmdID cmdId)
            {
                this.cmdId = cmdId;
            }

            public void Dispose()
            {
                if (cmdId != CmdID.CmdNone)
                {
                    var nodes = Bean<UIMan>.Instance.architectureMan.FindNodes(cmdId);
                    for (int i = 0; i < nodes.Count; ++i)
                    {
                        ShowNode(nodes[i]);
                    }

                    Bean<UIMan>.Instance.architectureMan.ResetLockBack();
                }
            }

            /// <summary>
            /// A node that is not hidden stops the walk, so its children are left untouched. When
            /// the count reaches zero and a show was pending, the window is reactivated.
            /// </summary>
            private void ShowNode(UINode node)
            {
                if (node == null || node.temporarilyHiddenCount == 0)
                    return;

                node.temporarilyHiddenCount = Math.Max(0, node.temporarilyHiddenCount - 1);
                if (node.temporarilyHiddenCount == 0 && node.showAfterTemporarilyHidden && node.WindowConf != null)
                {
                    node.showAfterTemporarilyHidden = false;
                    var win = Bean<UIMan>.Instance.GetWindow<GUIWindow>(node.WindowConf.id);
                    if (win != null)
                    {
                        win.SetActiveEx(true);
                    }
                }

                for (int i = 0; i < node.childList.Count; ++i)
                {
                    ShowNode(node.childList[i]);
                }
            }
        }
    }
}
