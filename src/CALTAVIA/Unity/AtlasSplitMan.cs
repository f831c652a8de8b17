/*
 * Manages split UI atlases, where an atlas named X has its sprites shipped as separate textures in
 * a bundle named X plus "_breaked". It maps between the two names, requests those bundles through
 * ResourceManAsync, and fetches a sprite's main and alpha textures from the cached bundle. It also
 * pools masked transparent materials that those textures are set on. The shared Instance wraps one
 * AtlasSplitCache, which AbstractBundleLoader fills through SaveBreakedAtlas and checks through
 * IsBreakedAtlasBundleLoaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class AtlasSplitMan
    {
        public const string kPostfix = "_breaked";

        /// <summary>
        /// Shared with AbstractBundleLoader, AtlasSplitCache and DirectBundleAsContent.
        /// </summary>
        public static readonly AtlasSplitMan Instance = new AtlasSplitMan();

        private string[] _splitAtlasNames;
        private Shader cachedShader;
        private readonly AtlasSplitCache cache = new AtlasSplitCache();
        private readonly Stack<Material> cachedMaterial = new Stack<Material>();

        public AtlasSplitMan()
        {
        }

        /// <summary>
        /// Read from boot config on first use and kept once it is non-null.
        /// </summary>
        public string[] SplitAtlasNames
        {
            get
            {
                if (_splitAtlasNames == null)
                {
                    _splitAtlasNames = AppConfig.boot.atlas_split_names;
                }
                return _splitAtlasNames;
            }
        }

        public void CreateDummyAtlas()
        {
            cache.CreateDummyAtlas();
        }

        public UIAtlas GetDummyAtlas(string atlasName)
        {
            return cache.GetDummyAtlas(atlasName);
        }

        /// <summary>
        /// Judged only by the name suffix, which the placeholder atlases take from their GameObject
        /// name.
        /// </summary>
        public bool IsDummyAtlas(UIAtlas atlas)
        {
            return atlas != null && IsUITextureBundle(atlas.name);
        }

        /// <summary>
        /// An exact match against the configured split atlas names, which are the original names
        /// without the suffix.
        /// </summary>
        public bool IsBelongToBreakedBundle(string bundle)
        {
            foreach (string atlasName in SplitAtlasNames)
            {
                if (string.Equals(bundle, atlasName, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsUITextureBundle(string bundle)
        {
            if (string.IsNullOrEmpty(bundle))
            {
                return false;
            }
            return bundle.EndsWith(kPostfix, StringComparison.Ordinal);
        }

        /// <summary>
        /// For example, "icons_breaked" gives original "icons", and "icons", if configured, gives
        /// breaked "icons_breaked". Any other name gives false with both outputs null.
        /// </summary>
        public bool IsSplitAtlas(string atlasName, out string originalAtlasName, out string breakedAtlasName)
        {
            breakedAtlasName = null;
            originalAtlasName = null;

            if (string.IsNullOrEmpty(atlasName))
            {
                return false;
            }

            if (atlasName.EndsWith(kPostfix, StringComparison.Ordinal))
            {
                breakedAtlasName = atlasName;
                originalAtlasName = GetOriginnalBundleName(atlasName);
                return true;
            }

            if (IsBelongToBreakedBundle(atlasName))
            {
                breakedAtlasName = GetBreakedBundleName(atlasName);
                originalAtlasName = atlasName;
                return true;
            }

            return false;
        }

        public bool IsBreakedAtlasBundleLoaded(string breakedAtlasName)
        {
            return cache.Contains(breakedAtlasName);
        }

        public string GetBreakedBundleName(string atlasName)
        {
            return atlasName + kPostfix;
        }

        /// <summary>
        /// Assumes the suffix is present and strips its 8 characters.
        /// </summary>
        public string GetOriginnalBundleName(string breakedAtlasName)
        {
            return breakedAtlasName.Substring(0, breakedAtlasName.Length - kPostfix.Length);
        }

        /// <summary>
        /// Looked up once and cached; a null result is retried on the next call.
        /// </summary>
        private Shader GetShader()
        {
            if (cachedShader == null)
            {
                cachedShader = ShaderManager.Find("Hidden/Unlit/Transparent Colored Masked (TextureClip)", true);
            }
            return cachedShader;
        }

        /// <summary>
        /// Destroyed materials compare equal to null in Unity, so they are popped and discarded
        /// until a live one turns up. New materials carry the "0x_" prefix so AssetsAsContent
        /// spares them when unloading a type-1 bundle.
        /// </summary>
        public Material AllocMaterial()
        {
            while (cachedMaterial.Count > 0)
            {
                Material pooled = cachedMaterial.Pop();
                if (pooled != null)
                {
                    return pooled;
                }
            }

            Material material = new Material(GetShader());
            material.name = "0x_Temp";
            material.hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            return material;
        }

        /// <summary>
        /// Textures are cleared first so a pooled material holds no sprite texture.
        /// </summary>
        public void DeallocMaterial(Material mat)
        {
            if (mat != null)
            {
                mat.SetTexture(ShaderKeyCache.MainTexKey, null);
                mat.SetTexture(ShaderKeyCache.AlphaMaskKey, null);
                cachedMaterial.Push(mat);
            }
        }

        public void SaveBreakedAtlas(string breakedBundle, IBundleContent content)
        {
            cache.Put(breakedBundle, content);
        }

        /// <summary>
        /// Both the sprite texture and its "_alpha" partner must be present. Otherwise an error is
        /// logged and false is returned, with whichever texture was found left in its output.
        /// </summary>
        public bool GetLoadedIcon(string atlasName, string spriteName, out Texture2D mainTexture, out Texture2D alphaTexture)
        {
            mainTexture = null;
            alphaTexture = null;

            string breakedBundle = GetBreakedBundleName(atlasName);
            if (!IsBreakedAtlasBundleLoaded(breakedBundle))
            {
                return false;
            }

            IBundleContent content = cache.GetLoaded(breakedBundle);
            mainTexture = content.GetAsset(spriteName) as Texture2D;
            alphaTexture = content.GetAsset(spriteName + "_alpha") as Texture2D;
            if (mainTexture != null && alphaTexture != null)
            {
                return true;
            }

            LogMan.Error("@策划大大，图集中无法找到小碎图：{0}/{1}", new object[] { atlasName, spriteName });
            return false;
        }

        /// <summary>
        /// When the breaked bundle is already cached, the callback goes through
        /// PushLoadedSequential, and the atlas name stays marked as a placeholder until it has run.
        /// Otherwise the bundle is marked for atom loading, unused resources are unloaded, and the
        /// mark is lifted after the callback. The callback may be null.
        /// </summary>
        public void LoadOrGetAtlasBundle(string atlasName, Action callback)
        {
            string bundle = GetBreakedBundleName(atlasName);
            if (IsBreakedAtlasBundleLoaded(bundle))
            {
                Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(atlasName);
                Singleton<ResourceManAsync>.Instance.PushLoadedSequential(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                    Singleton<ResourceManAsync>.Instance.UnmarkForPlaceholder(atlasName);
                }, bundle);
            }
            else
            {
                Singleton<ResourceManAsync>.Instance.MarkLoadAtom(bundle);
                Singleton<ResourceManAsync>.Instance.UnloadUnusedAndLoadSequential(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                    Singleton<ResourceManAsync>.Instance.MarkUnloadAtom(bundle);
                });
            }
        }

        /// <summary>
        /// A missing texture gets the material destroyed instead of left half-set; Unity's Destroy
        /// takes effect at the end of the frame.
        /// </summary>
        public void SetUITexture(Material mat, Texture2D mainTexture, Texture2D alphaTexture)
        {
            if (mat == null)
            {
                return;
            }

            if (mainTexture == null)
            {
                LogMan.Warning("AtlasSplitMan SetUITexture failed: mainTexture is null", new object[0]);
                UnityEngine.Object.Destroy(mat);
            }
            else if (alphaTexture == null)
            {
                LogMan.Warning("AtlasSplitMan SetUITexture failed: alphaTexture is null", new object[0]);
                UnityEngine.Object.Destroy(mat);
            }
            else
            {
                mat.SetTexture(ShaderKeyCache.MainTexKey, mainTexture);
                mat.SetTexture(ShaderKeyCache.AlphaMaskKey, alphaTexture);
            }
        }

        /// <summary>
        /// Empties the bundle cache, which force-unloads the stored bundles, and empties the
        /// material pool.
        /// </summary>
        public void UnloadAll()
        {
            cache.Clear();
            cachedMaterial.Clear();
        }
    }
}
