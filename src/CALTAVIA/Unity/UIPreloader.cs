/*
 * Prepares battle UI by choosing bundle lists and window command IDs from configuration for the
 * fight kind: a peak fight first, otherwise PVP or PVE. It marks those bundles for loading and
 * queues an unload-and-load operation that is given ShowAllCmdid. Shown windows can be hidden
 * temporarily, with restore handles kept per command ID so one can be brought back later.
 * UIWaitingLock adds and removes its reason on the shared waiting window, so several locks can
 * overlap.
 */
using CALTAVIA.Game;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

using CALTAVIA.Fight;

namespace CALTAVIA.Unity
{
    public static class UIPreloader
    {
        /// <summary>
        /// Marking happens before the unload-and-load operation is built and queued on oplist;
        /// ShowAllCmdid is handed to that operation as a callback.
        /// </summary>
        public static void PreLoadBattleUI(IList<IBundleLoadOperation> oplist)
        {
            MarkDirectlyUsedBundles();
            MarkProtentialUsedBundles();
            oplist.Add(Singleton<ResourceManAsync>.Instance.UnloadUnusedAndLoadParallel(ShowAllCmdid));
        }

        public static void Unload()
        {
            LogMan.DebugLog("UIPreloader Unload");

            // Every bundle name recorded by the mark steps is marked for unload along with its
            // dependencies. The record is then cleared, so a later preload starts empty.
            foreach (string bundlename in preloadedUIs)
            {
                Singleton<ResourceManAsync>.Instance.MarkUnloadMainAndDependent(bundlename);
            }
            preloadedUIs.Clear();

            LogMan.DebugLog("UIPreloader Unload complete");
        }

        static void MarkDirectlyUsedBundles()
        {
            // The PVP or PVE list is chosen first, and a peak fight replaces that choice. A null
            // or empty list marks nothing.
            string[] directly_used_bundles = StageManager.Instance.IsPVP() ? Config.uipreload.pvp_directly_used_bundles : Config.uipreload.pve_directly_used_bundles;
            if (StageManager.Instance.IsPeakFight())
            {
                directly_used_bundles = Config.uipreload.peak_pvp_directly_used_bundles;
            }
            if (directly_used_bundles != null && directly_used_bundles.Length > 0)
            {
                foreach (var bundle in directly_used_bundles)
                {
                    // The HashSet keeps one entry per name, so a bundle that appears in both lists
                    // is released once by Unload.
                    preloadedUIs.Add(bundle);
                    Singleton<ResourceManAsync>.Instance.MarkLoadMainAndDependent(bundle);
                }
            }
        }
        static void MarkProtentialUsedBundles()
        {
            // Makes the same choice as for the direct lists, and records these bundles too, so
            // Unload releases them as well.
            string[] potential_used_bundles = StageManager.Instance.IsPVP() ? Config.uipreload.pvp_protential_used_bundles : Config.uipreload.pve_protential_used_bundles;
            if (StageManager.Instance.IsPeakFight())
            {
                potential_used_bundles = Config.uipreload.peak_pvp_protential_used_bundles;
            }
            if (potential_used_bundles != null && potential_used_bundles.Length > 0)
            {
                foreach (var bundle in potential_used_bundles)
                {
                    preloadedUIs.Add(bundle);
                    Singleton<ResourceManAsync>.Instance.MarkLoadMainAndDependent(bundle);
                }
            }
        }

        /// <summary>
        /// Shows every preload window for the current fight kind. The special tutorial mask is
        /// shown only when the current dungeon is one of the newbie dungeons.
        /// </summary>
        static void ShowAllCmdid()
        {
            ShowAllTemporaryCmdid();

            var nCurDungeonID = Bean<DungeonMan>.Instance.Data.curDungeon.id;
            var tutorialConst = Config.tutorialconst;
            if (_NeedPreloadTutorialUI(nCurDungeonID))
            {
                var tutorialCmd = new GUITutorialMaskSpecial.Cmd();
                Bean<UIMan>.Instance.NavigateShow(tutorialCmd, null);
            }
        }

        /// <summary>
        /// True when the ID equals either long-process newbie dungeon or the first short-process
        /// one from the role-creation config.
        /// </summary>
        static bool _NeedPreloadTutorialUI(int dungeon_id)
        {
            var tutorialConst = Config.rolecreateprocess;
            if (tutorialConst.long_process.newbie_dungeon_id_01 == dungeon_id) return true;
            else if (tutorialConst.long_process.newbie_dungeon_id_02 == dungeon_id) return true;
            else if (tutorialConst.short_process.newbie_dungeon_id_01 == dungeon_id) return true;
            else return false;
        }

        static void ShowAllTemporaryCmdid()
        {
            var preloadCmdIds = GetPreloadCmdIds();
            if (preloadCmdIds != null)
            {
                for (int i = 0; i < preloadCmdIds.Length; ++i)
                {
                    CmdBase preCmd = null;
                    preCmd = Bean<UIMan>.Instance.architectureMan.CreateDefaultCmd(preloadCmdIds[i]);
                        
                    // Each window is shown from its default command; for the fight main window,
                    // the hero icon is then hidden.
                    Bean<UIMan>.Instance.NavigateShow(preCmd, null);
                    if (preloadCmdIds[i] == CmdID.CmdFightMain)
                    {
                        Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((c) =>
                        {
                            c.HideHeroIcon();
                        });
                    }
                }
            }
        }

        public static void HideAllCmdid()
        {
            HideAllTemporaryCmdid();

            var nCurDungeonID = Bean<DungeonMan>.Instance.Data.curDungeon.id;
            var tutorialConst = Config.tutorialconst;
            if (_NeedPreloadTutorialUI(nCurDungeonID))
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTutorialMaskSpecial, null);
            }
        }

        static void HideAllTemporaryCmdid()
        {
            var preloadCmdIds = GetPreloadCmdIds();
            if (preloadCmdIds != null)
            {
                for (int i = 0; i < preloadCmdIds.Length; ++i)
                {
                    // Removing first keeps Add from throwing on a duplicate key; the old handle is
                    // dropped without Dispose.
                    if(uiTempHides.ContainsKey(preloadCmdIds[i]))
                    {
                        uiTempHides.Remove(preloadCmdIds[i]);
                    }

                    // Only IDs with a live node are hidden. The handle from HideWindowTemporarily
                    // is stored so ShowTemporaryCmdid can dispose it. The FindNodes result is
                    // disposed after the count check.
                    using (var nodes = Bean<UIMan>.Instance.architectureMan.FindNodes(preloadCmdIds[i]))
                    {
                        if(nodes.Count > 0)
                            uiTempHides.Add(preloadCmdIds[i], Bean<UIMan>.Instance.HideWindowTemporarily(preloadCmdIds[i], true));
                    }
                }
            }
        }

        //玩家主动调出需要渲染的界面
        static public void ShowTemporaryCmdid(CmdID cmdid,Action<CmdBase> updataCmd = null)
        {
            // A temporarily hidden window is brought back by disposing its stored handle, and the
            // updater is applied through UpdateCmd. Otherwise a default command is built, the
            // updater is applied to it directly, and the window is shown.
            IDisposable old;
            if(uiTempHides.TryGetValue(cmdid, out old))
            {
                old.Dispose();
                uiTempHides.Remove(cmdid);
                if(updataCmd != null) Bean<UIMan>.Instance.UpdateCmd<CmdBase>(cmdid, updataCmd);
                // Bringing back the fight main window also shows its hero icon and, through a
                // recursive call without an updater, the joystick window.
                if (cmdid == CmdID.CmdFightMain)
                {
                    Bean<UIMan>.Instance.UpdateCmd<GUIFightMain.Cmd>((c) =>
                    {
                        c.ShowHeroIcon();
                    });
                    ShowTemporaryCmdid(CmdID.CmdJoyStick, null);
                }
            }
            else
            {
                CmdBase preCmd = Bean<UIMan>.Instance.architectureMan.CreateDefaultCmd(cmdid);
                if (updataCmd != null)
                {
                    updataCmd(preCmd);
                }
                Bean<UIMan>.Instance.NavigateShow(preCmd, null);
            }
        }

        /// <summary>
        /// Restore handles for windows hidden by HideAllTemporaryCmdid, keyed by command ID. An
        /// entry leaves the map when ShowTemporaryCmdid disposes it or when a new hide replaces it.
        /// </summary>
        static readonly Dictionary<CmdID, IDisposable> uiTempHides = new Dictionary<CmdID, IDisposable>();

        static CmdID[] GetPreloadCmdIds()
        {
            // A peak fight takes precedence over the PVP check. A null result makes the callers
            // skip all windows.
            if(StageManager.Instance.IsPeakFight())
            {
                return Config.uipreload.peak_pvp_used_cmdids;
            }
            return StageManager.Instance.IsPVP() ? Config.uipreload.pvp_used_cmdids : Config.uipreload.pve_used_cmdids;
        }

        static readonly HashSet<string> preloadedUIs = new HashSet<string>();
    }

    public class UIWaitingLock : IDisposable
    {
        public enum Reason
        {
            /// <summary>
            /// Aliases share numbers with earlier members; for example, NetworkTaking equals
            /// CommitImmediate (2) and Logout equals Load (3). They therefore count as the same
            /// reason for cmd.Add and cmd.Remove.
            /// </summary>
            None = -1,

            GameState = 0,

            Commit, CommitImmediate,

            Load,

            FullScreenLoad,

            CreateRoleLoad,

            UILoading,

            FirstBattle,

            WanmodianLoading,

            // The names GUIWaiting's table gives the reasons above.
            ModuleLoading = UILoading,

            NetworkTaking = CommitImmediate,

            Start = GameState,

            Login = FullScreenLoad,

            Logout = Load,
        }
        public enum Type
        {
            Overlay,

            OverlayImmediate,

            FullScreen,

            PureBlack,
        }

        protected bool locked;
        bool showProc;
        IBundleLoadOperation percent;
        GUIWaiting.Cmd cmd;
        readonly Reason reason;

        protected readonly Action<CALTAVIA.Game.GUIWaiting.Cmd> add;
        protected readonly Action<CALTAVIA.Game.GUIWaiting.Cmd> remove;

        protected UINodeEventListener listener;

        public UIWaitingLock(Reason reason, bool show = true, bool showProc = false, UINodeEventListener listener = null)
        {
            this.reason = reason;
            locked = false;
            add = Add;
            remove = Remove;
            this.showProc = showProc;
            this.listener = listener;

            if (show) Lock();
        }
        public bool Locked { get { return locked; } }
        /// <summary>
        /// Requires UIMan and a non-zero parent ID for CmdWaiting. Without these, Lock and Unlock
        /// still flip the flag but leave the window alone.
        /// </summary>
        bool Enabled { get { return Bean<UIMan>.Instance != null && Bean<UIMan>.Instance.architectureMan.GetParentId(CmdID.CmdWaiting) != 0; } }
        public virtual void Lock()
        {
            // The flag makes repeated Lock calls add the reason only once; Unlock mirrors this.
            if (!locked)
            {
                locked = true;
                if (Enabled)
                {
                    Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIWaiting.Cmd>(new GUIWaiting.Cmd(CmdID.CmdWaiting), add, listener, true);
                }
            }
        }

        public virtual void Unlock()
        {
            if (locked)
            {
                locked = false;
                if (Enabled)
                {
                    Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIWaiting.Cmd>(new GUIWaiting.Cmd(CmdID.CmdWaiting), remove, listener, true);
                }
            }
        }

        public void Dispose() { Unlock(); }

        /// <summary>
        /// Runs on the waiting window's command when it is shown or updated. It keeps the command
        /// for the progress setters below, and only ever turns the bar on, never off.
        /// </summary>
        void Add(GUIWaiting.Cmd cmd)
        {
            this.cmd = cmd;
            cmd.Add(reason);
            if (!cmd.showProcBar) cmd.showProcBar = showProc;
        }
        void Remove(GUIWaiting.Cmd cmd)
        {
            cmd.Remove(reason);
            // Once no reason is left, the bar is switched off and the progress is dropped.
            if (cmd.GetMostSignificantReasonConfig() == null)
            {
                cmd.showProcBar = false;
                cmd.percent = null;
            }
        }

        public void SetLoadingProcess(IBundleLoadOperation percent)
        {
            this.percent = percent;
            // Before the command exists, the operation is only stored. A null argument never
            // clears a progress that is already set.
            if (cmd != null)
            {
                if (cmd.percent != null && percent != null) LogMan.Error("GUIWaiting的加载进度被改变了，这可能会有问题.");
                if (percent != null) cmd.percent = percent;
            }
        }
        public void SetLoadingProcessRatio(float ratio)
        {
            if (cmd != null)
            {
                // Clamped to the range 0 to 1; for example, 1.3 becomes 1.0 and -0.2 becomes 0.0.
                float ret = Mathf.Min(1.0f, ratio);
                ret = Mathf.Max(0.0f, ret);
                cmd.ratio = ret;
            }
        }

        public void RandomSetLoadingProcessRatio(float min, float max)
        {
            if (cmd != null)
            {
                SetLoadingProcessRatio(UnityEngine.Random.Range(min, max));
            }
        }

        /// <summary>
        /// Returns 1.0 while no command is held.
        /// </summary>
        public float GetCurrentRatio()
        {
            if (cmd != null)
            {
                return cmd.ratio;
            }
            else
                return 1.0f;
        }
    }
}
