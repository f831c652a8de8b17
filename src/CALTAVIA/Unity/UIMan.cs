/*
 * Facade that the game and its Lua scripts use to show, hide and update UI windows, forwarding
 * mostly to UIArchitectureMan. Depth, loading and animation concerns sit in separate managers.
 * GUIRoot registers itself through the static SetRoot, and the backdrop, FPS and performance
 * members work through that root. Most navigation calls return early until the architecture
 * manager reports it is initialized. Each show or hide then ticks animationMan, so animations
 * start within the same call. The integer and LuaTable overloads convert ids to CmdID and Lua
 * tables to node listeners before reaching the typed versions.
 */
using System;
using System.Linq;
using UnityEngine;
using LuaInterface;

using CALTAVIA.Game;


namespace CALTAVIA.Unity
{
    public class UIMan : Bean<UIMan>
    {
        public UIArchitectureMan architectureMan = new UIArchitectureMan();
        public UIDepthMan depthMan = new UIDepthMan();
        public UILoadingMan loadingMan = new UILoadingMan();
        public UIAnimationMan animationMan = UIAnimationMan.Instance;

        /// <summary>
        /// Static and shared by all UIMan instances. It stays null until a GUIRoot has started, and
        /// several members below check for that.
        /// </summary>
        static GUIRoot guiRoot;

        /// <summary>
        /// These stay cached across calls, so the simulator prefab is loaded and instantiated only
        /// once.
        /// </summary>
        static GUIUniversalWindow iPhoneX;
        static GameObject iPhoneXHeaderLeft;
        static GameObject iPhoneXHeaderRight;
        static GameObject iPhoneXCornors;


        public static void SetRoot(GUIRoot root)
        {
            guiRoot = root;
        }

        public GUIRoot GetRoot()
        {
            return guiRoot;
        }

        /// <summary>
        /// On first use, loads the simulator prefab and parents it next to the performance panel,
        /// which requires guiRoot to be set. It then finds the "header" item's left and right
        /// children and the "corners" item in the component items, and applies the three flags to
        /// whatever was cached.
        /// </summary>
        public void SetIPhoneXSimulatorVisible(bool leftHeaderVisible, bool rightHeaderVisible, bool cornorsVisible)
        {
            if (iPhoneX == null)
            {
                var resource = Resources.Load("iPhoneX/iPhoneX");
                if (resource != null)
                {
                    var instance = (GameObject)UnityEngine.Object.Instantiate(resource);
                    if (instance != null)
                    {
                        instance.SetActiveEx(true);
                        instance.transform.SetParentExAndResetLocal(guiRoot.performance.transform.parent);
                        iPhoneX = instance.GetComponent<GUIUniversalWindow>();
                        if (iPhoneX != null && iPhoneX.resources != null)
                        {
                            var items = iPhoneX.resources.componentItems;

                            var header = items.FirstOrDefault(x => x.key == "header");
                            if (header != null && header.value != null)
                            {
                                var left = ((GameObject)header.value).transform.Find("header_left");
                                if (left != null) iPhoneXHeaderLeft = left.gameObject;

                                var right = ((GameObject)header.value).transform.Find("header_right");
                                if (right != null) iPhoneXHeaderRight = right.gameObject;
                            }

                            var corners = items.FirstOrDefault(x => x.key == "corners");
                            if (corners != null && corners.value != null) iPhoneXCornors = corners.value as GameObject;
                        }
                    }
                }
            }

            iPhoneXHeaderLeft.SetActiveEx(leftHeaderVisible);
            iPhoneXHeaderRight.SetActiveEx(rightHeaderVisible);
            iPhoneXCornors.SetActiveEx(cornorsVisible);
        }

        /// <summary>
        /// Unity's implicit bool is false for missing or destroyed objects, so each flag stays
        /// false unless its object exists.
        /// </summary>
        public void GetIPhoneXSimulatorVisible(out bool leftHeaderVisible, out bool rightHeaderVisible, out bool cornorsVisible)
        {
            leftHeaderVisible = false;
            rightHeaderVisible = false;
            cornorsVisible = false;
            if (iPhoneXHeaderLeft) leftHeaderVisible = iPhoneXHeaderLeft.activeSelf;
            if (iPhoneXHeaderRight) rightHeaderVisible = iPhoneXHeaderRight.activeSelf;
            if (iPhoneXCornors) cornorsVisible = iPhoneXCornors.activeSelf;
        }

        /// <summary>
        /// Depths are recalculated after the boot configuration loads. Until Config.cmds is filled,
        /// GetConfCmd resolves commands from the boot list.
        /// </summary>
        public void InitWithBootConfig(Action onGUIWindowsLoaded)
        {
            architectureMan.InitWithBootConfig(onGUIWindowsLoaded);
            depthMan.CalcuateDepth();
        }

        /// <summary>
        /// Does nothing until the command config has loaded.
        /// </summary>
        public void Init()
        {
            if (Config.cmds == null || Config.cmds.Count == 0) return;

            architectureMan.UpdateParentInfo(Config.cmds.Values);
            architectureMan.OnConfigUpdated();
        }

        /// <summary>
        /// The order matters: pending waiting commands and the loading lock are cleared first, then
        /// every window is hidden without animation and the darken backdrop is faded out, and only
        /// then are the managers reset.
        /// </summary>
        public void OnUserLogout()
        {
            var cmdWaiting = architectureMan.GetCmd<GUIWaiting.Cmd>(CmdID.CmdWaiting);
            if (cmdWaiting != null) cmdWaiting.Clear();

            ClearLoadingLock();

            NavigateHideAll();

            DarkenScreen(false);

            animationMan.OnUserLogout();

            architectureMan.OnUserLogout();

            loadingMan.OnUserLogout();
        }

        public void DestroyResourceResidue()
        {
            if (architectureMan != null)
                architectureMan.UnloadGUIWaiting();
        }

        /// <summary>
        /// Returns null for a null or empty table. Only keys that hold a Lua function at creation
        /// get a handler. Each handler reads the table entry again when the event fires and passes
        /// the event's name and ObjectParam.
        /// </summary>
        public UINodeEventListener CreateNodeListener(LuaTable table)
        {
            if (table == null || table.Count == 0) return null;

            var listener = new UINodeEventListener();

            if (table["onNodeFinish"] is LuaFunction)
                listener.onNodeFinish = evt =>
                {
                    (table["onNodeFinish"] as LuaFunction).Call(evt.name, evt.ObjectParam);
                };

            if (table["onNodeChange"] is LuaFunction)
                listener.onNodeChange = evt =>
                {
                    (table["onNodeChange"] as LuaFunction).Call(evt.name, evt.ObjectParam);
                };

            if (table["onNodeShow"] is LuaFunction)
                listener.onNodeShow = delegate(UINodeEvent evt)
                {
                    (table["onNodeShow"] as LuaFunction).Call(evt.name, evt.ObjectParam);
                };

            return listener;
        }

        /// <summary>
        /// A null cmd still ticks animations, so overloads that pass a null command through are
        /// harmless here.
        /// </summary>
        public void NavigateShow(CmdBase cmd,
            UINodeEventListener listener = null,
            bool skipAnimation = false, Vector3 startPos = default(Vector3),
            bool donotShowIfParentInActive = false)
        {
            if (!architectureMan.IsInitialized()) return;

            if (cmd != null)
                architectureMan.NavigateShow(cmd,
                    listener, skipAnimation, startPos, donotShowIfParentInActive);
            animationMan.Tick();
        }

        public void NavigateShow(CmdBase cmd, bool skipAni)
        {
            NavigateShow(cmd, null, skipAni);
        }

        public void NavigateShow(int cmdId, CmdBase cmd, LuaTable listener, bool skipAnim)
        {
            var nodeListener = CreateNodeListener(listener);
            if (cmd != null) NavigateShow(cmd, nodeListener, skipAnim);
        }

        /// <summary>
        /// Builds a default command for the id; nothing is shown when none can be created.
        /// </summary>
        public void NavigateShow(int cmdId, LuaTable listener, bool skipAnim)
        {
            var nodeListener = CreateNodeListener(listener);
            var cmd = architectureMan.CreateDefaultCmd((CmdID)cmdId, true);
            if (cmd != null) NavigateShow(cmd, nodeListener, skipAnim);
        }

        // if cmdId is window, updateValues can be null
        public void NavigateShow(int cmdId, LuaTable updateValues, UINodeEventListener listener, bool skipAnim)
        {
            var cmd = architectureMan.CreateDefaultCmd((CmdID)cmdId, true);
            // Values are copied into the command by the Lua function UIMan.UpdateCmdValues before
            // the window is shown.
            if (updateValues != null) Bean<LuaMan>.Instance.CallStaticLuaFunc(
                "CALTAVIA.Unity.UIMan", "UpdateCmdValues", cmd, updateValues);
            if (cmd != null) NavigateShow(cmd, listener, skipAnim);
        }

        public void NavigateShow(int cmdId, LuaTable updateValues, LuaTable listener, bool skipAnim)
        {
            var cmd = architectureMan.CreateDefaultCmd((CmdID)cmdId, true);
            if (updateValues != null) Bean<LuaMan>.Instance.CallStaticLuaFunc(
                "CALTAVIA.Unity.UIMan", "UpdateCmdValues", cmd, updateValues);
            var nodeListener = CreateNodeListener(listener);
            // Unlike the overload above, this one passes a null cmd on; the base overload then
            // only ticks animations.
            NavigateShow(cmd, nodeListener, skipAnim);
        }

        public void NavigateHide(CmdID id, object result = null, bool skipAnimation = false)
        {
            if (!architectureMan.IsInitialized()) return;
            // An id of 0 is skipped.
            if (id != 0) architectureMan.NavigateHide(id, result, skipAnimation);
            animationMan.Tick();
        }

        public void NavigateHide(CmdBase cmd, object result = null, bool skipAnimation = false)
        {
            if (!architectureMan.IsInitialized()) return;
            if (cmd != null && cmd.ID != 0) architectureMan.NavigateHide(cmd, result, skipAnimation);
            animationMan.Tick();
        }

        public void NavigateHide(int cmdId, object result, bool skipAnim)
        { NavigateHide((CmdID)cmdId, result, skipAnim); }

        /// <summary>
        /// Hides every top-level node instantly, after removing its event listeners. The loop ends
        /// only once each NavigateHide call removes that node from childList.
        /// </summary>
        public void NavigateHideAll()
        {
            if (!architectureMan.IsInitialized()) return;

            var childList = architectureMan.GetRoot().childList;
            while (childList.Count > 0)
            {
                var current = childList[0];
                current.RemoveAllEventListener();
                NavigateHide(current.cmd, null, true);
            }
        }

        /// <summary>
        /// If the command is already active, it is updated in place. Otherwise, when updateAction
        /// is given, an existing inactive instance is preferred over the passed one, updated, then
        /// shown. With a null updateAction and no active command, nothing happens.
        /// </summary>
        public void NavigateShowOrUpdate<TCmd>(TCmd cmd,
            Action<TCmd> updateAction, UINodeEventListener listener = null, bool skipAnimation = false)
            where TCmd : CmdBase
        {
            if (!architectureMan.IsInitialized()) return;
            var c = GetCmd<TCmd>(cmd.ID);

            if (c != null && GetCmdActivity(cmd.ID))
            {
                architectureMan.UpdateCmd<TCmd>(cmd.ID, updateAction);
            }
            else if (updateAction != null)
            {
                if (c != null) cmd = c;
                updateAction(cmd);
                NavigateShow(cmd, listener, skipAnimation);
            }
        }

        //用于lua的泛型适配,有updateValue
        public void NavigateShowOrUpdate(int id, LuaTable updateValues,
            LuaFunction updateAction, LuaTable listener = null, bool skipAnimation = false)
        {
            if (!architectureMan.IsInitialized()) return;
            var cmdId = (CmdID)id;
            var cmd = GetCmd<CmdBase>(cmdId);

            if (cmd != null && GetCmdActivity(cmdId))
            {
                UpdateCmd(id, updateAction);
            }
            else if (updateAction != null)
            {
                var newCmd = architectureMan.CreateDefaultCmd(cmdId, true);
                if (updateValues != null) Bean<LuaMan>.Instance.CallStaticLuaFunc(
                    "CALTAVIA.Unity.UIMan", "UpdateCmdValues", newCmd, updateValues);
                updateAction.Call(newCmd);
                var nodeListener = CreateNodeListener(listener);
                NavigateShow(id, newCmd, listener, skipAnimation);
            }
        }

        /// <summary>
        /// Paired with EndShowOrUpdate. If the command is active, the caller's ref is replaced with
        /// the live instance so that the edits land on it, and EndShowOrUpdate then pushes the
        /// update. Otherwise the caller's command is shown as it is.
        /// </summary>
        public void BeginShowOrUpdate<TCmd>(CmdID id, ref TCmd cmd, UINodeEventListener listener = null, bool skipAnimation = false)
            where TCmd : CmdBase
        {
            if (!architectureMan.IsInitialized()) return;
            var c = GetCmd<TCmd>(id);

            if (c != null && GetCmdActivity(id))
            {
                cmd = c;
            }
            else if (cmd != null)
            {
                NavigateShow(cmd, listener, skipAnimation);
            }
        }

        public void EndShowOrUpdate(CmdID id)
        {
            if (!architectureMan.IsInitialized()) return;
            architectureMan.UpdateCmd(id);
        }

        public IDisposable HideWindowTemporarily(CmdID id, bool includeChildren = false)
        {
            return architectureMan.HideWindowTemporarily(id, includeChildren);
        }

        public void UpdateCmd<TCmd>(Action<TCmd> updateAction) where TCmd : CmdBase
        {
            if (!architectureMan.IsInitialized()) return;
            architectureMan.UpdateCmd<TCmd>(updateAction);
        }

        public void UpdateCmd<TCmd>(CmdID id, Action<TCmd> updateAction) where TCmd : CmdBase
        {
            if (!architectureMan.IsInitialized()) return;
            architectureMan.UpdateCmd<TCmd>(id, updateAction);
        }

        /// <summary>
        /// Wraps the Lua function in a typed update; a null command or function is skipped.
        /// </summary>
        public void UpdateCmd(int cmdId, LuaInterface.LuaFunction updateFunc)
        {
            UpdateCmd<CmdBase>((CmdID)cmdId, cmd =>
            {
                if (cmd != null && updateFunc != null)
                {
                    updateFunc.Call(cmd);
                }
            });
        }

        public TCmd GetCmd<TCmd>(CmdID id) where TCmd : CmdBase
        {
            return architectureMan.GetCmd<TCmd>(id);
        }

        public GUIWindow GetWindow(WindowID id)
        {
            var win = architectureMan.GetWindow(id);
            return win;
        }

        public TWin GetWindow<TWin>(WindowID id) where TWin : GUIWindow
        {
            var win = architectureMan.GetWindow(id);
            return win as TWin;
        }

        /// <summary>
        /// The loaded Config.cmds is used when present; otherwise the boot list is searched
        /// linearly. Null means unknown.
        /// </summary>
        public ConfCmd GetConfCmd(CmdID id)
        {
            if (Config.cmds != null && Config.cmds.Count > 0)
                return Config.cmds.ContainsKey(id) ? Config.cmds[id] : null;
            else if (AppConfig.bootui.boot_cmds != null)
                return AppConfig.bootui.boot_cmds.FirstOrDefault(c => c.id == id);
            return null;
        }

        /// <summary>
        /// Falls back to the boot windows when the id is not in Config.windows. An error is logged
        /// only when no boot list exists.
        /// </summary>
        public ConfWindow GetConfWindow(WindowID id)
        {
            if (Config.windows != null && Config.windows.Count > 0)
            {
                if (Config.windows.ContainsKey(id))
                {
                    return Config.windows[id];
                }
            }
            if (AppConfig.bootui.boot_windows != null)
                return AppConfig.bootui.boot_windows.FirstOrDefault(w => w.id == id);
            else
            {
                LogMan.Error("GetConfWindow return null, window id is {0}", id);
                return null;
            }
        }

        public bool GetCmdActivity(CmdID id)
        {
            return architectureMan.IsCmdActive(id);
        }

        /// <summary>
        /// The architecture manager ticks first, so animations it queues start in the same tick.
        /// </summary>
        public void Tick()
        {
            architectureMan.Tick();
            animationMan.Tick();
        }

        /// <summary>
        /// Orders are 1-based and 0 hides the backdrop. Example: lockOrder 5 gives -32768 + 4 =
        /// -32764, and darkenOrder 5 gives -32765, one below the lock for the same order.
        /// </summary>
        public void ResetLockBack(int lockOrder, int darkenOrder)
        {
            if (guiRoot == null) return;
            guiRoot.lockBack.SetActiveEx(lockOrder > 0);
            if (lockOrder > 0) guiRoot.lockBack.sortingOrder = lockOrder - 1 + UIDepthMan.MinSortingOrder;

            guiRoot.SetDarken(darkenOrder > 0);
            if (darkenOrder > 0) guiRoot.darkenBack.sortingOrder = darkenOrder - 2 + UIDepthMan.MinSortingOrder;
        }

        public void ResetConsoleCollider(int consoleOrder)
        {
            if (guiRoot == null) return;
            guiRoot.consoleColliderPanel.SetActiveEx(consoleOrder > 0);
            // Zero hides the collider; a positive order uses the same offset as the lock backdrop.
            if (consoleOrder > 0) guiRoot.consoleColliderPanel.sortingOrder = consoleOrder - 1 + UIDepthMan.MinSortingOrder;
        }

        /// <summary>
        /// Includes inactive children, so the sprite is set up even while the backdrop is hidden.
        /// The first sprite becomes a blank tile tinted black at 70% opacity.
        /// </summary>
        public void SetupDarkenBack()
        {
            if (guiRoot.darkenBack != null)
            {
                var sprites = guiRoot.darkenBack.GetComponentsInChildren<UISprite>(true);
                if (sprites != null && sprites.Length > 0)
                {
                    sprites[0].SetSpriteEx("atlas_general_common", "blank");
                    sprites[0].color = new Color(0, 0, 0, 0.7f);
                }
            }
        }

        public void SetUILocked(bool visible, string reason, bool disableHostPlayer = true)
        {
            architectureMan.SetUILocked(visible, reason, disableHostPlayer);
        }

        public bool IsUILocked
        {
            get { return architectureMan.IsUILocked; }
        }

        public void SetConsoleLocked(bool locked)
        {
            architectureMan.SetConsoleLocked(locked);
        }

        public void DarkenScreen(bool darken)
        {
            // Requires guiRoot to be set; unlike ResetLockBack, it does not check for null.
            guiRoot.SetDarken(darken);
        }

        public void DoSomethingWithLock(UIWaitingLock.Reason reason, Action action)
        {
            architectureMan.DoSomethingWithLock(reason, action);
        }

        public void ClearLoadingLock(){
            architectureMan.ClearLoadingLock ();
        }

        /// <summary>
        /// Reads false and ignores writes while no GUIRoot is registered.
        /// </summary>
        public bool FpsVisible
        {
            get
            {
                if (guiRoot == null) return false;
                return guiRoot.fps.Visible;
            }
            set
            {
                if (guiRoot == null) return;
                guiRoot.fps.Visible = value;
            }
        }

        public bool PerformanceVisible
        {
            get
            {
                if (guiRoot == null) return false;
                return guiRoot.performance.Visible;
            }
            set
            {
                if (guiRoot == null) return;
                guiRoot.performance.Visible = value;
            }
        }
    }
}
