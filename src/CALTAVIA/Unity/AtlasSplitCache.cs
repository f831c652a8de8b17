/*
 * Stores the contents of loaded "_breaked" atlas bundles by name and asks ResourceManAsync to mark
 * each stored bundle as a placeholder. It also owns one placeholder UIAtlas per configured split
 * atlas. AtlasSplitMan fronts it, and Clear is where the stored bundles are actually freed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class AtlasSplitCache
    {
        private bool dummyAtlasCreated;
        private readonly Dictionary<string, IBundleContent> storage = new Dictionary<string, IBundleContent>(StringComparer.Ordinal);
        private readonly Dictionary<string, UIAtlas> dummyAtlas = new Dictionary<string, UIAtlas>();

        public AtlasSplitCache()
        {
        }

        /// <summary>
        /// Runs only once. Each atlas gets a new GameObject named with the "_breaked" suffix, so
        /// AtlasSplitMan.IsDummyAtlas recognises it by the component's name.
        /// </summary>
        public void CreateDummyAtlas()
        {
            if (dummyAtlasCreated)
            {
                return;
            }
            dummyAtlasCreated = true;

            foreach (string atlasName in AtlasSplitMan.Instance.SplitAtlasNames)
            {
                GameObject go = new GameObject(atlasName + "_breaked");
                UIAtlas atlas = go.AddComponent<UIAtlas>();
                dummyAtlas.Add(atlasName, atlas);
            }
        }

        /// <summary>
        /// Throws if CreateDummyAtlas has not run or the name is not a configured split atlas.
        /// </summary>
        public UIAtlas GetDummyAtlas(string atlasName)
        {
            return dummyAtlas[atlasName];
        }

        /// <summary>
        /// The first store wins: a later Put for the same bundle is ignored and does not mark it
        /// again.
        /// </summary>
        public void Put(string breakedBundle, IBundleContent val)
        {
            if (breakedBundle == null)
            {
                throw new ArgumentNullException("breakedBundle");
            }
            if (val == null)
            {
                throw new ArgumentNullException("val");
            }
            if (storage.ContainsKey(breakedBundle))
            {
                return;
            }

            storage[breakedBundle] = val;
            Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(breakedBundle);
        }

        /// <summary>
        /// ForceUnload frees the AssetBundle that DirectBundleAsContent.Unload leaves alive. Keys
        /// are collected so storage can be emptied before UnloadBreakedBundle is called, and during
        /// those calls Contains already returns false for every key.
        /// </summary>
        public void Clear()
        {
            using (TempList<string> keys = TempList<string>.Alloc())
            {
                foreach (KeyValuePair<string, IBundleContent> entry in storage)
                {
                    IAtlasSplitHandle handle = entry.Value as IAtlasSplitHandle;
                    if (handle != null)
                    {
                        handle.ForceUnload();
                    }

                    string key = entry.Key;
                    keys.Add(key);
                    Singleton<ResourceManAsync>.Instance.UnmarkForPlaceholder(key);
                }

                storage.Clear();

                foreach (string key in keys)
                {
                    Singleton<ResourceManAsync>.Instance.UnloadBreakedBundle(key);
                }
            }
        }

        public bool Contains(string breakedBundle)
        {
            return storage.ContainsKey(breakedBundle);
        }

        /// <summary>
        /// Throws when the bundle is absent; AtlasSplitMan.GetLoadedIcon checks
        /// IsBreakedAtlasBundleLoaded before calling.
        /// </summary>
        public IBundleContent GetLoaded(string breakedBundle)
        {
            return storage[breakedBundle];
        }
    }
}
