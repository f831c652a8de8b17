/*
 * Serves a bundle's assets straight from its open AssetBundle, loading each asset by name on
 * request, with an optional MainBundleContent supplying the main asset. Breaked UI texture bundles
 * ignore Unload and are freed only through ForceUnload from AtlasSplitCache.Clear.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Unity
{
    internal class DirectBundleAsContent : IBundleContent, IAtlasSplitHandle
    {
        private readonly string bundle;
        private AssetBundle assetBundle;
        private CALTAVIA.Game.MainBundleContent main;
        private bool skipAssetDestroyOnUnload;

        public DirectBundleAsContent(string bundle, AssetBundle ab, CALTAVIA.Game.MainBundleContent main)
        {
            this.bundle = bundle;
            assetBundle = ab;
            this.main = main;
        }

        /// <summary>
        /// Global and UI texture bundles are stored without a MainBundleContent, so this throws
        /// NotSupportedException for them.
        /// </summary>
        public Object GetMainAsset()
        {
            if (main != null)
            {
                return main.asset;
            }
            throw new NotSupportedException();
        }

        public Object GetAsset(string name)
        {
            Object asset = assetBundle.LoadAsset(name);
            return asset;
        }

        public Object[] DEBUG_GetAssets()
        {
            return assetBundle.LoadAllAssets();
        }

        public void Unload()
        {
            if (AtlasSplitMan.Instance.IsUITextureBundle(bundle))
            {
                return;
            }

            if (!skipAssetDestroyOnUnload)
            {
                if (main != null)
                {
                    Object.DestroyImmediate(main, true);
                }
                if (assetBundle != null)
                {
                    assetBundle.Unload(true);
                }
            }
            main = null;
            assetBundle = null;
        }

        /// <summary>
        /// Unloads the AssetBundle at once while keeping the objects already loaded from it, and
        /// makes a later Unload destroy nothing.
        /// </summary>
        public void SkipAssetDestroyOnUnload()
        {
            skipAssetDestroyOnUnload = true;
            if (assetBundle != null)
            {
                assetBundle.Unload(false);
                assetBundle = null;
            }
        }

        void IAtlasSplitHandle.ForceUnload()
        {
            if (assetBundle != null)
            {
                assetBundle.Unload(true);
                assetBundle = null;
            }
        }
    }
}
