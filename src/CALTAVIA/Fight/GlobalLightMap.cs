/*
 * Keeps Unity's global lightmap array in step with one scene lightmap and a list of lightmaps
 * loaded from bundles for single prefabs. Slot 0 of LightmapSettings.lightmaps belongs to the
 * scene lightmap; slots 1 and up mirror UILoadedLightmapList, whose entries keep a fixed 1-based
 * Index even when earlier slots are freed. Prefab lightmaps load asynchronously by bundle name,
 * are shared between roots through per-lightmap object lists, and are applied to the renderers
 * under each root's "location" child by position. StripOffLightmap releases them, and every change
 * ends in ApplyLightmaps rebuilding the whole array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Fight;
using CALTAVIA.Unity;

namespace CALTAVIA.Fight
{
    public static class GlobalLightMap
    {
        /// <summary>
        /// Bundle-loaded lightmaps, occupying global slots 1 and up.
        /// </summary>
        private static UILoadedLightmapList uiLightmaps = new UILoadedLightmapList();
        /// <summary>
        /// The one scene lightmap, always placed in global slot 0.
        /// </summary>
        private static LoadedLightmap sceneLightmap = new LoadedLightmap();
        /// <summary>
        /// Name of the direct child under each root whose renderers receive lightmap data.
        /// </summary>
        public const string LocationObjectName = "location";

        /// <summary>
        /// 贴在即时表现 Prefab 上的光照贴图专用函数
        /// </summary>
        public static void LoadLightMapData(string bundle, GameObject root)
        {
            // Null or empty bundle names skip loading; otherwise the asset is applied in the load
            // callback, and a non-lightmap asset becomes null through the cast and is rejected by
            // CheckLightmapDataOperable.
            if (!string.IsNullOrEmpty(bundle))
                CALTAVIA.Unity.ResourceManAsync.Instance.LoadSoloObject(bundle,
                    (obj, path) => SetPrefabLightmapData(obj as SceneModelLightMapData, root, bundle));
        }

        public static void UnloadLightMapData(string bundle)
        {
            // Unloads the bundle only; uiLightmaps and renderer indices are left as they are,
            // unlike StripOffLightmap.
            CALTAVIA.Unity.ResourceManAsync.Instance.UnloadSoloObject(bundle);
        }

        /// <summary>
        /// 全局光照系统用的
        /// </summary>
        public static void SetSceneLightmapData(SceneModelLightMapData lightmapData, GameObject sceneRoot)
        {
            Texture2D lightmapTexture;
            List<LightMapModelData> lightmapModelDataList;
            Renderer[] renderers;

            if (!CheckLightmapDataOperable(lightmapData, sceneRoot, out lightmapTexture, out lightmapModelDataList,
                out renderers))
            {
                // Reached when data, root, texture or model list is missing; the logged name is
                // the texture's, else the root's, else "null".
                LogMan.Error("@阿明，模型和光照贴图 {0} renderer数量不一致，需要重新导出",
                    lightmapTexture == null ? sceneRoot == null ? "null" : sceneRoot.name : lightmapTexture.name);
                return;
            }

            SetSceneLightmap(lightmapTexture);
            // All scene renderers point at slot 0, the scene lightmap's slot.
            ApplyRendererLightmapProperties(lightmapModelDataList, renderers, 0);
        }

        /// <summary>
        /// 给即时表现用的
        /// </summary>
        public static void SetPrefabLightmapData(SceneModelLightMapData lightmapData, GameObject sceneRoot,
            string bundleName)
        {
            Texture2D lightmapTexture;
            List<LightMapModelData> lightmapModelDataList;
            Renderer[] renderers;

            if (!CheckLightmapDataOperable(lightmapData, sceneRoot, out lightmapTexture, out lightmapModelDataList,
                out renderers))
            {
                return;
            }

            // Entries are shared by bundle name, so a second prefab from the same bundle reuses
            // the existing entry and slot instead of adding another.
            int lightmapIndex = AddUiModelLightmap(lightmapData.lightMapTexture, bundleName, sceneRoot);
            ApplyRendererLightmapProperties(lightmapModelDataList, renderers, lightmapIndex);

            // After indices are set, renderers under "location" are static-batched; a "nocombine"
            // child is first moved to location's parent, keeping its world pose, so it is left out
            // of the batch.
            Transform locationObject = sceneRoot.transform.Find(LocationObjectName);
            if (locationObject != null)
            {
                Transform nocombine = locationObject.Find("nocombine");
                if (nocombine != null)
                {
                    nocombine.SetParent(locationObject.parent, true);
                }

                StaticBatchingUtility.Combine(locationObject.gameObject);
            }
        }

        public static void ApplyPrefabLightmap(string lightmapBundle, GameObject root)
        {
            Global.Assert(root != null);
            Global.Assert(!string.IsNullOrEmpty(lightmapBundle));

            LoadLightMapData(lightmapBundle, root);
        }

        public static void RemoveSceneLightmap(string lightMapName)
        {
            // The texture is cleared only when its name matches; ApplyLightmaps still runs in
            // either case.
            if (sceneLightmap.LightmapTexture != null && sceneLightmap.LightmapTexture.name == lightMapName)
            {
                sceneLightmap.LightmapTexture = null;
            }
            ApplyLightmaps();
        }

        public static void StripOffLightmap(GameObject root)
        {
            var locationGameObject = GetLocationGameObject(root);
            if (locationGameObject == null)
            {
                return;
            }

            var renderers = locationGameObject.GetComponentsInChildren<Renderer>();
            // One flag per UI slot plus slot 0; with 3 UI lightmaps the flags cover 0 to 3, and a
            // renderer index of 0, -1 or 5 is skipped.
            var usedIndex = new bool[uiLightmaps.Count + 1];
            int i, n;
            for (i = 0, n = renderers.Length; i < n; ++i)
            {
                var r = renderers[i];
                if (r.lightmapIndex <= 0 || r.lightmapIndex >= usedIndex.Length)
                {
                    continue;
                }

                usedIndex[r.lightmapIndex] = true;
            }

            for (i = 0, n = usedIndex.Length; i < n; ++i)
            {
                if (!usedIndex[i])
                {
                    continue;
                }

                // The indexer takes the 1-based global slot, matching the renderer's
                // lightmapIndex.
                var lightmap = uiLightmaps[i];
                if (lightmap == null)
                {
                    continue;
                }

                // Each lightmap used under this root releases the root once; renderer
                // lightmapIndex values are not changed.
                RemoveLightFromObject(lightmap, root);
            }

            ApplyLightmaps();
        }

        private static bool CheckLightmapDataOperable(SceneModelLightMapData lightmapData, GameObject root,
            out Texture2D lightmapTexture, out List<LightMapModelData> lightmapModelDataList, out Renderer[] renderers)
        {
            lightmapTexture = null;
            lightmapModelDataList = null;
            renderers = null;
            // Each out value stays null until its step is reached, so a false result can leave the
            // texture set but the other outputs null.
            if (lightmapData == null)
            {
                LogMan.Warning("Null argument: lightmapData. root name = " + (root == null ? "null" : root.name));
                return false;
            }

            if (root == null)
            {
                LogMan.Warning("Null argument: root. lightmap name = " + lightmapData.name);
                return false;
            }

            lightmapTexture = lightmapData.lightMapTexture;
            lightmapModelDataList = lightmapData.modelLightMapInfoList;
            if (lightmapTexture == null)
            {
                LogMan.Warning("No lightmap texture found. root name = " + root.name + ", lightmap name = " +
                               lightmapData.name);
                return false;
            }

            if (lightmapModelDataList == null)
            {
                LogMan.Warning("No model data found. root name = " + root.name + ", lightmap name = " + lightmapData.name);
                return false;
            }

            var transform = GetLocationGameObject(root);

            // A root without a "location" child yields no renderers, which only triggers the count
            // warning below when the model list is non-empty.
            renderers = transform == null ? new Renderer[0] : transform.GetComponentsInChildren<Renderer>();

            int rendererCount = renderers == null ? 0 : renderers.Length;
            int modelDataCount = lightmapModelDataList.Count;

            // A count mismatch only warns and still returns true; ApplyRendererLightmapProperties
            // then pairs items by position up to the smaller count.
            if (renderers == null || renderers.Length != lightmapModelDataList.Count)
            {
                LogMan.Warning("Number inconsistency: Trying to apply {0} LightMapModelData(s) to {1} Renderer(s).",
                    modelDataCount, rendererCount);
            }

            return true;
        }

        /// <summary>
        /// For the very first big piece in the scene. There is only one.
        /// </summary>
        private static int SetSceneLightmap(Texture2D lightmap)
        {
            // If missing, the entry is recreated with Index 0; the scene lightmap always answers
            // slot 0.
            if (sceneLightmap == null)
            {
                sceneLightmap = new LoadedLightmap();
                sceneLightmap.Index = 0;
            }

            sceneLightmap.LightmapTexture = lightmap;
            ApplyLightmaps();

            return 0; // idx
        }

        /// <summary>
        /// For UI & a magic-cloud-map thing's smaller pieces in the scene. These can be multiple.
        /// </summary>
        private static int AddUiModelLightmap(Texture2D attachedLightmap, string bundleName, GameObject root)
        {
            // If the bundle is already tracked, the stored texture is kept and attachedLightmap is
            // not used.
            var lightMap = uiLightmaps.Locate(bundleName);
            if (lightMap == null)
            {
                lightMap = new LoadedLightmap();
                lightMap.LightmapTexture = attachedLightmap;
                lightMap.BundleName = bundleName;
                uiLightmaps.Add(lightMap);
            }

            // A root is recorded once per lightmap, so NumberOfObjectsShoneOn counts distinct
            // roots.
            if (!lightMap.IsShiningOnObject(root))
            {
                lightMap.ShineOnObject(root);
            }

            ApplyLightmaps();

            return lightMap.Index;
        }

        private static void ApplyLightmaps()
        {
            // UI entries land at positions 1..n: scene texture S with UI list [A, null, C] gives
            // [S, A, null, C].
            var uiLightData = uiLightmaps.ToArray();
            var sceneLightData = sceneLightmap == null ? null : sceneLightmap.WrapToLightmapData();

            var finalLightData = new LightmapData[uiLightData.Length + 1];
            finalLightData[0] = sceneLightData;
            if (uiLightData.Length != 0)
            {
                // When slot 0 has no texture and the first UI slot is filled, slot 0 takes that
                // texture: no scene lightmap with list [A] gives [A, A].
                if ((finalLightData[0] == null || finalLightData[0].lightmapFar == null) && uiLightData[0] != null)
                {
                    finalLightData[0] = new LightmapData {lightmapFar = uiLightData[0].lightmapFar};
                }

                Array.Copy(uiLightData, 0, finalLightData, 1, uiLightData.Length);
            }

            // Non-directional mode matches the data built here, which sets only lightmapFar.
            LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
            LightmapSettings.lightmaps = finalLightData;
        }

        private static Transform GetLocationGameObject(GameObject root)
        {
            if (root == null)
            {
                return null;
            }
            // A plain name finds direct children only, so a deeper "location" object is not found.
            return root.transform.FindChild(LocationObjectName);
        }

        private static void ApplyRendererLightmapProperties(List<LightMapModelData> propertiesList, Renderer[] renderers,
            int lightmapIndex)
        {
            int renderersCount = renderers == null ? 0 : renderers.Length;
            int actualCount = propertiesList == null ? 0 : propertiesList.Count;
            // Pairs by position up to the smaller count: 5 renderers and 3 items update only the
            // first 3 renderers.
            int actualLength = renderersCount < actualCount ? renderersCount : actualCount;

            for (int i = 0; i < actualLength; i++)
            {
                var propertiesItem = propertiesList[i];
                // Null items or a negative stored index leave the renderer untouched; otherwise
                // the slot passed in is used, not the stored index.
                if (propertiesItem == null || propertiesItem.index < 0)
                {
                    continue;
                }

                var render = renderers[i];
                render.lightmapIndex = lightmapIndex;
                render.lightmapScaleOffset = propertiesItem.lightmapScaleOffset;
            }
        }

        private static void RemoveLightFromObject(LoadedLightmap lightmap, GameObject root)
        {
            lightmap.BlackOutObject(root);
            // The bundle is unloaded on each call, while the entry leaves the list only once no
            // root references it.
            CALTAVIA.Unity.ResourceManAsync.Instance.UnloadSoloObject(lightmap.BundleName);

            if (lightmap.NumberOfObjectsShoneOn <= 0)
            {
                uiLightmaps.Remove(lightmap);
            }
        }

        /// <summary>
        /// Wraps a list whose position p holds the lightmap for global slot p + 1; freed positions
        /// hold null so later entries keep their slots.
        /// </summary>
        private class UILoadedLightmapList
        {
            private List<LoadedLightmap> list;

            public UILoadedLightmapList()
            {
                list = new List<LoadedLightmap>();
            }

            public int Count
            {
                get { return list.Count; }
            }

            public LoadedLightmap this[int index]
            {
                get
                {
                    // Converts the global slot to a list position: slot 1 reads list[0], while
                    // slot 0 or a slot past the end gives null.
                    --index;
                    if (index < 0 || index >= list.Count)
                    {
                        return null;
                    }

                    return list[index];
                }
            }

            public void Add(LoadedLightmap lightmap)
            {
                // Reuses the first freed position: with [A, null, C] the new entry goes to
                // position 1 and gets Index 2.
                int nilIndex = FindNext();
                if (nilIndex >= 0)
                {
                    list[nilIndex] = lightmap;
                    lightmap.Index = nilIndex + 1;
                    return;
                }

                list.Add(lightmap);
                // Appended at position Count - 1, so its 1-based Index equals the new Count.
                lightmap.Index = list.Count; // +1 -1
            }

            public void Remove(LoadedLightmap lightmap)
            {
                // The slot is cleared rather than removed, so later entries keep their positions and
                // their stored Index.
                int idx = list.IndexOf(lightmap);
                if (idx >= 0)
                {
                    list[idx] = null;
                }
                // Removing C from [A, null, C] leaves [A]; removing B from [A, B, C] leaves [A,
                // null, C].
                LoseTrailingNulls();
            }

            public LoadedLightmap Locate(string bundleName)
            {
                int n = list.Count;
                for (int i = 0; i < n; ++i)
                {
                    var c = list[i];
                    if (c == null)
                    {
                        continue;
                    }

                    // Returns the first match, so at most one entry per bundle name is found.
                    if (c.BundleName == bundleName)
                    {
                        return c;
                    }
                }

                return null;
            }

            public LightmapData[] ToArray()
            {
                int n = list.Count;
                // Freed positions stay null in the array, so array position i still matches Index
                // i + 1.
                var arr = new LightmapData[n];
                for (int i = 0; i < n; ++i)
                {
                    var lm = list[i];
                    if (lm == null)
                    {
                        continue;
                    }

                    arr[i] = lm.WrapToLightmapData();
                }

                return arr;
            }

            private int FindNext()
            {
                int n = list.Count;
                for (int i = 0; i < n; ++i)
                {
                    if (list[i] == null)
                    {
                        return i;
                    }
                }

                return -1;
            }

            private void LoseTrailingNulls()
            {
                for (int i = list.Count - 1; i >= 0; --i)
                {
                    if (list[i] != null)
                    {
                        return;
                    }

                    list.RemoveAt(i);
                }
            }
        }

        private class LoadedLightmap
        {
            /// <summary>
            /// Roots currently lit by this lightmap; BlackOutObject removes one occurrence.
            /// </summary>
            private List<GameObject> shoneOnObjects;

            public LoadedLightmap()
            {
                shoneOnObjects = new List<GameObject>();
            }

            public int Index { get; set; }

            public string BundleName { get; set; }

            public Texture2D LightmapTexture { get; set; }

            public int NumberOfObjectsShoneOn
            {
                get { return shoneOnObjects.Count; }
            }

            public void ShineOnObject(GameObject go)
            {
                shoneOnObjects.Add(go);
            }

            public void BlackOutObject(GameObject go)
            {
                shoneOnObjects.Remove(go);
            }

            public bool IsShiningOnObject(GameObject go)
            {
                return shoneOnObjects.Contains(go);
            }

            public LightmapData WrapToLightmapData()
            {
                // Only the far (colour) texture is set, matching the non-directional mode chosen
                // in ApplyLightmaps.
                return new LightmapData
                {
                    lightmapFar = this.LightmapTexture,
                };
            }
        }
    }
}
