/*
 * Holds a bundle's assets after they have been pulled out of the AssetBundle: an optional main
 * asset plus a map from asset name to object. Lookups go through that map, and Unload destroys
 * every held object unless SkipAssetDestroyOnUnload was called first. Destruction depends on type:
 * atlases lose their material and textures, light-map data loses its texture, fonts take their
 * atlas with them, and GameObjects have their renderers' shared materials destroyed according to
 * bundleType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using SceneModelLightMapData = CALTAVIA.Fight.SceneModelLightMapData;

namespace CALTAVIA.Unity
{
    internal class AssetsAsContent : IBundleContent
    {
        private Object mainAsset;
        private Dictionary<string, Object> assetMap;
        /// <summary>
        /// 0 destroys every renderer material on unload. 1 spares materials named with the "0x_"
        /// prefix that AtlasSplitMan gives its pooled materials. Any other value spares all of
        /// them.
        /// </summary>
        public int bundleType;
        private bool skipAssetDestroyOnUnload = false;

        /// <summary>
        /// Null entries, unnamed entries and ComplexDependBundleContent entries are skipped, and
        /// two assets with the same name throw. The main asset is stored apart and is in the map
        /// only if it also appears in assets.
        /// </summary>
        public AssetsAsContent(string bundle, Object mainAsset, Object[] assets)
        {
            if (assets != null && assets.Length != 0)
            {
                assetMap = new Dictionary<string, Object>(assets.Length, StringComparer.Ordinal);
                foreach (Object asset in assets)
                {
                    if (asset == null || string.IsNullOrEmpty(asset.name))
                    {
                        continue;
                    }
                    if (asset is CALTAVIA.Game.ComplexDependBundleContent)
                    {
                        continue;
                    }
                    if (assetMap.ContainsKey(asset.name))
                    {
                        Object existing = assetMap[asset.name];
                        throw new Exception(string.Format("包 {0} 内包含同名资源！ {1}[{2}]  {3}[{4}]",
                            new object[] { bundle, existing, existing.GetType(), asset, asset.GetType() }));
                    }
                    assetMap.Add(asset.name, asset);
                }
            }
            this.mainAsset = mainAsset;
        }

        public Object GetMainAsset()
        {
            if (mainAsset != null)
            {
                return mainAsset;
            }
            return null;
        }

        public Object GetAsset(string name)
        {
            // Under debug loading, a main asset named "debug_share" answers every name.
            if (AppConfig.boot.debug_load)
            {
                if (mainAsset != null && mainAsset.name == "debug_share")
                {
                    return mainAsset;
                }
            }

            // No map exists when the constructor got no assets, so every lookup then gives null.
            if (assetMap == null)
            {
                return null;
            }

            Object asset;
            assetMap.TryGetValue(name, out asset);
            return asset;
        }

        public Object[] DEBUG_GetAssets()
        {
            if (assetMap == null)
            {
                return null;
            }
            return assetMap.Values.ToArray();
        }

        /// <summary>
        /// References are dropped even when destruction is skipped, so the wrapper holds nothing
        /// afterwards.
        /// </summary>
        public void Unload()
        {
            if (!skipAssetDestroyOnUnload)
            {
                if (assetMap != null)
                {
                    foreach (KeyValuePair<string, Object> entry in assetMap)
                    {
                        DestroyAssetImpl(entry.Value);
                    }
                }
                DestroyAssetImpl(mainAsset);
            }
            assetMap = null;
            mainAsset = null;
        }

        public void SkipAssetDestroyOnUnload()
        {
            skipAssetDestroyOnUnload = true;
        }

        /// <summary>
        /// Type-specific cleanup runs first, then the object itself is destroyed. Animation clips
        /// are the exception: they are destroyed only once ResourceReleaseMan reports done.
        /// </summary>
        private void DestroyAssetImpl(Object asset)
        {
            if (asset == null)
            {
                return;
            }

            if (asset is UIAtlas)
            {
                DestroyUIAtlas((UIAtlas)asset);
            }
            else if (asset is SceneModelLightMapData)
            {
                SceneModelLightMapData lightMapData = (SceneModelLightMapData)asset;
                if (lightMapData.lightMapTexture != null)
                {
                    Object.DestroyImmediate(lightMapData.lightMapTexture, true);
                }
                lightMapData.lightMapTexture = null;
                lightMapData.modelLightMapInfoList = null;
            }
            else if (asset is UIFont)
            {
                UIFont font = asset as UIFont;
                // A font's atlas goes through this same path, so its material and textures are
                // freed before the font object is destroyed.
                DestroyAssetImpl(font.atlas);
            }
            else if (asset is GameObject)
            {
                DestroyGameObject(asset as GameObject);
            }

            if (asset is AnimationClip)
            {
                if (ResourceReleaseMan.Instance.isDone)
                {
                    Object.DestroyImmediate(asset, true);
                }
            }
            else
            {
                Object.DestroyImmediate(asset, true);
            }
        }

        private void DestroyGameObject(GameObject go)
        {
            // Includes inactive children. Only materials are destroyed here; their textures are
            // left alone.
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
            if (renderers == null)
            {
                return;
            }

            foreach (Renderer renderer in renderers)
            {
                if (renderer == null)
                {
                    continue;
                }

                Material[] materials = renderer.sharedMaterials;
                if (materials == null)
                {
                    continue;
                }

                foreach (Material material in materials)
                {
                    if (material == null)
                    {
                        continue;
                    }

                    // Reads as bundleType == 0 || (bundleType == 1 && the name lacks the prefix).
                    // So in a type-1 bundle, a "0x_Temp" material from AtlasSplitMan's pool
                    // survives.
                    if (bundleType == 0 || bundleType == 1 && !material.name.StartsWith("0x_", StringComparison.Ordinal))
                    {
                        DestroyMaterial(material, false);
                    }
                }
            }
        }

        private void DestroyMaterial(Material mat, bool destroyTexture)
        {
            if (mat == null)
            {
                return;
            }

            // Each texture lookup has its own empty catch, so a failure on the main texture still
            // lets the alpha mask be tried and the material be destroyed.
            if (destroyTexture)
            {
                try
                {
                    if (mat.HasProperty(ShaderKeyCache.MainTexKey))
                    {
                        Texture mainTexture = mat.GetTexture(ShaderKeyCache.MainTexKey);
                        if (mainTexture != null)
                        {
                            Object.DestroyImmediate(mainTexture, true);
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    if (mat.HasProperty(ShaderKeyCache.AlphaMaskKey))
                    {
                        Texture alphaTexture = mat.GetTexture(ShaderKeyCache.AlphaMaskKey);
                        if (alphaTexture != null)
                        {
                            Object.DestroyImmediate(alphaTexture, true);
                        }
                    }
                }
                catch
                {
                }
            }

            Object.DestroyImmediate(mat, true);
        }

        private void DestroyUIAtlas(UIAtlas atlas)
        {
            if (CALTAVIA.Game.UIUnifiedIcon.PrintDebugInfo)
            {
                LogMan.StackDebugLog("DestroyAssetImpl destroy atlas {0}", new object[] { atlas.name });
            }

            // Atlases are the only case that destroys textures along with the material. The
            // reference is cleared afterwards so the atlas no longer points at the destroyed
            // material.
            Material material = atlas.spriteMaterial;
            if (material != null)
            {
                DestroyMaterial(material, true);
            }
            atlas.spriteMaterial = null;
        }
    }
}
