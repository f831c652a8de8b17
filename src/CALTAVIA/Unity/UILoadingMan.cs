/*
 * Loads UI windows asynchronously from the bundle named in each window's config and hands them to
 * waiting callers. LoadWindowIfNeed starts at most one load per window id and merges later
 * callbacks into the pending entry. OnLoadWindow parents the clone under the UI root, picks its
 * GUIWindow and waits for any resources the window asks to preload. WindowLoaded then registers
 * the window, runs and drops the pending callbacks, and finally calls InitWindow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Game;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Unity
{
    public class UILoadingMan
    {
        public void OnUserLogout()
        {
            // Loads that finish after this find no entry and invoke no callbacks, though the
            // window is still registered and initialised.
            winLoading.Clear();
        }

        public void RestartLoadingProcess()
        {
            // Re-requests every window still pending. The stored callbacks are kept and fire when
            // the new load completes.
            var it = winLoading.GetEnumerator();
            while (it.MoveNext())
            {
                var conf = Bean<UIMan>.Instance.GetConfWindow(it.Current.Key);
                if (conf != null)
                {
                    Singleton<ResourceManAsync>.Instance.CloneWithReference(conf.resource,
                        obj => { OnLoadWindow(obj, conf); });
                }
            }
        }

        /// <summary>
        /// Returns false for WinNone, a missing or resource-less config, or a window already
        /// loaded, and true when a load was started or joined.
        /// </summary>
        public bool LoadWindowIfNeed(WindowID id, Action<WindowID, GUIWindow> onWindowLoaded,
            IList<IBundleLoadOperation> operations = null, bool unloadAssets = false)
        {
            if (id == WindowID.WinNone) return false;

            var conf = Bean<UIMan>.Instance.GetConfWindow(id);
            if (conf == null || string.IsNullOrEmpty(conf.resource))
            {
                LogMan.Error("无法获取界面{0}的配置", id);
                return false;
            }

            GUIWindow s = null;

            s = Bean<UIMan>.Instance.GetWindow<GUIWindow>(id);
            if (s != null)
            {
                return false;
            }

            if (!winLoading.ContainsKey(id))
            {
                winLoading.Add(id, onWindowLoaded);
                // CloneUI is used only when both the settings flag and unloadAssets are true;
                // otherwise the resource is cloned with a reference.
                var loadOp = Bean<SettingsMan>.Instance.UnloadUIAssetBundle & unloadAssets
                    ? Singleton<ResourceManAsync>.Instance.CloneUI(conf.resource, obj => { OnLoadWindow(obj, conf); })
                    : Singleton<ResourceManAsync>.Instance.CloneWithReference(conf.resource,
                        obj => { OnLoadWindow(obj, conf); });
                // Only the request that starts the load gets the operation added to its list.
                if (operations != null) operations.Add(loadOp);
            }
            else
            {
                // Delegates combine, so each caller's callback is invoked once when the window
                // arrives.
                winLoading[id] += onWindowLoaded;
            }

            return true;
        }

        public string GetWindowResource(WindowID id)
        {
            var conf = Bean<UIMan>.Instance.GetConfWindow(id);
            if (conf == null || string.IsNullOrEmpty(conf.resource))
            {
                LogMan.Error("无法获取界面{0}的配置", id);
                return null;
            }
            return conf.resource;
        }

        public bool UnloadWindow(GUIWindow window)
        {
            if (window == null) return false;
            LogMan.Log("UnloadWindow " + window);
            window.Hide();
            window.PrepareToDestroy();
            GameObjectUtil.Destroy(window.gameObject);
            return true;
        }

        private void OnLoadWindow(GameObject go, ConfWindow conf)
        {
            GUIWindow win = null;
            GUIRoot root = Bean<UIMan>.Instance.GetRoot();
            if (go != null && root != null)
            {
                go.transform.SetParent(root.transform, false);
                go.SetActiveEx(false);
                var wins = go.GetComponents<GUIWindow>();
                // With several GUIWindow components, the first one that is not a
                // GUIUniversalWindow is chosen. If all are universal, no window is picked and
                // callers get no callback.
                if (wins.Length == 1) win = wins[0];
                else if (wins.Length > 1)
                {
                    for (int i = 0; i < wins.Length; ++i)
                    {
                        if (!(wins[i] is GUIUniversalWindow))
                        {
                            win = wins[i];
                            break;
                        }
                    }
                }

                if (win != null)
                {
                    win.Bundle = conf.resource;
                    win.ID = conf.id;
                    using (var list = TempList<IBundleLoadOperation>.Alloc())
                    {
                        // Any extra bundles the window asks for are held as placeholders until
                        // they finish loading, then released just before WindowLoaded.
                        win.PreloadBeforeInit(list);
                        if (list.Count > 0)
                        {
                            var singleOp = Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(list);
                            MarkPreloadResourcesForInit(singleOp, true);
                            Singleton<ResourceManAsync>.Instance.RegisterLoadCallbackParallel(singleOp, () =>
                            {
                                MarkPreloadResourcesForInit(singleOp, false);
                                WindowLoaded(conf.id, win);
                            });
                            return;
                        }
                    }
                }
            }

            // Reached when nothing needed preloading or no window was found, so WindowLoaded also
            // handles the null case.
            WindowLoaded(conf.id, win);
        }

        private void WindowLoaded(WindowID windowId, GUIWindow window)
        {
            if (window == null)
            {
                if (PlatformInfo.IsEditor) LogMan.Error("WindowLoaded but window is null, windowId:{0}", windowId);
            }

            if (window != null) Bean<UIMan>.Instance.architectureMan.SetWindow(windowId, window);
            if (winLoading.ContainsKey(windowId))
            {
                // Callbacks run before InitWindow, and the entry is removed even when the window
                // is null.
                if (winLoading[windowId] != null && window != null) winLoading[windowId].Invoke(windowId, window);
                winLoading.Remove(windowId);
            }

            if (window != null) window.InitWindow();
        }

        private void MarkPreloadResourcesForInit(IBundleLoadOperation op, bool mark)
        {
            using (var bundles = op.GetBundles())
            {
                for (var i = 0; i < bundles.Count; i++)
                {
                    if (mark)
                        Singleton<ResourceManAsync>.Instance.MarkMainAndDependentForPlaceholder(bundles[i]);
                    else
                        Singleton<ResourceManAsync>.Instance.UnmarkMainAndDependentForPlaceholder(bundles[i]);
                }
            }
        }

        /// <summary>
        /// Pending loads by window id, each holding the combined callbacks waiting for it. An entry
        /// exists from the first request until WindowLoaded.
        /// </summary>
        private readonly Dictionary<WindowID, Action<WindowID, GUIWindow>> winLoading =
            new Dictionary<WindowID, Action<WindowID, GUIWindow>>(Singleton<WindowIDEqualityComparer>.Instance);
    }
}
