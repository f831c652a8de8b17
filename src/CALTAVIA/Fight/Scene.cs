/*
 * Loads one fight scene from a SceneDataTemplate: the model prefab, an optional sky prefab, any
 * decoration prefabs and the lightmap data named by each lighting preset, all under one "scene"
 * root object. Load starts every request. Each completion callback stores its result, puts in a
 * debug or placeholder object when nothing came back, and calls _CheckLoadComplete. Only once
 * every part is in does that check apply the selected lightmap, static-batch the model and
 * decorations, set loaded and fire OnLightmapLoaded. UnLoad recycles the objects and marks the
 * scene destroyed, so later callbacks discard their objects and Load does nothing again.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using Unique;
using Metadata;
using UnityEngine;

// 绝对依赖
// 1. 场景模型           scene_01
// 2. 光照图	         lightmap_01
// 3. 天空盒	         skybox_01
//
// 非绝对依赖
// 4. 场景装饰件	     scene_deco_01, 可为空
namespace CALTAVIA.Fight
{
    /// <summary>场景</summary>
    public class Scene
    {
        /// <summary>
        /// Source of bundle names, transforms and lighting presets; the constructor asserts it is
        /// non-null.
        /// </summary>
        private readonly SceneDataTemplate template;
        /// <summary>
        /// Set only by _CheckLoadComplete once every part is in, and cleared by UnLoad.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// True once lightmap loading has finished or was not needed; until then
        /// ApplySceneLightMapData only remembers the chosen index.
        /// </summary>
        private bool lightMapLoaded;
        /// <summary>
        /// Parent of the model, sky and decorations; created by Load and destroyed by UnloadModel.
        /// </summary>
        private GameObject root;

        // 场景root
        // model - 绝对依赖, sky - 绝对依赖, decoration[] - 非绝对依赖
        private GameObject model;
        private GameObject sky;

        /// <summary>
        /// One slot per lighting preset, in the same order as template.lightRenders. A slot stays
        /// null when its preset names no lightmap or the data was not a SceneModelLightMapData.
        /// </summary>
        private SceneModelLightMapData[] lightMapDatas;

        /// <summary>
        /// Pairs a template entry with its spawned object; go stays null until that decoration's
        /// callback runs.
        /// </summary>
        class Decoration
        {
            public GameObject go;
            public SceneDecoration data;
        }

        /// <summary>
        /// Filled by LoadDecorations in template order, so the index a callback carries is the
        /// template index.
        /// </summary>
        private List<Decoration> decorations = new List<Decoration>();

        // 是否已Destroy
        private bool destroyed;

        // 当前设置的光照渲染器Index
        private int currentLightMapDataIndex = -1;
        
        public GameObject Root {
            get { return root; }
        }

        public Scene(SceneDataTemplate template)
        {
            Global.Assert(template != null);
            this.template = template;
        }

        /// <summary>
        /// Invoked by _CheckLoadComplete when the scene finishes loading, then set to null so it is
        /// not called twice.
        /// </summary>
        public Action<Scene> OnLightmapLoaded { get; set; }
        
        /// <summary>
        /// 开启关闭GFX
        /// </summary>
        /// <param name="enable"></param>
        public void EnableGfx(bool enable)
        {
            if (model == null)
                return;
            // Transform.Find searches only direct children unless given a path, so "lgfx" has to
            // sit directly under the model.
            var t = model.transform.Find("lgfx");
            if (t != null)
                t.SetActiveEx(enable);
        }
        
        public void SetVisible(bool visible)
        {
            if (model != null)
            {
                var t = Model.transform;
                // Only direct children are switched; deeper objects follow their parent's active
                // state.
                for (int i = 0; i < t.childCount; i++)
                {
                    var c = t.GetChild(i);
                    //如果是碰撞盒，跳过
                    if (c.name != "collider")
                        c.SetActiveEx(visible);
                }
            }
        }

        /// <summary>
        /// Visibility is read from the "location" child alone; with no model or no such child, the
        /// scene reports itself visible.
        /// </summary>
        public bool GetVisible()
        {
            if (model == null)
                return true;
            var l = model.transform.Find("location");
            return l == null || l.gameObject.activeSelf;
        }
        
        public GameObject Model
        {
            get { return model; }
        }

        // 场景模板
        public SceneDataTemplate Template
        {
            get { return template; }
        }

        // 场景资源是否已经加载和设置完毕
        public bool IsLoaded
        {
            get { return loaded; }
        }

        // 加载场景 (异步加载, 不会阻塞主线程)
        // oplist: 传递资源加载任务的list, 可传null
        // 传递null表示对资源加载过程没兴趣, 只是坐等结果即可
        // 如果传递non-null, 就把异步资源加载的任务添加到list中去
        public void Load(IList<IBundleLoadOperation> oplist)
        {
            // A destroyed scene cannot be loaded again, and a scene that is already loaded is left
            // as it is.
            if (destroyed || loaded)
                return;

            try {
                root = new GameObject("scene");

                // Each Load* returns null when there is nothing to wait for (already present,
                // debug interception, no sky bundle, no lightmaps), so oplist can receive null
                // entries.
                if (oplist != null) {
                    oplist.Add(LoadModel());
                    oplist.Add(LoadSky());
                    oplist.Add(LoadLightMap());
                    var decors = LoadDecorations();
                    for (int i = 0; i < decors.Count; ++i) {
                        oplist.Add(decors[i]);
                    }
                } else {
                    LoadModel();
                    LoadSky();
                    LoadLightMap();
                    LoadDecorations();
                }
            } catch (Exception) {
                // UnLoad marks the scene destroyed, so after a failure this object cannot be
                // loaded again, and pending callbacks discard their results.
                UnLoad();
                throw;
            }
        }

        // 销毁
        public void UnLoad()
        {
            UnloadModel();
            Singleton<SceneManager>.Instance.UnloadSceneLightMapData(this, 0, true);
            loaded = false;
            // From here on, every late load callback destroys or releases what it receives.
            destroyed = true;
        }

        // 光照渲染
        // GlobalSceneLight
        public int GetLightRendererCount()
        {
            return template.lightRenders.Count;
        }

        public LightRenderMetadata GetLightRendererMetadata(int index)
        {
            return template.lightRenders.GetItemEx(index);
        }

        /// <summary>
        /// Out-of-range indices are ignored. When the preset's data is loaded, it is applied to the
        /// model and its index remembered. While lightmaps are still loading, only the index is
        /// remembered, and _CheckLoadComplete applies it later. After loading, a null slot changes
        /// nothing.
        /// </summary>
        public void ApplySceneLightMapData(int index)
        {
            if (index < 0 || index >= template.lightRenders.Count)
                return;
            var data = lightMapDatas.GetItemEx(index);
            if (data != null)
            {
                currentLightMapDataIndex = index;
                GlobalLightMap.SetSceneLightmapData(data, Model);
            }
            else if(!lightMapLoaded)
                currentLightMapDataIndex = index;
        }

        /// <summary>
        /// Unloads the lightmap data named by the preset; with removeLightmap set, GlobalLightMap
        /// also removes that lightmap from the scene. Presets without a lightmap name are skipped.
        /// </summary>
        public void UnloadSceneLightMapData(int index, bool removeLightmap = false)
        {
            if (index < 0 || index >= template.lightRenders.Count)
                return;
            var lm = Template.lightRenders[index].Lightmap;
            if (!string.IsNullOrEmpty(lm))
            {
                GlobalLightMap.UnloadLightMapData(lm);
                if (removeLightmap)
                {
                    GlobalLightMap.RemoveSceneLightmap(lm);
                }
            }
        }   

        // 应用天空盒变换
        public void UpdateSky()
        {
            if (sky != null)
                template.skyTransfrom.Apply(sky.transform);
        }
        
        /// <summary>
        /// When the debug switch blocks scene resources, the callback runs at once with null, and
        /// each callback then falls back to the debug object.
        /// </summary>
        bool InterceptLoad(Action<GameObject> callback)
        {
            if (Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Scene)) {
                callback(null);
                return true;
            }
            return false;
        }

        IBundleLoadOperation LoadModel()
        {
            if (model != null) return null;

            // Only the model is required; sky and decorations may be absent.
            Global.Assert(!string.IsNullOrEmpty(template.bundle));

            if(InterceptLoad(_OnModelLoaded))
                return null;

            return PrefabPoolMan.Spawn(template.bundle, _OnModelLoaded, PrefabQuality.High);
        }

        IBundleLoadOperation LoadSky()
        {
            if (sky != null) return null;
            // Interception is checked before the sky name, so in that debug mode a sky object is
            // installed even when the template names none.
            if (InterceptLoad(_OnSkyLoaded))
                return null;

            if (!string.IsNullOrEmpty(template.skyBundle)) {
                return PrefabPoolMan.Spawn(template.skyBundle, _OnSkyLoaded, PrefabQuality.High);
            }
            return null;
        }

        List<IBundleLoadOperation> LoadDecorations()
        {
            var ops = new List<IBundleLoadOperation>();
            if (template.decorations != null) {
                for (int i = 0; i < template.decorations.Length; ++i) {
                    // Copy of i for the lambdas; a lambda that captured the for variable itself
                    // would see its final value.
                    int index = i;
                    // The entry is added before the request because an intercepted load runs the
                    // callback right away, and that callback reads decorations[index].
                    decorations.Add(new Decoration {data = template.decorations[i]});
                    if (InterceptLoad(pool => _OnDecorationLoaded(pool, index)))
                        continue;
                    ops.Add(PrefabPoolMan.Spawn(template.decorations[i].bundle, 
                        pool => _OnDecorationLoaded(pool, index), PrefabQuality.High));
                }
            }
            return ops;
        }

        IBundleLoadOperation LoadLightMap()
        {
            if (!lightMapLoaded){
                // The array is sized once to the preset count; presets without a lightmap keep a
                // null slot.
                if (lightMapDatas == null)
                   lightMapDatas = new SceneModelLightMapData[template.lightRenders.Count];
                using (var ops = TempList<IBundleLoadOperation>.Alloc())
                {
                    for (int i = 0; i < template.lightRenders.Count; i++)
                    {
                        // Every non-empty name gets its own request, even when several presets
                        // share a name.
                        if(!template.lightRenders[i].Lightmap.IsNullOrEmpty())
                        {
                            ops.Add(Singleton<ResourceManAsync>.Instance.LoadSoloObject(
                                template.lightRenders[i].Lightmap, _OnLightMapLoaded));         
                        }
                    }
                    // The separate requests are merged into one operation for the caller's list.
                    if (ops.Count > 0)
                        return Singleton<ResourceManAsync>.Instance.GetBundleLoadOperation(ops);
                }
            }
            // Reached when lightmaps were already loaded or no preset names one. Lightmaps count
            // as loaded, and the callback fires once the rest of the scene has completed.
            lightMapLoaded = true;
            _CheckLoadComplete();
            return null;
        }

        void _OnModelLoaded(GameObject go)
        {
            // A result that arrives after UnLoad is destroyed instead of being parented to the
            // removed root.
            if (destroyed) {
                go.Destroy();
                return;
            }
            
            model = go;
            // A null result is replaced by the debug object or by a plane named after the bundle,
            // so _CheckLoadComplete is not left waiting.
            if (model == null) {
                if (Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Scene)) {
                    model = Singleton<ResourceDebugMan>.Instance.DebugGameObject;
                } else {
                    LogMan.Error("场景文件{0}有问题", template.bundle);
                    model = GameObject.CreatePrimitive(PrimitiveType.Plane);
                    model.name = template.bundle + "_ghost";
                }
            }

            // Passing false keeps the prefab's local position, rotation and scale relative to
            // root.
            model.transform.SetParent(root.transform, false);

            // Applies the current graphics setting to the "lgfx" child as soon as the model
            // exists.
            EnableGfx(Singleton<DataRun>.Instance.graphics.sceneGfxSwitchOn);
            
            _CheckLoadComplete();
        }

        void _OnDecorationLoaded(GameObject go, int index)
        {
            if (destroyed) {
                go.Destroy();
                return;
            }

            var d = decorations[index];
            
            if (go != null)
                d.go = go;
            else {
                if (Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Scene)) {
                    d.go = Singleton<ResourceDebugMan>.Instance.DebugGameObject;
                } else {
                    LogMan.Crash("装饰文件{0}有问题", d.data.bundle);
                    d.go = new GameObject(d.data.bundle + " ghost");
                }
            }

            // The template transform is applied before parenting, and assigning parent keeps the
            // world pose.
            var trans = d.go.transform;
            d.data.transform.Apply(trans);
            trans.parent = root.transform;

            _CheckLoadComplete();
        }

        void _OnSkyLoaded(GameObject go)
        {
            if (destroyed) {
                go.Destroy();
                return;
            }
            
            sky = go;
            if (sky == null) {
                if (Singleton<ResourceDebugMan>.Instance.DontLoad(ResourceGameObjectTag.Scene)) {
                    sky = Singleton<ResourceDebugMan>.Instance.DebugGameObject;
                } else {
                    LogMan.Crash("天空盒文件{0}有问题", template.skyBundle);
                    sky = new GameObject(template.skyBundle + " ghost");
                }
            }
            
            var trans = sky.transform;

            // UpdateSky applies this same template transform again later.
            template.skyTransfrom.Apply(trans);
            trans.parent = root.transform;

            _CheckLoadComplete();
        }

        void _OnLightMapLoaded(UnityEngine.Object obj, string bundle)
        {
            // Data that arrives after destroy, or after lightmaps are already marked loaded, is
            // released with UnloadSoloObject instead of stored.
            if (destroyed || lightMapLoaded){
                Singleton<ResourceManAsync>.Instance.UnloadSoloObject(bundle);
                return;
            }
            
            for (var i = 0; i < template.lightRenders.Count; i++)
            {
                var lm = template.lightRenders[i].Lightmap;
                // Every preset naming this bundle gets the same object, so duplicate names share
                // one data object.
                if (lm == bundle )
                {
                    // An object of another type becomes null here and is logged, leaving the slot
                    // empty.
                    lightMapDatas[i] = obj as SceneModelLightMapData ;
                    if (lightMapDatas[i] == null)
                        LogMan.Error("加载场景{0}光照贴图{1}出错，不是SceneModelLightMapData数据", template.id, bundle);
                }
            }
            lightMapLoaded = true;
            _CheckLoadComplete();
        }

        /// <summary>
        /// An empty list counts as loaded.
        /// </summary>
        private bool _IsDecorationLoaded()
        {
            for (int i = 0; i < decorations.Count; ++i) {
                if (decorations[i].go == null) {
                    return false;
                }
            }
            return true;
        }

        // 检查所有资源是否真正都加载(并设置)完毕
        void _CheckLoadComplete()
        {
            // Needs the model, finished lightmaps, the sky when a sky bundle is named, and every
            // decoration. Example: with no sky bundle, no decorations and one lightmap preset, the
            // check passes on whichever of the model and lightmap callbacks runs second.
            // LoadLightMap also calls it during Load when there is nothing to load, and it passes
            // only if the model is already present.
            if (model != null && lightMapLoaded && 
                (template.skyBundle.IsNullOrEmpty() || sky != null) && _IsDecorationLoaded()) {
                // With no earlier ApplySceneLightMapData call, the first preset is used.
                if (currentLightMapDataIndex < 0)
                    currentLightMapDataIndex = 0;
                ApplySceneLightMapData(currentLightMapDataIndex);
                StaticBatchCurrentModel();
                StaticBatchDecoration();
                loaded = true;
                if (OnLightmapLoaded != null)
                {
                    OnLightmapLoaded(this);
                    OnLightmapLoaded = null;
                }                
            }
        }

        // 资源释放
        void UnloadModel()
        {
            // The position is reset before the model goes back to the pool.
            if (model != null) {
                model.transform.position = Vector3.zero;
                PrefabPoolMan.Recycle(template.bundle, model);
                model = null;
            }

            if (sky != null) {
                PrefabPoolMan.Recycle(template.skyBundle, sky);
                sky = null;
            }

            for (int i = 0; i < decorations.Count; ++i) {
                if (decorations[i].data != null) {
                    PrefabPoolMan.Recycle(decorations[i].data.bundle, decorations[i].go);
                }
            }
            decorations.Clear();

            root.Destroy();
            root = null;
        }

        /// <summary>
        /// When true, batching the model also releases its source meshes and bundle.
        /// </summary>
        public static bool removeBatchedSceneMesh = true;
        void StaticBatchCurrentModel()
        {
            // Both the template flag and the static staticBatching switch must be on.
            if (!template.staticBatching || !staticBatching)
                return;
            // GetComponentsInChildren skips inactive objects by default, so a "location" that has
            // been switched off is not found and nothing is batched.
            Transform location = FindChild(model.transform, "location");
            if (location != null)
            {
                StaticBatchingUtility.Combine(location.gameObject);
                // Static batching has copied the meshes into combined ones, so the originals can
                // be released.
                if (removeBatchedSceneMesh) RemoveSceneMeshAndBundle();
            }
        }

        /// <summary>
        /// Runs right after the model's "location" part was static-batched.
        /// </summary>
        void RemoveSceneMeshAndBundle()
        {
            // Remove all scene meshes in memory
            PrefabPoolMan.Unload(template.bundle);
            Singleton<ResourceManAsync>.Instance.MarkDetechClonedFromReference(template.bundle, model);

            // Only AtomDependent dependencies are handled. For those that can be unloaded and
            // whose name starts with "atlas", every Mesh asset is destroyed.
            // SkipAssetDestroyOnUnload is called on each AtomDependent dependency either way.
            foreach (var dep in Singleton<BundleDependency>.Instance.GetDepend(template.bundle)) {
                // Only remove the atom depends
                if (Singleton<BundlePathMan>.Instance.GetResourceType(dep) != ResourceType.AtomDependent) {
                    continue;
                }
                var content = BundleLoaderAsync.Instance.GetLoaded(dep);

                if (Singleton<ResourceManAsync>.Instance.CanUnloadBundle(dep) &&
                    dep.StartsWith("atlas")) {
                    foreach (var asset in content.DEBUG_GetAssets()) {
                        // Passing true lets DestroyImmediate destroy assets as well as scene
                        // objects.
                        if (asset is Mesh) UnityEngine.Object.DestroyImmediate(asset, true);
                    }
                }
                content.SkipAssetDestroyOnUnload();
            }
            {
                // Remove scene mesh
                var content = BundleLoaderAsync.Instance.GetLoaded(template.bundle);
                // The bundle's main asset is destroyed only when the bundle can be unloaded.
                if (Singleton<ResourceManAsync>.Instance.CanUnloadBundle(template.bundle))
                    UnityEngine.Object.DestroyImmediate(content.GetMainAsset(), true);
                content.SkipAssetDestroyOnUnload();
            }
            Singleton<ResourceManAsync>.Instance.UnloadUnused();
        }

        /// <summary>
        /// Checked only by StaticBatchCurrentModel; decorations are gated by their own batching
        /// flag alone.
        /// </summary>
        public static bool staticBatching = true;
        void StaticBatchDecoration()
        {
            for (int i = 0; i < decorations.Count; ++i){
                Decoration decoration = decorations[i];
                // Entries without data or without a loaded object are skipped.
                if (decoration != null && decoration.data != null
                    && decoration.go != null){
                    if (decoration.data.batching)
                        StaticBatchingUtility.Combine(decoration.go);
                }
            }
        }

        /// <summary>
        /// Searches transform itself and its active descendants, returning the first with exactly
        /// this name, or null.
        /// </summary>
        private static Transform FindChild(Transform transform, string childName)
        {
            Transform[] transforms = transform.GetComponentsInChildren<Transform>();

            foreach (Transform t in transforms) {
                if (t.name == childName) {
                    return t;
                }
            }

            return null;
        }
    }
}
