/*
 * Keeps a name-keyed table of loaded bundle contents and answers lookups against it. Most lookups
 * first remap the bundle name through BundleRemapMan. InjectionLoad is the one place that fills
 * the table: it picks an IBundleContent wrapper by ResourceType, either DirectBundleAsContent over
 * the live AssetBundle or AssetsAsContent over assets pulled out of it. UI texture bundles whose
 * names end in "_breaked" are also handed to AtlasSplitMan, and IsLoaded consults that cache
 * first, so such a bundle can count as loaded with no table entry. UnloadAssets and Release call
 * Unload on each content before dropping it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Unity
{
    public abstract class AbstractBundleLoader
    {
        /// <summary>
        /// Keyed by the bundle name exactly as passed to InjectionLoad, which does no remapping,
        /// and compared ordinally.
        /// </summary>
        protected readonly Dictionary<string, IBundleContent> bundles = new Dictionary<string, IBundleContent>(StringComparer.Ordinal);

        protected AbstractBundleLoader()
        {
        }

        /// <summary>
        /// The "_breaked" check runs on the name before remapping and is answered by
        /// AtlasSplitMan's cache. Every other name, and a breaked bundle missing from that cache,
        /// falls through to the remapped name in the table.
        /// </summary>
        public bool IsLoaded(string bundle)
        {
            if (AtlasSplitMan.Instance.IsUITextureBundle(bundle))
            {
                if (AtlasSplitMan.Instance.IsBreakedAtlasBundleLoaded(bundle))
                {
                    return true;
                }
            }

            bundle = BundleRemapMan.Instance.Remap(bundle);
            return bundles.ContainsKey(bundle);
        }

        /// <summary>
        /// Looks the name up exactly as given, without remapping, and returns null when it is
        /// absent.
        /// </summary>
        public IBundleContent GetLoaded(string bundle)
        {
            if (bundles.ContainsKey(bundle))
            {
                return bundles[bundle];
            }
            return null;
        }

        /// <summary>
        /// Returns a new array of the current keys, so the caller may keep it while bundles are
        /// unloaded.
        /// </summary>
        public string[] GetLoadedBundles()
        {
            return bundles.Keys.ToArray();
        }

        /// <summary>
        /// Returns obj itself when it is already a T. When T is a Component type and obj is a
        /// GameObject, returns that object's T component instead, or null if it has none; for
        /// example, a prefab GameObject asked for as a Renderer yields its Renderer. Anything else
        /// gives null.
        /// </summary>
        protected static T CastOrGetComponent<T>(Object obj) where T : Object
        {
            if (obj is T)
            {
                return obj as T;
            }

            if (typeof(T).IsSubclassOf(typeof(Component)) && obj is GameObject)
            {
                return ((GameObject)obj).GetComponent(typeof(T)) as T;
            }

            return default(T);
        }

        /// <summary>
        /// Null when the bundle is not loaded, when it has no main asset, or when
        /// CastOrGetComponent cannot turn that asset into a T.
        /// </summary>
        public T GetLoadedMainAsset<T>(string bundle) where T : Object
        {
            bundle = BundleRemapMan.Instance.Remap(bundle);
            if (!IsLoaded(bundle))
            {
                return default(T);
            }
            return CastOrGetComponent<T>(FindMainAsset(bundle));
        }

        public Object GetLoadedMainAsset(string bundle)
        {
            bundle = BundleRemapMan.Instance.Remap(bundle);
            if (!IsLoaded(bundle))
            {
                return null;
            }
            return FindMainAsset(bundle);
        }

        public Object[] DEBUG_GetLoadedAssets(string bundle)
        {
            bundle = BundleRemapMan.Instance.Remap(bundle);
            if (!IsLoaded(bundle) || !bundles.ContainsKey(bundle))
            {
                return null;
            }
            return bundles[bundle].DEBUG_GetAssets();
        }

        /// <summary>
        /// The ContainsKey test is needed beside IsLoaded because IsLoaded can report a breaked
        /// atlas as loaded from AtlasSplitMan's cache while it has no entry here.
        /// </summary>
        protected Object FindMainAsset(string bundle)
        {
            bundle = BundleRemapMan.Instance.Remap(bundle);
            if (!IsLoaded(bundle) || !bundles.ContainsKey(bundle))
            {
                return null;
            }
            return bundles[bundle].GetMainAsset();
        }

        /// <summary>
        /// Delegates the named lookup to the content wrapper; how a name resolves depends on
        /// whether that wrapper holds an asset map or a live AssetBundle.
        /// </summary>
        protected Object FindAsset(string bundle, string name)
        {
            bundle = BundleRemapMan.Instance.Remap(bundle);
            if (!IsLoaded(bundle) || !bundles.ContainsKey(bundle))
            {
                return null;
            }
            return bundles[bundle].GetAsset(name);
        }

        /// <summary>
        /// Does nothing for names not in the table.
        /// </summary>
        public void UnloadAssets(string bundle)
        {
            bundle = BundleRemapMan.Instance.Remap(bundle);
            if (!IsLoaded(bundle) || !bundles.ContainsKey(bundle))
            {
                return;
            }

            // Logs only when reference-count debugging is on and this is the bundle it targets.
            if (ResReferenceCounterDebugger.EnableDebugging)
            {
                if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
                {
                    LogMan.Warning("{0} unload ({1})", new object[] { bundle, bundles[bundle] });
                }
            }

            // Unload runs before removal so the wrapper can free its assets. A UI texture bundle's
            // DirectBundleAsContent ignores this Unload and stays alive in AtlasSplitMan's cache
            // until that cache is cleared.
            bundles[bundle].Unload();
            bundles.Remove(bundle);
        }

        /// <summary>
        /// Unloads every content and empties the table; it is virtual so subclasses can release
        /// their own state as well.
        /// </summary>
        public virtual void Release()
        {
            foreach (KeyValuePair<string, IBundleContent> entry in bundles)
            {
                entry.Value.Unload();
            }
            bundles.Clear();
        }

        /// <summary>
        /// Returns true only in the editor or on iPhone, and only when the bundle's loading path
        /// contains one of the configured direct-bundle patterns. A path that cannot be resolved
        /// gives false, and an error is logged except on mobile.
        /// </summary>
        protected bool NeedUseDirectBundle(string bundle)
        {
            if (PlatformInfo.IsEditor || PlatformInfo.Platform == Platform.iPhone)
            {
                string bundlePath = Singleton<BundlePathMan>.Instance.GetBundlePathUseForLoading(bundle);
                if (bundlePath == null)
                {
                    if (!PlatformInfo.IsMobile)
                    {
                        LogMan.Error("NeedUseDirectBundle return false, can't find bundle:{0}", new object[] { bundle });
                    }
                    return false;
                }

                string[] patterns = AppConfig.boot.direct_bundle_patterns;
                foreach (string pattern in patterns)
                {
                    if (bundlePath.Contains(pattern))
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Wraps a freshly opened AssetBundle in the right content type and stores it under bundle,
        /// replacing any earlier entry with that name. Global bundles keep the live AssetBundle,
        /// AtomDependent bundles usually keep only extracted assets, and Main bundles run their
        /// injection step first. Any exception is logged as a crash and not rethrown, so after a
        /// failure the table may lack the entry.
        /// </summary>
        protected void InjectionLoad(string bundle, AssetBundle ab, Object asset, ResourceType resourceType)
        {
            // With debug loading on, a missing AssetBundle is allowed and the supplied asset alone
            // is stored as the main asset.
            if (AppConfig.boot.debug_load && ab == null)
            {
                AssetsAsContent debugContent = new AssetsAsContent(bundle, asset, null);
                bundles[bundle] = debugContent;
                return;
            }

            try
            {
                Global.Assert(ab != null);
                if (resourceType == ResourceType.Global)
                {
                    using (FrameProfiler.Profile(Problem.Type.AssetLoad, bundle))
                    {
                        bundles[bundle] = new DirectBundleAsContent(bundle, ab, null);
                    }
                }
                else if (resourceType == ResourceType.AtomDependent)
                {
                    Object loadedAsset = asset;
                    // Breaked UI texture bundles keep the live AssetBundle so textures can later
                    // be loaded by sprite name. The same wrapper is also registered in
                    // AtlasSplitMan's cache.
                    if (AtlasSplitMan.Instance.IsUITextureBundle(bundle))
                    {
                        bundles[bundle] = new DirectBundleAsContent(bundle, ab, null);
                        AtlasSplitMan.Instance.SaveBreakedAtlas(bundle, bundles[bundle]);
                    }
                    else
                    {
                        // A caller-supplied asset is used as it is; otherwise the bundle's main
                        // asset is read.
                        if (loadedAsset == null)
                        {
                            using (FrameProfiler.Profile(Problem.Type.AssetLoad, bundle))
                            {
                                loadedAsset = ab.mainAsset;
                            }
                        }

                        if (loadedAsset != null)
                        {
                            // A ComplexDependBundleContent main asset is unwrapped: its asset
                            // array becomes the name-indexed map and no main asset is kept.
                            if (loadedAsset is CALTAVIA.Game.ComplexDependBundleContent)
                            {
                                CALTAVIA.Game.ComplexDependBundleContent complexContent = loadedAsset as CALTAVIA.Game.ComplexDependBundleContent;
                                bundles[bundle] = new AssetsAsContent(bundle, null, complexContent.asset);
                            }
                            else
                            {
                                bundles[bundle] = new AssetsAsContent(bundle, loadedAsset, null);
                            }
                        }
                        else
                        {
                            // With no main asset, every asset in the bundle is loaded and indexed
                            // by name.
                            bundles[bundle] = new AssetsAsContent(bundle, null, ab.LoadAllAssets());
                        }
                    }
                }
                else if (resourceType == ResourceType.Main)
                {
                    Object mainAsset;
                    using (FrameProfiler.Profile(Problem.Type.AssetLoad, bundle))
                    {
                        mainAsset = ab.mainAsset;
                    }

                    // A null main asset is only logged. It then fails the MainBundleContent test
                    // below and draws the "not main bundle" warning.
                    if (mainAsset == null)
                    {
                        Debug.LogError(string.Format("mainAsset is null:{0}", bundle));
                    }

                    if (mainAsset is CALTAVIA.Game.MainBundleContent)
                    {
                        CALTAVIA.Game.MainBundleContent mainContent = (CALTAVIA.Game.MainBundleContent)mainAsset;
                        // A failed injection is logged, but loading continues.
                        if (!mainContent.injection.Inject())
                        {
                            LogMan.Warning("injection failed on " + bundle, new object[0]);
                        }

                        // Outside the direct-bundle case only the wrapped asset is kept.
                        // bundleType 1 makes a later unload spare materials whose names start with
                        // "0x_". The MainBundleContent holder is destroyed because its asset has
                        // already been taken out.
                        if (!NeedUseDirectBundle(bundle))
                        {
                            AssetsAsContent content = new AssetsAsContent(bundle, mainContent.asset, null);
                            content.bundleType = 1;
                            bundles[bundle] = content;
                            Object.DestroyImmediate(mainContent, true);
                        }
                        else
                        {
                            // Direct bundles keep both the AssetBundle and the holder, and
                            // DirectBundleAsContent destroys both on unload.
                            bundles[bundle] = new DirectBundleAsContent(bundle, ab, mainContent);
                        }
                    }
                    else
                    {
                        LogMan.Warning("bundle {0} is not main bundle", new object[] { bundle });
                    }

                    // The AssetBundle goes through the material filter in every Main case, whether
                    // or not it held a MainBundleContent.
                    Singleton<MeterialFilterMan>.Instance.Filter(ab);
                }

                if (ResReferenceCounterDebugger.EnableDebugging)
                {
                    if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
                    {
                        LogMan.Warning("{0} InjectionLoad", new object[] { bundle });
                    }
                }
            }
            catch (Exception ex)
            {
                LogMan.Crash("InjectionLoad on bundle:{0} failed. Exception:{1}", new object[] { bundle, ex });
            }
        }
    }
}
