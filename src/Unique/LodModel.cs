/*
 * Groups several Model instances of one asset behind a single object, one instance per level of
 * detail. Load requests each level through ModelManager and counts the loads still outstanding.
 * OnLoad rebinds every non-zero level onto the bones of the level-0 model (the skeleton), then
 * fires the callback once that count reaches zero. After that, Tick measures the distance from the
 * camera to the skeleton each frame and switches which level's game object is active. AttachChild
 * binds another LodModel's levels onto this skeleton, and Unload hands every level back to
 * ModelManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;

namespace Unique
{
    public class LodModel
    {
        /// <summary>
        /// Maps a level index to its model; level 0 is the skeleton the other levels bind to.
        /// </summary>
        Dictionary<int, Model> lods = new Dictionary<int, Model>();
        /// <summary>
        /// Invoked once from OnLoad when the last outstanding level finishes loading.
        /// </summary>
        private Action<LodModel> onLoaded;

        /// <summary>
        /// The level-0 object that SetModelActive toggles: the skeleton's SkinnedMeshRenderer
        /// object, or its root when it has none. It is set by DetachBone.
        /// </summary>
        private GameObject goOrignial;
        /// <summary>
        /// Number of levels still loading: -1 before Load, then counted down by OnLoad to 0.
        /// </summary>
        private int loadCount = -1;
        /// <summary>
        /// Highest level index (lods.Count - 1); Tick does nothing while it is 0.
        /// </summary>
        private int lodLevel;
        private int currentLevel = 0;
        private Model current;

        public bool Active = false;
        public int Layer = 0;

        public Model Current
        {
            get { return current; }
        }

        /// <summary>
        /// Returns the level-0 model, or null before Load or after Unload.
        /// </summary>
        public Model Skeleton
        {
            get
            {
                if (lods.ContainsKey(0))
                    return lods[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Allocates a fresh TempList on each read, so the caller must dispose it, as AttachChild
        /// does with using.
        /// </summary>
        public CALTAVIA.TempList<Model> Models
        {
            get
            {
                var result = CALTAVIA.TempList<Model>.Alloc();
                var iter = lods.GetEnumerator();
                while (iter.MoveNext())
                    result.Add(iter.Current.Value);
                return result;
            }
        }

        /// <summary>
        /// Falls back to FACE when there is no skeleton yet.
        /// </summary>
        public ModelType Part
        {
            get { return Skeleton != null
                    ? Skeleton.Info.Type : ModelType.FACE; }
        }

        public string Bundle
        {
            get { return Skeleton != null
                    ? Skeleton.Info.Model : ""; }
        }

        public bool IsLoaded
        {
            get
            {
                return Skeleton != null && loadCount == 0;
            }
        }

        /// <summary>
        /// The getter reads only the level-0 model, while the setter writes every level.
        /// </summary>
        public bool Visible
        {
            get
            {
                return current.Visible;
            }
            set
            {
                var iter = lods.GetEnumerator();
                while (iter.MoveNext())
                    iter.Current.Value.Visible = value;
            }
        }

        /// <summary>
        /// Returns a live enumerator over the level table.
        /// </summary>
        public Dictionary<int, Model>.Enumerator Iter
        {
            get { return lods.GetEnumerator(); }
        }

        public void Load(ResourceGameObjectTag tag, ModelInfo info, int layer, bool lod = true, bool usePool = true, Action<LodModel> callback = null, bool cloneMaterial = true)
        {
            currentLevel = 0;
            this.Layer = layer;
            onLoaded = callback;
            // Each CreateModel below adds one to this count and each OnLoad subtracts one, so the
            // count reaches 0 only when every requested level has reported back.
            loadCount = 0;

            if (lod && AppConfig.boot.use_lod)
            {
                int length = Config.modelconst.lod_level;
                for (int i = 0; i < length; ++i)
                {
                    string bundle = GetLodBundleName(info.Model, i);
                    // A level with no bundle of its own falls back to the base asset, so every
                    // index up to lod_level still gets a model.
                    if (CALTAVIA.Singleton<CALTAVIA.Unity.BundlePathMan>.Instance.CheckIsBundleExists(bundle))
                    {
                        ModelInfo t = info;
                        t.Model = bundle;
                        var model = ModelManager.Instance.CreateModel(tag, t, usePool, OnLoad, cloneMaterial);
                        // Records the base asset name on the model even though it loads from the
                        // level bundle.
                        model.Bundle = info.Model;
                        // Keeps the model hidden while it loads; OnLoad releases this lock.
                        model.LockVisible(false, true);
                        lods.Add(i, model);
                        loadCount++;
                    }
                    else
                    {
                        var model = ModelManager.Instance.CreateModel(tag, info, usePool, OnLoad, cloneMaterial);
                        model.LockVisible(false, true);
                        lods.Add(i, model);
                        loadCount++;
                    }
                }
            }
            else
            {
                var model = ModelManager.Instance.CreateModel(tag, info, usePool, OnLoad, cloneMaterial);
                model.LockVisible(false, true);
                lods.Add(0, model);
                loadCount = 1;
            }

            // Unload clears the table, so a later Load starts from an empty one.
            current = lods[0];
            lodLevel = lods.Count - 1;
            this.Active = true;
        }

        public void Tick(float deltaTime)
        {
            // Switching waits until every level has loaded and there is more than one level.
            if (!Active || !(lodLevel > 0 && loadCount == 0) || Skeleton == null)
                return;

            if (!AppConfig.boot.use_lod)
                return;

            FFVector3 cameraPos = Unique.Cameras.SmartCamera.Instance.GetPosition();
            FFVector3 modelPos = Skeleton.GetPosition();
            float distance = FFVector3.Distance(cameraPos, modelPos);
            // The chosen index can exceed lodLevel; GetModel then falls back to the nearest lower
            // model.
            SetLevelActive(GetLevelByDistance(distance));
        }

        public void Destroy()
        {
            Unload();
        }

        public void SetLayer(int layer)
        {
            var iter = lods.GetEnumerator();
            while (iter.MoveNext())
                iter.Current.Value.SetLayer(layer);
        }

        public void Unload()
        {
            var iter = lods.GetEnumerator();
            while (iter.MoveNext())
            {
                var model = iter.Current.Value;
                model.SetParent(null, false);
                ModelManager.Instance.DestroyModel(model);
                model = null;
            }
            lods.Clear();
        }

        /// <summary>
        /// Skinned children have all their levels bound to this skeleton. Other children only
        /// attach models that name an AttachBone, and each goes onto that bone.
        /// </summary>
        public void AttachChild(LodModel child)
        {
            if (child != null)
            {
                Model body = Skeleton;
                int length;
                if (child.Skeleton.IsSkinned)
                {
                    using (CALTAVIA.TempList<Model> childModels = child.Models)
                    {
                        length = childModels.Count;
                        for (int i = 0; i < length; ++i)
                        {
                            body.AttachSkinnedChild(childModels[i]);
                        }
                    }
                }
                else
                {
                    using (CALTAVIA.TempList<Model> childModels = child.Models)
                    {
                        length = childModels.Count;
                        for (int i = 0; i < length; ++i)
                        {
                            var childModel = childModels[i];
                            if (childModel != null && !ExtendedString.IsNullOrEmpty(childModel.Info.AttachBone))
                                body.AttachChildToBone(childModel, childModel.Info.AttachBone);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the entries in enumeration order and returns the exact level if found. Otherwise
        /// it returns the model just before the first key above the level, or the last model
        /// visited. For example, with keys 0 and 1, level 2 yields model 1.
        /// </summary>
        public Model GetModel(int level)
        {
            var iter = Iter;
            Model lastModel = Skeleton;
            while (iter.MoveNext())
            {
                if (iter.Current.Key == level)
                    return iter.Current.Value;
                else if (iter.Current.Key > level)
                    return lastModel;

                lastModel = iter.Current.Value;
            }

            return lastModel;
        }

        /// <summary>
        /// Returns the index of the first threshold greater than the distance. With thresholds [10,
        /// 20], a distance of 15 gives 1 and 25 gives 2.
        /// </summary>
        int GetLevelByDistance(float lodDistance)
        {
            float[] distances = Config.modelconst.lod_distance;
            for (int i = 0; i < distances.Length; ++i)
            {
                if (lodDistance < distances[i])
                    return i;
            }
            return distances.Length;
        }

        /// <summary>
        /// Runs once per created level, in whatever order the loads complete.
        /// </summary>
        void OnLoad(Model model)
        {
            --loadCount;
            Model skeleton = Skeleton;
            model.SetAnimationCullingType(AnimationCullingType.AlwaysAnimate);

            model.ReleaseLockVisible();
            if (Layer != -1)
                model.SetLayer(Layer);

            model.Visible = false;
            // A non-skeleton level that finishes after the skeleton is rebound and hidden at once.
            // One that finishes earlier is handled when the skeleton arrives.
            if (model != skeleton)
            {
                if (skeleton != null && skeleton.IsLoaded)
                {
                    ResetBone(model);
                    model._UnityGameObject.SetActiveEx(false);
                }
            }
            else
            {
                // The skeleton has arrived: record its render object, hide it, and rebind and hide
                // every other level onto its bones.
                DetachBone(model);
                var iter = lods.GetEnumerator();
                goOrignial.SetActiveEx(false);
                while (iter.MoveNext())
                {
                    if (iter.Current.Value != skeleton)
                    {
                        ResetBone(iter.Current.Value);
                        iter.Current.Value._UnityGameObject.SetActiveEx(false);
                    }
                }
            }

            if (loadCount == 0)
            {
                // Only level 0 is shown once loading completes, which matches currentLevel being
                // 0.
                goOrignial.SetActiveEx(true);
                if (onLoaded != null)
                    onLoaded(this);
            }
        }

        void SetModelActive(int level, bool active)
        {
            Model model = GetModel(level);
            // Level 0 toggles only the renderer object, so the skeleton's bones stay active. The
            // other levels are bound to those bones by ResetBone.
            if (level == 0)
            {
                if (goOrignial != null)
                    goOrignial.SetActiveEx(active);
            }
            else
                model._UnityGameObject.SetActiveEx(active);
        }

        void SetLevelActive(int level)
        {
            // Hides the old level before showing the new one, so only one level is visible at a
            // time.
            if (currentLevel == level)
                return;

            SetModelActive(currentLevel, false);
            SetModelActive(level, true);
            currentLevel = level;
        }

        /// <summary>
        /// Formats with the base name as {0} and level + 1 as {1}. For example, "{0}_lod{1}" with
        /// "hero" at level 0 gives "hero_lod1". The default "{0}_lod" ignores the level.
        /// </summary>
        public static string GetLodBundleName(string bundle, int level)
        {
            string format = "{0}_lod";
            if (Config.modelconst.lod_format != null && Config.modelconst.lod_format.Length > level)
                format = Config.modelconst.lod_format[level];
            return string.Format(format, bundle, level + 1);
        }

        /// <summary>
        /// Uses the configured threshold for the level, or 8 when none is configured.
        /// </summary>
        float GetLodDistance(int level)
        {
            if (Config.modelconst.lod_distance != null && Config.modelconst.lod_distance.Length > level)
                return Config.modelconst.lod_distance[level];
            return 8.0f;
        }

        void DetachBone(Model model)
        {
            goOrignial = model._UnityGameObject;
            SkinnedMeshRenderer skinnedMeshRenderer = goOrignial.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinnedMeshRenderer != null)
                goOrignial = skinnedMeshRenderer.gameObject;
        }

        /// <summary>
        /// Parents the model under the skeleton and makes its SkinnedMeshRenderer deform with the
        /// skeleton's bones, matching each bone by game object name.
        /// </summary>
        void ResetBone(Model model)
        {
            Model skeleton = Skeleton;
            skeleton.AttachChild(model);
            GameObject go = model._UnityGameObject;
            SkinnedMeshRenderer skinnedMeshRenderer = go.GetComponentInChildren<SkinnedMeshRenderer>(true);
            if (skinnedMeshRenderer != null)
            {
                List<Transform> target = new List<Transform>();
                for (int j = 0; j < skinnedMeshRenderer.bones.Length; j++)
                {
                    if (skinnedMeshRenderer.bones[j] != null)
                    {
                        target.Add(skeleton.GetBone(skinnedMeshRenderer.bones[j].gameObject.name));
                        model.SetBone(skinnedMeshRenderer.bones[j].gameObject.name, skeleton.GetBone(skinnedMeshRenderer.bones[j].gameObject.name));
                    }
                }
                // Null source bones are not copied, so the new array holds only the matched bones.
                skinnedMeshRenderer.bones = target.ToArray();

                Transform parent = skinnedMeshRenderer.transform.parent;
                if (parent != null)
                {
                    int childCount = parent.childCount;
                    // Hides sibling objects of the renderer, leaving only the skinned mesh
                    // visible.
                    for (int i = 0; i < childCount; i++)
                    {
                        Transform child = parent.GetChild(i);
                        if (child.gameObject != skinnedMeshRenderer.gameObject)
                            child.gameObject.SetActiveEx(false);
                    }
                }

                var sk = skeleton._UnityGameObject.GetComponentInChildren<SkinnedMeshRenderer>(true);
                // If the skeleton's renderer carries a StringHolder, the level's renderer gets a
                // copy of its content unless it already has one.
                if (sk != null && sk.gameObject.GetComponentInChildren<StringHolder>(true) != null)
                {
                    var sh = skinnedMeshRenderer.gameObject.GetComponentInChildren<StringHolder>(true);
                    if (sh == null)
                    {
                        sh = skinnedMeshRenderer.gameObject.AddComponent<StringHolder>();
                        sh.content = new string[sk.gameObject.GetComponentInChildren<StringHolder>(true).content.Length];
                        for (int i = 0; i < sk.gameObject.GetComponentInChildren<StringHolder>(true).content.Length; i++)
                        {
                            sh.content[i] = sk.gameObject.GetComponentInChildren<StringHolder>(true).content[i];
                        }
                    }
                }
            }
        }
    }
}
