/*
 * Loads asset bundles in the background through two queues and hands each finished bundle to
 * InjectionLoad. Load sends a bundle to the injection queue and LoadSolo sends it to the solo
 * queue. A shared budget caps how many loads run at once across both queues; requests over that
 * budget wait in a pending set. Update must be called regularly: each call starts waiting loads,
 * polls running loaders and raises a per-queue event for each finished bundle. The injection
 * handler holds a main bundle until its dependencies are loaded, while solo bundles are injected
 * at once.
 */
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Game;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Unity
{
    //异步加载用
    public partial class BundleLoaderAsync : AbstractBundleLoader
    {
        /// <summary>
        /// Shared instance; LoadingQueue reads UseWWW from it and calls its IsLoaded and Load.
        /// </summary>
        public static readonly BundleLoaderAsync Instance = new BundleLoaderAsync();

        /// <summary>
        /// Bundles whose injection depends on the resource type and on dependency order; finished
        /// main bundles can wait here until their dependencies are loaded.
        /// </summary>
        private readonly LoadingQueue injectionQueue = new LoadingQueue();
        /// <summary>
        /// Bundles injected as Main as soon as they finish, with no dependency checks.
        /// </summary>
        private readonly LoadingQueue soloQueue = new LoadingQueue();

        /// <summary>
        /// Each queue gets its own completion handler, so the same finished loader is treated
        /// differently depending on which queue loaded it.
        /// </summary>
        public BundleLoaderAsync()
        {
            injectionQueue.OnAsyncLoaderLoaded += OnInjectionQueueAsyncLoaderLoaded;
            soloQueue.OnAsyncLoaderLoaded += OnSoloQueueAsyncLoaderLoaded;
        }

        /// <summary>
        /// Sets a static default that each WWWLoader copies in its constructor, so only loaders
        /// created after this call use the new priority.
        /// </summary>
        public void SetWWWThreadPriority(ThreadPriority priority)
        {
            WWWLoader.threadPriority = priority;
        }

        /// <summary>
        /// Android loads through WWW; other platforms load from files with
        /// AssetBundle.LoadFromFile.
        /// </summary>
        public bool UseWWW()
        {
            return PlatformInfo.Platform == Platform.Android;
        }

        /// <summary>
        /// Called by the injection queue when a loader finishes. Global bundles are injected and
        /// the loader is dropped, but the AssetBundle stays loaded. Dependency bundles are
        /// injected, and then every main bundle that depends on them is checked again, because this
        /// one may have been the last dependency it was waiting for. Other bundles go through
        /// ProcessMainBundle, which may leave them waiting in the queue's loaded set.
        /// </summary>
        private void OnInjectionQueueAsyncLoaderLoaded(string bundle, IAsyncLoader loader)
        {
            var resType = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
            var ab = loader.assetBundle;
            if (resType == ResourceType.Global)
            {
                InjectionLoad(bundle, ab, loader.asset, resType);
                UnloadAsyncLoader(bundle, false, false);
            }
            else if (resType == ResourceType.AtomDependent)
            {
                InjectionLoad(bundle, ab, loader.asset, resType);
                
                // UI texture bundles keep their AssetBundle loaded. Other dependency bundles
                // unload it, but the false argument keeps the assets already loaded from it.
                if (AtlasSplitMan.Instance.IsUITextureBundle(bundle))
                {
                    UnloadAsyncLoader(bundle, false, false);
                }
                else
                {
                    UnloadAsyncLoader(bundle, true, false);
                }

                var mains = Singleton<BundleDependency>.Instance.GetReverseDepend(bundle);
                ProcessMainBundles(mains);
            }
            else
            {
                ProcessMainBundle(bundle);
            }

            if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.DEBUG_PrintBundleLoadLog)
                LogMan.Info("inject load {0}", bundle);
        }

        /// <summary>
        /// Only bundles still in one of the queues are processed, so the walk up the reverse
        /// dependencies does not spread to bundles that were never requested.
        /// </summary>
        private void ProcessMainBundles(string[] mains)
        {
            if (mains == null || mains.Length == 0) return;
            foreach (var main0 in mains)
            {
                var main = BundleRemapMan.Instance.Remap(main0);
                if (!IsInLoadingQueue(main)) continue;
                ProcessMainBundle(main);
            }
        }

        /// <summary>
        /// Injects a main bundle only when it is not yet loaded, its finished loader is in the
        /// injection queue's loaded set, and every dependency is loaded or has no bundle file.
        /// Otherwise the loader stays in the loaded set, to be tried again later here or by
        /// ProcessInfiniteWaitingLoaded. The method then always moves on to the main bundles that
        /// list this one as a dependency, so finishing one bundle can unlock a chain of others. The
        /// bundle name is remapped first, so the checks and lookups use the remapped name.
        /// </summary>
        private void ProcessMainBundle(string main)
        {
            main = BundleRemapMan.Instance.Remap(main);
            if (!IsLoaded(main) && IsBundleInLoadedInjectionQueue(main))
            {
                var depends = Singleton<BundleDependency>.Instance.GetDepend(main);
                var mains = Singleton<BundleDependencyForMain>.Instance.GetDepend(main);
                if ((depends == null || depends.All(x => !Singleton<BundlePathMan>.Instance.CheckIsBundleExists(x) || IsLoaded(x))) &&
                    (mains == null || mains.All(x => !Singleton<BundlePathMan>.Instance.CheckIsBundleExists(x) || IsLoaded(x))))
                {
                    var l = GetInjectionQueueLoaded(main);
                    var ab = l.assetBundle;
                    InjectionLoad(main, ab, l.asset, ResourceType.Main);
                    // The AssetBundle is kept loaded only for bundles that NeedUseDirectBundle
                    // marks; for the rest it is unloaded while its loaded assets are kept.
                    UnloadAsyncLoader(main, !NeedUseDirectBundle(main), false);
                }
            }

            var masters = Singleton<BundleDependencyForMain>.Instance.GetReverseDepend(main);
            ProcessMainBundles(masters);
        }

        private bool IsBundleInLoadedInjectionQueue(string bundle)
        {
            return injectionQueue.IsInLoadedQueue(bundle);
        }

        private IAsyncLoader GetInjectionQueueLoaded(string bundle)
        {
            var ret = injectionQueue.GetLoaded(bundle);
            return ret;
        }

        /// <summary>
        /// Solo bundles are always injected as Main and their AssetBundle is unloaded at once, so
        /// nothing stays in the solo queue's loaded set after this handler runs.
        /// </summary>
        private void OnSoloQueueAsyncLoaderLoaded(string bundle, IAsyncLoader loader)
        {
            var ab = loader.assetBundle;
            InjectionLoad(bundle, ab, loader.asset, ResourceType.Main);
            UnloadAsyncLoader(bundle, true, false);
            if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.DEBUG_PrintBundleLoadLog)
                LogMan.Info("solo load {0}", bundle);
        }

        /// <summary>
        /// The injection queue is polled first, so its completions in a frame are handled before
        /// the solo queue's.
        /// </summary>
        public void Update()
        {
            injectionQueue.Update();
            soloQueue.Update();
        }

        /// <summary>
        /// Checks run in a fixed order: already loaded, then queued as solo, then queued for
        /// injection, and only then is a new injection load started. A bundle found in the solo
        /// queue is logged as an error but still gets an operation that tracks that load, so it is
        /// never queued twice.
        /// </summary>
        public IBundleLoadOperation Load(string bundle, ResourceType resourceType)
        {
            IBundleLoadOperation ret;
            if (IsLoaded(bundle))
                ret = BundleLoadOperation.GetAlreadyLoadedBundleLoadOperation(bundle);
            else if (IsSoloQueueContains(bundle))
            {
                LogMan.Error("Load injection bundle but find in solo queue:{0},type:{1}", bundle, resourceType);
                ret = BundleLoadOperation.GetSingleBundleLoadOperation(bundle);
            }
            else if (IsInjectionQueueContains(bundle))
                ret = BundleLoadOperation.GetSingleBundleLoadOperation(bundle);
            else
                ret = injectionQueue.Load(bundle);
            return ret;
        }

        /// <summary>
        /// Same order as Load with the queues swapped: a bundle already in the injection queue is
        /// logged and tracked there rather than loaded again as solo.
        /// </summary>
        public IBundleLoadOperation LoadSolo(string bundle)
        {
            IBundleLoadOperation ret;
            if (IsLoaded(bundle))
                ret = BundleLoadOperation.GetAlreadyLoadedBundleLoadOperation(bundle);
            else if (IsInjectionQueueContains(bundle))
            {
                LogMan.Error("Load solo bundle but find in injection queue:{0}", bundle);
                ret = BundleLoadOperation.GetSingleBundleLoadOperation(bundle);
            }
            else if (IsSoloQueueContains(bundle))
                ret = BundleLoadOperation.GetSingleBundleLoadOperation(bundle);
            else
                ret = soloQueue.Load(bundle);
            return ret;
        }

        private bool IsInjectionQueueContains(string bundle)
        {
            return injectionQueue.Contains(bundle);
        }

        private bool IsSoloQueueContains(string bundle)
        {
            return soloQueue.Contains(bundle);
        }

        //是否正在前台线程(injection线程或者solo线程)加载bundle
        public bool IsInForegroundLoadingQueue(string bundle)
        {
            return injectionQueue.Contains(bundle) || soloQueue.Contains(bundle);
        }

        public bool IsInLoadingQueue(string bundle)
        {
            return IsInForegroundLoadingQueue(bundle);
        }

        public Object GetLoadedAsset(string bundle, string name)
        {
            return FindAsset(bundle, name);
        }

        /// <summary>
        /// Applied to both queues; a queue only acts when the bundle is in its loaded set, so
        /// bundles still pending or loading are left alone.
        /// </summary>
        private void UnloadAsyncLoader(string bundle, bool unloadAssetBundle, bool unloadAllLoadedAssets)
        {
            injectionQueue.UnloadAsyncLoader(bundle, unloadAssetBundle, unloadAllLoadedAssets);
            soloQueue.UnloadAsyncLoader(bundle, unloadAssetBundle, unloadAllLoadedAssets);
        }

        /// <summary>
        /// Returns null when the bundle is not loaded. Otherwise the main asset is instantiated, an
        /// inactive GameObject clone is activated, and the clone is cast to T or searched for a T
        /// component. When neither works, the clone is destroyed so that no orphan instance is left
        /// behind.
        /// </summary>
        public T CloneLoaded<T>(string bundle)
            where T : Object
        {
            if (!IsLoaded(bundle)) return null;
            var main = FindMainAsset(bundle);
            Global.Assert(main != null, "CloneLoaded failed! bundle:{0}", bundle);
            var instance = Object.Instantiate(main);
            Global.Assert(instance != null);

            if (instance is GameObject)
            {
                var go = instance as GameObject;
                if (!go.activeSelf) go.SetActive(true);
            }
            var ret = CastOrGetComponent<T>(instance);
            if (ret == null)
            {
                LogMan.Warning("CloneLoaded fail: can not cast or get component from {0} to {1}", 
                    instance, typeof(T).Name);
                GameObjectUtil.Destroy(instance);
                return null;
            }

            return ret;
        }

        //获取加载队列中bundle的加载进度Fults:返回0
        public float GetProgress(string bundle)
        {
            if (IsLoaded(bundle)) return 1;
            if (injectionQueue.Contains(bundle)) return injectionQueue.GetProgress(bundle);
            if (soloQueue.Contains(bundle)) return soloQueue.GetProgress(bundle);
            return 0;
        }

        /// <summary>
        /// Queue release clears each queue's event handler and unloads every loaded and loading
        /// AssetBundle together with all its loaded assets; finished loaders are no longer
        /// forwarded after this.
        /// </summary>
        public override void Release()
        {
            base.Release();
            soloQueue.Release();
            injectionQueue.Release();
        }

        #region private

        /// <summary>
        /// Moves each bundle through three stages: pending in toBeLoad when no budget was free,
        /// running in loading, and finished in loaded until the owner unloads it. The owning
        /// BundleLoaderAsync is told of each finish through OnAsyncLoaderLoaded.
        /// </summary>
        private class LoadingQueue
        {
            internal event System.Action<string, BundleLoaderAsync.IAsyncLoader> OnAsyncLoaderLoaded;

            private readonly HashSet<string> toBeLoad = new HashSet<string>(System.StringComparer.Ordinal);
            private readonly Dictionary<string, IAsyncLoader> loaded = new Dictionary<string, IAsyncLoader>(System.StringComparer.Ordinal);
            private readonly Dictionary<string, IAsyncLoader> loading = new Dictionary<string, IAsyncLoader>(System.StringComparer.Ordinal);
            /// <summary>
            /// Every queue ever built registers here, so the running-load budget is counted across
            /// all queues rather than per queue.
            /// </summary>
            private static readonly List<LoadingQueue> s_InternalQueue = new List<LoadingQueue>();

            internal LoadingQueue()
            {
                s_InternalQueue.Add(this);
            }

            /// <summary>
            /// On Android the budget is the processor count, but never less than 4; elsewhere it is
            /// a fixed 30. For example, 8 cores give 8 and 2 cores give 4.
            /// </summary>
            private int GetBestPerformanceWWWCount()
            {
                if (BundleLoaderAsync.Instance.UseWWW())
                {
                    var cpus = PlatformInfo.processorCount;
                    return cpus > 4 ? cpus : 4;
                }
                else
                {
                    return 30;
                }
            }

            /// <summary>
            /// Free slots equal the budget minus the loads running in all queues, clamped at zero.
            /// For example, with a budget of 4, three loads in the injection queue and two in the
            /// solo queue give 4 - 5 = -1, which becomes 0, so new requests wait in toBeLoad.
            /// </summary>
            private int GetMaxLoadingCount()
            {
                var loadingCounts = 0;
                for (int i = 0, n = s_InternalQueue.Count; i < n; i++)
                {
                    var queue = s_InternalQueue[i];
                    loadingCounts += queue.loading.Count;
                }
                var ret = GetBestPerformanceWWWCount() - loadingCounts;
                return ret < 0 ? 0 : ret;
            }

            internal void Update()
            {
                //loading为空表示没有新的加载任务，因此唤醒出报错的infiniteWaitingLoaded
                if (loading.Count == 0 && toBeLoad.Count == 0)
                {
                    if (loaded.Count != 0) ProcessInfiniteWaitingLoaded();
                    return;
                }

                var max = GetMaxLoadingCount();
                //1.先启动max个下载
                if (max > 0 && toBeLoad.Count > 0)
                {
                    // For example, 5 free slots and 3 pending bundles start 3 loads; the bundles
                    // chosen follow HashSet order, which is not request order.
                    var loadingCount = UnityEngine.Mathf.Min(max, toBeLoad.Count);
                    using (var list = TempList<string>.Alloc())
                    using (var removeList = TempList<string>.Alloc())
                    {
                        foreach (var i in toBeLoad)
                        {
                            list.Add(i);
                            if (list.Count == loadingCount) break;
                        }

                        for (var i = 0; i < loadingCount; i++)
                        {
                            var b = list[i];
                            var al = LoadWithAsyncLoader(b);
                            if (al != null) loading.Add(b, al);
                            toBeLoad.Remove(b);
                        }

                        for (int i = 0, n = removeList.Count; i < n; i++)
                        {
                            var b = removeList[i];
                            toBeLoad.Remove(b);
                        }
                    }
                }

                //2.loading迭代，有完成得则挪动到loaded中
                using (var done = TempList<string>.Alloc())
                using (var error_remove = TempList<string>.Alloc())
                using (var injectionQueueDic = TempDictionary<string, IAsyncLoader>.Alloc(System.StringComparer.Ordinal))
                {
                    // Finished and failed bundles are only collected here and moved afterwards,
                    // because changing loading while it is being enumerated would throw.
                    var e = loading.GetEnumerator();
                    while (e.MoveNext())
                    {
                        var bundle = e.Current.Key;
                        var l = e.Current.Value;
                        l.Update();
                        if (l.isDone)
                        {
                            // A failed loader's AssetBundle is unloaded along with all its assets,
                            // and the bundle is sent back to toBeLoad in step 5, so a bundle that
                            // keeps failing is retried on later updates.
                            if (!string.IsNullOrEmpty(l.error))
                            {
                                LogMan.Error("Error occurred while loading bundle {0}: {1}.", bundle, l.error);
                                UnloadAsyncLoaderAssetBundle(l, true, true);
                                error_remove.Add(bundle);
                            }
                            else
                            {
                                done.Add(bundle);
                            }
                        }
                    }

                    //3.该加载backgroud的bundle加入loading队列
                    e = injectionQueueDic.GetEnumerator();
                    while (e.MoveNext())
                    {
                        var bundle = e.Current.Key;
                        var l = e.Current.Value;
                        
                        toBeLoad.Remove(bundle);
                        
                        if (!loading.ContainsKey(bundle))
                        {
                            loading.Add(bundle, l);
                            done.Add(bundle);
                        }
                    }

                    //4.接受done的东东
                    for (int i = 0, n = done.Count; i < n; ++i)
                    {
                        var bundle = done[i];
                        // Dictionary.Add throws if the bundle is already in loaded, so a finished
                        // bundle must leave loaded before the same bundle can finish again. The
                        // event fires after the move, so a handler can find the loader in loaded
                        // and remove it.
                        loaded.Add(bundle, loading[bundle]);
                        loading.Remove(bundle);
                        if (null != OnAsyncLoaderLoaded)
                            OnAsyncLoaderLoaded(bundle, loaded[bundle]);
                    }

                    //5.load出错的bundle重新加入toBeLoad队列
                    for (int i = 0, n = error_remove.Count; i < n; ++i)
                    {
                        var bundle = error_remove[i];
                        loading.Remove(bundle);
                        toBeLoad.Add(bundle);
                    }
                }
            }

            /// <summary>
            /// Runs when nothing is pending or loading but finished loaders remain, which happens
            /// when main bundles are still waiting for dependencies. For each waiting Main bundle,
            /// any dependency that is neither in this queue nor loaded is requested again as
            /// AtomDependent. Bundles with no such missing dependency get the loaded event raised
            /// again, so the handler retries injecting them. Main bundles whose dependency list is
            /// null are skipped.
            /// </summary>
            private void ProcessInfiniteWaitingLoaded()
            {
                var enumerator = loaded.GetEnumerator();
                using (var list = TempList<string>.Alloc())
                {
                    while (enumerator.MoveNext())
                    {
                        var bundle = enumerator.Current.Key;
                        var resourceType = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
                        if (resourceType == ResourceType.Main)
                        {
                            var depend = Singleton<BundleDependency>.Instance.GetDepend(bundle);
                            if (depend != null)
                            {
                                bool infiniteWait = false;
                                foreach (var d in depend)
                                {
                                    if (Contains(d) || BundleLoaderAsync.Instance.IsLoaded(d)) continue;
                                    LogMan.Warning("Detected {0} which was destroied by accident", d);
                                    infiniteWait = true;
                                    BundleLoaderAsync.Instance.Load(d, ResourceType.AtomDependent);
                                }

                                if (!infiniteWait) list.Add(bundle);
                            }
                        }
                    }

                    for (int i = 0, n = list.Count; i < n; ++i)
                    {
                        var bundle = list[i];
                        if (null != OnAsyncLoaderLoaded)
                            OnAsyncLoaderLoaded(bundle, loaded[bundle]);
                    }
                }
            }

            /// <summary>
            /// Returns the empty operation when the bundle has no file. A new bundle starts at once
            /// if a slot is free and otherwise waits in toBeLoad. A bundle already in the queue is
            /// left where it is, and every path past the file check returns an operation tracking
            /// it by name.
            /// </summary>
            internal IBundleLoadOperation Load(string bundle)
            {
                if (!Singleton<BundlePathMan>.Instance.CheckIsBundleExists(bundle))
                {
                    LogMan.WarningOnce("Bundle not exist:{0}", bundle);
                    return BundleLoadOperation.Empty;
                }

                if (!Contains(bundle))
                {
                    var count = GetMaxLoadingCount();
                    if (count == 0)
                    {
                        toBeLoad.Add(bundle);
                    }
                    else
                    {
                        var l = LoadWithAsyncLoader(bundle);
                        if (l == null) return BundleLoadOperation.Empty;
                        loading.Add(bundle, l);
                    }
                }


                return BundleLoadOperation.GetSingleBundleLoadOperation(bundle);
            }

            /// <summary>
            /// WWWLoader and AssetBundleLoader are both created with isAsyncLoad set to false, so
            /// no asset request is made and progress reflects only the bundle load itself.
            /// </summary>
            private IAsyncLoader LoadWithAsyncLoader(string bundle)
            {
                var bundlePath = Singleton<BundlePathMan>.Instance.GetBundlePathUseForLoading(bundle);
                Global.Assert(bundlePath != null);

                if (BundleLoaderAsync.Instance.UseWWW())
                {
                    WWW www;
                    if (AssetPath.IsGlobalBundle(bundlePath) && !AndroidPathHelper.isUsingFallbackPath)
                        www = WWW.LoadFromCacheOrDownload(bundlePath, 0);
                    else
                        www = new WWW(bundlePath);
                    return new WWWLoader(www, bundle, bundlePath, false);
                }
                else
                {
                    // Off Android, only asset bundle files are supported; any other path throws
                    // NotSupportedException to the caller of Load or Update.
                    if (AssetPath.IsAssetBundleFile(bundlePath))
                    {
                        return new AssetBundleLoader(bundle, bundlePath, false);
                    }

                    throw new System.NotSupportedException("can not load: " + bundlePath);
                }
            }

            internal void UnloadAsyncLoader(string bundle, bool unloadAssetBundle, bool unloadAllLoadedAssets)
            {
                if (loaded.ContainsKey(bundle))
                {
                    var l = loaded[bundle];
                    UnloadAsyncLoaderAssetBundle(l, unloadAssetBundle, unloadAllLoadedAssets);
                    loaded.Remove(bundle);
                }
            }

            /// <summary>
            /// An exception from AssetBundle.Unload is logged and swallowed, so loader.Unload still
            /// runs and the loader releases its handle in every case.
            /// </summary>
            private void UnloadAsyncLoaderAssetBundle(IAsyncLoader loader, bool unloadAssetBundle, bool unloadAllLoadedAssets)
            {
                if (loader != null)
                {
                    try
                    {
                        if (unloadAssetBundle)
                        {
                            var ab = loader.assetBundle;
                            if (ab != null)
                            {
                                ab.Unload(unloadAllLoadedAssets);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        var isEditor = PlatformInfo.IsEditor;
                        var platform = PlatformInfo.PlatformString;
                        LogMan.Warning("Error occurred while unload www.assetBundle! IsEditor:{0}, Platform:{1}.\n{2}", isEditor, platform, ex);
                    }

                    loader.Unload();
                }
            }

            //是否已经放进queue(包括toBeLoad和loading和loaded)
            internal bool Contains(string bundle)
            {
                return loaded.ContainsKey(bundle) || loading.ContainsKey(bundle) || toBeLoad.Contains(bundle);
            }

            internal bool IsInLoadedQueue(string bundle)
            {
                return loaded.ContainsKey(bundle);
            }

            //获取队列中bundle的加载进度Fults:返回0
            internal float GetProgress(string bundle)
            {
                if (loading.ContainsKey(bundle)) return loading[bundle].progress;
                if (loaded.ContainsKey(bundle)) return 1;
                if (toBeLoad.Contains(bundle)) return 0;
                return 0;
            }

            internal IAsyncLoader GetLoaded(string bundle)
            {
                if (loaded.ContainsKey(bundle)) return loaded[bundle];
                return null;
            }

            /// <summary>
            /// The handler is cleared first, so no loaded event fires while the loaders are being
            /// released.
            /// </summary>
            internal void Release()
            {
                OnAsyncLoaderLoaded = null;
                toBeLoad.Clear();
                {
                    var e = loaded.GetEnumerator();
                    while (e.MoveNext())
                    {
                        var l = e.Current.Value;
                        UnloadAsyncLoaderAssetBundle(l, true, true);
                    }
                    loaded.Clear();
                }
                {
                    var e = loading.GetEnumerator();
                    while (e.MoveNext())
                    {
                        var l = e.Current.Value;
                        UnloadAsyncLoaderAssetBundle(l, true, true);
                    }
                    loading.Clear();
                }
            }


        }

        private abstract partial class AsyncLoader
        {
            /// <summary>
            /// The asset is requested under the bundle's own name. Main and AtomDependent bundles
            /// ask for their content type, and other resource types ask for any type.
            /// </summary>
            protected AssetBundleRequest GetLoadAssetRequest(AssetBundle ab, string bundle)
            {
                AssetBundleRequest req;
                var resourceType = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
                if (resourceType == ResourceType.Main)
                {
                    req = ab.LoadAssetWithSubAssetsAsync(bundle, typeof(MainBundleContent));
                }
                else if (resourceType == ResourceType.AtomDependent)
                {
                    req = ab.LoadAssetWithSubAssetsAsync(bundle, typeof(ComplexDependBundleContent));
                }
                else
                {
                    req = ab.LoadAssetWithSubAssetsAsync(bundle);
                }

                return req;
            }

            /// <summary>
            /// A plain load is as far as its download; an async load counts the download as the
            /// first half and the asset request, made once the bundle is in, as the second.
            /// </summary>
            protected static float GetProgress(WWW www, AssetBundleRequest req, bool isAsyncLoad)
            {
                // For example, an async load whose download is done and whose request is at 0.4
                // reports 0.5 + 0.4 * 0.5 = 0.7; a loader whose WWW has been released reports 0.
                if (www == null)
                    return 0f;
                if (!isAsyncLoad)
                    return www.progress;
                if (!www.isDone)
                    return www.progress * 0.5f;
                if (req == null)
                    return 0.5f;
                return 0.5f + req.progress * 0.5f;
            }
        }
        
        private interface IAsyncLoader
        {
            string bundle { get; }
            string bundlePath { get; }
            bool isDone { get; }
            float progress { get; }

            AssetBundle assetBundle { get; }

            UnityEngine.Object asset { get; }

            string error { get; }

            void Unload();
            void Update();
        }

        private class WWWLoader : AsyncLoader, IAsyncLoader
        {
            public static ThreadPriority threadPriority = ThreadPriority.Normal;

            private WWW www;
            private AssetBundleRequest req;
            private readonly bool _isAsyncLoad;
            /// <summary>
            /// Set after the first failed download, so each loader retries at most once.
            /// </summary>
            private bool didNewWWW = false;
            private readonly string _bundle;
            private readonly string _bundlePath;
            private bool done = false;
            private string failedError;

            /// <summary>
            /// Counts how many times smooth loading ran out of frame time and resumed on a later
            /// Update.
            /// </summary>
            private int parted; // 分帧计数累加
            
            private bool smoothload;
            private string[] assetNames;
            /// <summary>
            /// Index of the next asset to load, so an interrupted smooth load picks up where it
            /// stopped.
            /// </summary>
            private int nextAsset;

            public WWWLoader(WWW w, string bundle, string bundlePath, bool isAsyncLoad)
            {
                www = w;
                www.threadPriority = threadPriority;
                smoothload = AppConfig.boot.debug_smooth_load;
                _bundle = bundle;
                _bundlePath = bundlePath;
                _isAsyncLoad = isAsyncLoad;
            }

            public string bundle
            {
                get { return _bundle; }
            }

            public string bundlePath
            {
                get { return _bundlePath; }
            }

            /// <summary>
            /// Does nothing until the WWW finishes. On the first error the WWW is replaced by a
            /// plain, uncached WWW on the same path and done stays false, so later calls poll the
            /// retry. On a second error the message is kept in failedError and the loader finishes
            /// with that error. When smooth loading is on, the assets are loaded one by one, and
            /// the method returns early whenever SmoothLoad reports the frame's time is spent.
            /// </summary>
            public void Update()
            {
                if (!done && www != null && www.isDone)
                {
                    if (!string.IsNullOrEmpty(www.error))
                    {
                        if (!didNewWWW)
                        {
                            var e = www.error ?? "none";
                            LogMan.Error("WWW first try failed:{0}, path:{1}", e, _bundlePath);
                            didNewWWW = true;
                            www.Dispose();

                            www = null;
                            www = new WWW(_bundlePath);
                        }
                        else
                        {
                            failedError = www.error;
                            if (www != null) www.Dispose();
                            www = null;
                            done = true;
                        }
                        return;
                    }

                    if (smoothload)
                    {
                        var assetBundle = www.assetBundle;
                        if (assetNames == null)
                        {
                            if (SmoothLoad.TimeOver())
                            {
                                ++parted;
                                return;
                            }
                            
                            assetNames = assetBundle.GetAllAssetNames();
                            nextAsset = 0;
                            if (AppConfig.boot.debug_smooth_load_list_assets) LogMan.Log("{0} contents :\n{1}", _bundle, string.Join("\n", assetNames));
                            ++SmoothLoad.subDoneInCurrentFrame;
                        }
                        while (nextAsset < assetNames.Length)
                        {
                            if (SmoothLoad.TimeOver())
                            {
                                ++parted;
                                return;
                            }

                            var path = assetNames[nextAsset];
                            // Assets under assets/tempbuild are skipped but still advance
                            // nextAsset.
                            if (path.StartsWith("assets/tempbuild", System.StringComparison.Ordinal))
                            {
                                ; //临时目录的asset不要加载了
                            }
                            else
                            {
		                        assetBundle.LoadAsset(path);
                                ++SmoothLoad.subDoneInCurrentFrame;
                            }
                            ++nextAsset;
                        }
                    }
                    if (_isAsyncLoad)
                    {
                        if (req == null) req = GetLoadAssetRequest(www.assetBundle, _bundle);
                        if (req.isDone)
                        {
                            if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.DEBUG_PrintBundleLoadLog)
                                LogMan.Info("WWWLoader AssetBundleRequest load {0}", bundle);
                        }
                    }

                    if (parted > 0)
                    {
                        LogMan.DebugLog("{0} parted as {1}", _bundle, parted);
                    }
                    
                    done = true;
                }
            }

            public bool isDone
            {
                get { return done; }
            }

            public float progress
            {
                get { return GetProgress(www, req, _isAsyncLoad); }
            }

            /// <summary>
            /// Returns null, with an error log, when the WWW is gone, yields no bundle, or throws;
            /// the log is skipped for a null bundle while the app is exiting.
            /// </summary>
            public AssetBundle assetBundle
            {
                get
                {
                    if (www == null) return null;
                    try
                    {
                        var ret = www.assetBundle;
                        if (ret == null)
                        {
                            if (!App.IsExiting) LogMan.Error("WWWLoader.assetBundle is null, bundle:{0}, isDone:{1}, progress:{2}", bundle, isDone, progress);
                        }
                        return ret;
                    }
                    catch (System.Exception e)
                    {
                        var s = Global.FormatException(e, false);
                        LogMan.Error("WWWLoader.assetBundle is null, bundle:{0}, isDone:{1}, progress:{2}, ex:{3}",bundle, isDone,progress, s);
                        return null;
                    }
                }
            }

            /// <summary>
            /// Stays null unless an asset request was created, which only happens for async loads.
            /// </summary>
            public Object asset
            {
                get
                {
                    if (req != null)
                        return req.asset;
                    return null;
                }
            }

            /// <summary>
            /// Once the WWW is released, the error kept from the second failed attempt is returned
            /// instead.
            /// </summary>
            public string error
            {
                get
                {
                    if (www == null) return failedError;
                    return www.error;
                }
            }

            /// <summary>
            /// Releases the WWW and the smooth-load state; the AssetBundle itself is unloaded by
            /// the queue before this call, when it is unloaded at all.
            /// </summary>
            public void Unload()
            {
                if (www != null) www.Dispose();
                www = null;
                assetNames = null;
                req = null;
            }
        }

        /// <summary>
        /// Loads the bundle synchronously in the constructor, so isDone and progress only reflect
        /// whether LoadFromFile returned a bundle, and Update has nothing to do.
        /// </summary>
        private class AssetBundleLoader : AsyncLoader, IAsyncLoader
        {
            private AssetBundle _ab;
            private readonly bool _isAsyncLoad;
            private readonly string _bundle;
            private readonly string _bundlePath;

            public AssetBundleLoader(string bundle, string bundlePath, bool isAsyncLoad)
            {
                _bundle = bundle;
                _bundlePath = bundlePath;
                _isAsyncLoad = isAsyncLoad;
                _ab = AssetBundle.LoadFromFile(bundlePath);
            }

            public string bundle
            {
                get { return _bundle; }
            }

            public string bundlePath
            {
                get { return _bundlePath; }
            }

            public bool isDone
            {
                get { return _ab != null; }
            }

            public float progress
            {
                get { return isDone ? 1 : 0; }
            }

            public AssetBundle assetBundle
            {
                get { return _ab; }
            }

            public Object asset
            {
                get { return null; }
            }

            public string error
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Only drops the reference; unloading the AssetBundle is left to
            /// UnloadAsyncLoaderAssetBundle, which calls AssetBundle.Unload before this method.
            /// </summary>
            public void Unload()
            {
                _ab = null;
            }

            public void Update()
            {
            }
        }

        #endregion
    }
}
