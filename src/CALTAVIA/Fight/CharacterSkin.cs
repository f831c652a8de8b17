/*
 * Builds a character's appearance from one main LodModel plus part LodModels and loads them
 * asynchronously, counting loads in flight so IsLoaded turns true only when every model has
 * finished. Replaced models are parked in removeList and unloaded only after all pending loads
 * complete, so the old parts are kept until the new set is ready. Load callbacks attach each child
 * to the main model in whichever order the loads finish. Once loaded, it forwards animation,
 * visibility, layer, tick and material calls to the models or to the main model's Skeleton.
 */
using Unique;
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Fight {
    public class CharacterSkin {
        /// <summary>
        /// Main model; its Skeleton carries animation and GFX actions, and children are attached to
        /// it once it has loaded.
        /// </summary>
        private LodModel main = null;
        /// <summary>
        /// Part models, at most one per Part value, because LoadChildModel evicts any child of the
        /// same Part first.
        /// </summary>
        private readonly List<LodModel> children = new List<LodModel>();
        /// <summary>
        /// Raised by LoadModel before each load starts and lowered by OnModelLoaded; IsLoaded stays
        /// false while it is above zero.
        /// </summary>
        private int loadingCount = 0;
        public Unique.ResourceGameObjectTag tag;
        public bool usePrefabPool;
        /// <summary>
        /// Layer handed to every new load and reapplied by SetLayer.
        /// </summary>
        private int layer;
        /// <summary>
        /// Called from OnModelLoaded whenever a load finishes and leaves the skin fully loaded, so
        /// it can fire more than once across successive part swaps.
        /// </summary>
        private Action<CharacterSkin> onLoaded;
        /// <summary>
        /// Models that were replaced and still wait to be unloaded; being a set, adding the same
        /// model twice (or null) leaves a single entry.
        /// </summary>
        private HashSet<LodModel> removeList = new HashSet<LodModel>();
        /// <summary>
        /// Set by Load from the skin data; C_None makes Combine do nothing.
        /// </summary>
        public CombineType combineType;

        public CharacterSkin(Unique.ResourceGameObjectTag tag, bool usePrefabPool, int layer, System.Action<CharacterSkin> onLoaded) {
            this.usePrefabPool = usePrefabPool;
            this.layer = layer;
            this.onLoaded = onLoaded;
            this.tag = tag;
        }

        public Model MainModel {
            get { return main.Skeleton; }
        }

        /// <summary>
        /// Gathers the models of main and then of every child into a pooled TempList that the
        /// caller must dispose, which is why every caller wraps it in using. Main must be set
        /// before this runs.
        /// </summary>
        private TempList<Model> Models {
            get {
                var models = TempList<Model>.Alloc();
                // main models
                using(var mlist = main.Models) {
                    for(int i = 0; i < mlist.Count; ++i) {
                        models.AddIfNotNullEx(mlist[i]);
                    }
                }
                // children lod models
                for(int i = 0; i < children.Count; ++i) {
                    using(var mlist = children[i].Models) {
                        for(int j = 0; j < mlist.Count; ++j) {
                            models.AddIfNotNullEx(mlist[j]);
                        }
                    }
                }
                return models;
            }
        }


        /// <summary>
        /// Like Models but only from children whose skeleton type is one of the three weapon types;
        /// the main model is never included.
        /// </summary>
        private TempList<Model> WeaponModels {
            get {
                var weaponModels = TempList<Model>.Alloc();
                for(int i = 0; i < children.Count; ++i) {
                    if(children[i].Skeleton.Info.Type == ModelType.WEAPON_HANDS
                        || children[i].Skeleton.Info.Type == ModelType.WEAPON_LEFT_HAND
                        || children[i].Skeleton.Info.Type == ModelType.WEAPON_RIGHT_HAND) {
                        using(var mlist = children[i].Models) {
                            for(int j = 0; j < mlist.Count; ++j) {
                                weaponModels.AddIfNotNullEx(mlist[j]);
                            }
                        }
                    }
                }
                return weaponModels;
            }
        }



        /// <summary>
        /// True only when main exists and is loaded, no load is in flight, and every child reports
        /// loaded. Example: main loaded, loadingCount 0, but one of two children still loading
        /// gives false.
        /// </summary>
        public bool IsLoaded {
            get {
                bool load = (main != null) && main.IsLoaded && loadingCount == 0;
                if(load) {
                    for(int i = 0; i < children.Count; ++i) {
                        if(!children[i].IsLoaded) {
                            load = false;
                            break;
                        }
                    }
                }
                return load;
            }
        }

        /// <summary>
        /// Loads the main model first and then one child per entry in parts, all with the same
        /// useLod flag.
        /// </summary>
        public void Load(Client.Character.DataCharacterSkin skin) {
            combineType = skin.model.combineType;
            LoadMainModel(skin.model.main, skin.model.useLod);
            foreach(var m in skin.model.parts) {
                LoadChildModel(m.Value, skin.model.useLod);
            }
        }

        public void LoadMainModel(ModelInfo info, bool lod) {
            // The current main model goes on the removal list before LoadModel; if LoadModel
            // returns early because the same bundle is already loaded, main is taken off the list
            // again.
            removeList.Add(main);
            // When LoadModel starts a new load it replaces main, so the Remove below targets the
            // new model and leaves the old one queued for unloading.
            LoadModel(ref main, info, OnMainModelLoaded, lod);
            removeList.Remove(main);
        }

        /// <summary>
        /// Evicts every existing child with the same Part into removeList before loading the
        /// replacement. Because m starts null, the same-bundle skip in LoadModel never applies
        /// here; only an empty model name skips the load, and then the part is left removed with no
        /// replacement.
        /// </summary>
        public void LoadChildModel(ModelInfo info, bool lod) {
            //remove the same part
            for(int i = 0; i < children.Count; ++i) {
                if(children[i].Part == info.Type) {
                    removeList.Add(children[i]);
                    children.RemoveAt(i);
                    // Stepping i back keeps the index on the element that shifted into the removed
                    // slot.
                    --i;
                }
            }
            LodModel m = null;
            LoadModel(ref m, info, OnChildModelLoaded, lod);
            if(m != null)
                children.Add(m);
        }

        public void Destroy() {
            UnloadAll();
        }

        /// <summary>
        /// loadingCount is reset because unloaded models are not counted down by OnModelLoaded;
        /// models waiting in removeList are unloaded too.
        /// </summary>
        public void UnloadAll() {
            foreach(LodModel lod in removeList) {
                UnloadModel(lod);
            }
            removeList.Clear();
            for(int i = 0; i < children.Count; ++i) {
                UnloadModel(children[i]);
            }
            children.Clear();
            UnloadModel(main);
            loadingCount = 0;
        }

        /// <summary>
        /// For each entry in the main model's Iter, combines the body with the hair and face models
        /// stored under the same key. Afterwards the hair and face models are deactivated, since
        /// their content has gone into the combined result.
        /// </summary>
        public void Combine() {
            if(combineType == CombineType.C_None)
                return;

            var bodyModelList = GetChildModelByType(ModelType.MAIN_BODY);
            var hairModelList = GetChildModelByType(ModelType.HAIR);
            var faceModelList = GetChildModelByType(ModelType.FACE);

            var bodyIter = bodyModelList.Iter;
            while(bodyIter.MoveNext()) {
                var body = bodyIter.Current.Value;
                var hair = hairModelList != null ? hairModelList.GetModel(bodyIter.Current.Key) : null;
                var face = faceModelList != null ? faceModelList.GetModel(bodyIter.Current.Key) : null;
                CharacterViewCombineUtils.CombineForPlayer(combineType, body, hair, face);
            }
            //  deactivate hair and face model
            if(hairModelList != null)
                hairModelList.Active = false;
            if(faceModelList != null)
                faceModelList.Active = false;
        }

        /// <summary>
        /// MAIN_BODY maps to the main model; any other type returns the first child with that Part,
        /// or null if none matches.
        /// </summary>
        private LodModel GetChildModelByType(ModelType type) {
            if(type == ModelType.MAIN_BODY) {
                return main;
            }
            else {
                for(int i = 0; i < children.Count; ++i) {
                    if(children[i].Part == type) {
                        return children[i];
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// A layer of -1 is ignored. The stored layer is still updated for models that are not yet
        /// loaded, because LoadModel passes it to later loads.
        /// </summary>
        public void SetLayer(int layer) {
            if(layer == -1)
                return;
            this.layer = layer;
            if(main != null && main.IsLoaded) {
                main.SetLayer(layer);
            }
            for(int i = 0; i < children.Count; ++i) {
                if(children[i] != null && children[i].IsLoaded) {
                    children[i].SetLayer(layer);
                }
            }
        }

        /// <summary>
        /// Appends the BundleLoadOperation of every main and child model to oplist, so the caller
        /// can track the loading of all the bundles behind this skin.
        /// </summary>
        public void GetBunldeLoadOperation(IList<Unity.IBundleLoadOperation> oplist) {
            using(TempList<Model> modelList = Models) {
                for(int i = 0; i < modelList.Count; ++i) {
                    Model model = modelList[i];
                    //add model load operation
                    if(model != null) {
                        oplist.Add(model.BundleLoadOperation);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until fully loaded. Main always takes the new visibility; children are
        /// changed only when isAll is true.
        /// </summary>
        public void UpdateVisible(bool visible, bool isAll = true, ModelType type = ModelType.MAIN_BODY) {
            if(!IsLoaded)
                return;
            main.Visible = visible;
            if(isAll) {
                for(int i = 0; i < children.Count; ++i) {
                    if(isAll || children[i].Part == type) {
                        children[i].Visible = visible;
                    }
                }
            }

        }

        /// <summary>
        /// Shows or hides only the weapon child models; body and other parts are left as they are.
        /// </summary>
        public void UpdateWeaponVisible(bool visible) {
            if(!IsLoaded)
                return;
            using(var modelList = WeaponModels) {
                for(int i = 0; i < modelList.Count; ++i) {
                    modelList[i].Visible = visible;
                }
            }
        }

        /// <summary>
        /// An empty model name skips the load. The same bundle already loaded and not destroyed
        /// skips it when either Param is null or the DIYColor values match; a differing DIYColor
        /// forces a new load of the same bundle.
        /// </summary>
        private void LoadModel(ref LodModel m, ModelInfo info, System.Action<LodModel> callback, bool lod) {
            // Outer test: empty name, or the current model is alive and uses the same bundle. The
            // inner test then decides whether to skip it.
            if(string.IsNullOrEmpty(info.Model) || ((m != null) && m.Skeleton != null
                && !m.Skeleton.IsDestroyed
                && m.Skeleton.Bundle == info.Model)) {
                if(string.IsNullOrEmpty(info.Model) || (m != null && m.Skeleton != null
                    && (m.Skeleton.Info.Param == null || info.Param == null
                    || m.Skeleton.Info.Param.DIYColor == info.Param.DIYColor))) {
                    return;
                }
            }
            // Counted before Load so a callback that comes back decrements a count that already
            // includes this model.
            loadingCount++;
            // A fresh LodModel is always created, so the caller's reference changes to the new
            // instance.
            m = new LodModel();
            m.Load(tag, info, layer, lod, usePrefabPool, callback, true);
        }

        /// <summary>
        /// Assigning null here affects only the parameter; callers clear their own lists
        /// separately.
        /// </summary>
        private void UnloadModel(LodModel m) {
            if(m != null) {
                m.Unload();
                m = null;
            }
        }


        /// <summary>
        /// Children that finished before main could not be attached then, because AttachChild needs
        /// a loaded main, so all of them are attached now.
        /// </summary>
        private void OnMainModelLoaded(LodModel m) {
            for(int i = 0; i < children.Count; ++i) {
                AttachChild(children[i]);
            }
            OnModelLoaded(m);
        }

        /// <summary>
        /// Attaches only if main has already loaded; otherwise OnMainModelLoaded attaches it later.
        /// </summary>
        private void OnChildModelLoaded(LodModel m) {
            AttachChild(m);
            OnModelLoaded(m);
        }

        /// <summary>
        /// The last outstanding load makes IsLoaded true. onLoaded runs first, then the replaced
        /// models are unloaded and the queue is cleared. Example: swapping two parts queues two old
        /// models, which are unloaded only after both new ones report.
        /// </summary>
        private void OnModelLoaded(LodModel m) {
            --loadingCount;
            if(IsLoaded) {
                if(onLoaded != null) {
                    onLoaded(this);
                }
                foreach(LodModel lod in removeList) {
                    UnloadModel(lod);
                }
                removeList.Clear();
            }
        }

        /// <summary>
        /// Guards against a missing or unfinished main model so that callers can invoke this in any
        /// load order.
        /// </summary>
        private void AttachChild(LodModel m) {
            if(m != null && main != null && main.IsLoaded) {
                main.AttachChild(m);
            }
        }

        /// <summary>
        /// Nothing ticks until the whole skin has loaded, so partly loaded models never advance.
        /// </summary>
        public void Tick(float deltaTime) {
            if(!IsLoaded)
                return;
            if(main != null) {
                main.Tick(deltaTime);
            }
            for(int i = 0; i < children.Count; ++i) {
                children[i].Tick(deltaTime);
            }
        }

        /// <summary>
        /// This and the following action methods act only on the main model's Skeleton and quietly
        /// do nothing, or return false, when main or its Skeleton is missing.
        /// </summary>
        public void LoadGfxAction(string clipName) {
            if(main != null && main.Skeleton != null) {
                main.Skeleton.AddGFXAction(clipName);
            }
        }

        public bool PlayGFXAction(string actionName, float speed = 1f, float fadeLength = 0.2f) {
            if(main == null || main.Skeleton == null) {
                return false;
            }
            else
                return main.Skeleton.PlayGFXAction(actionName, speed, 0, fadeLength, PlayMode.StopAll);
        }

        public void PlayGFXActionWithStartTime(string actionName, float startTime, float fadeLength, float speed) {
            if(main != null && main.Skeleton != null) {
                main.Skeleton.PlayGFXAction(actionName, speed, startTime, fadeLength, PlayMode.StopAll);
            }
        }

        public void PlayNoGfxActionWithStartTime(string actionName, float startTime, float fadeLength, float speed) {
            if(main != null && main.Skeleton != null) {
                main.Skeleton.PlayGfxActionWithoutGfx(actionName, speed, startTime, fadeLength);
            }
        }


        public void Pose(string actionName, float startTime) {
            if(main != null && main.Skeleton != null) {
                main.Skeleton.Pose(actionName, startTime);
            }
        }

        public bool SetGFXActionSpeed(string action, float speed) {
            if(main != null && main.Skeleton != null) {
                return main.Skeleton.SetGFXActionSpeed(action, speed);
            }
            return false;
        }

        public void UnloadAllActions() {
            if(main != null && main.Skeleton != null) {
                main.Skeleton.UnloadAnimationClips();
            }
        }

        public void StopAction() {
            if(main != null && main.Skeleton != null) {
                main.Skeleton.StopGFXAction(null, true);
            }
        }

        /// <summary>
        /// Resets both the shader and the material properties of every main and child model.
        /// </summary>
        public void ResetShader() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetMaterialShader();
                    models[i].ResetMaterialProperty();
                }
            }
        }

        public void SetActionTimeScale(float scale) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ActionTimeScale = scale;
                }
            }
        }


        /// <summary>
        /// If the lookup returns null for the given name, no model is changed.
        /// </summary>
        public void SetModelMainTexture(string tex) {
            UnityEngine.Texture content = ResourceManAsync.Instance.GetLoadedMainAsset<UnityEngine.Texture>(tex);
            if(content != null) {
                using(var models = Models) {
                    for(int i = 0; i < models.Count; ++i) {
                        models[i].SetMaterialProperty("_MainTex", content);
                    }
                }
            }
        }

        public void ResetModelLayer() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetLayer();
                }
            }
        }

        public void SetModelRimColor(UnityEngine.Color rimColor) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialProperty("_RimColor", rimColor);
                }
            }
        }

        public void SetModelRimPower(float rimPower) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialProperty("_RimPower", rimPower);
                }
            }
        }

        public void SetModelRimSize(float rimSize) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialProperty("_RimSize", rimSize);
                }
            }
        }

        public void ResetModelMainTexture() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetMainTexture();
                }
            }
        }

        public void ResetModelRimColor() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetRimColor();
                }
            }
        }

        public void ResetModelRimPower() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetRimPower();
                }
            }
        }

        public void ResetModelRimSize() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetRimSize();
                }
            }
        }

        public void ResetModelShader() {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].ResetMaterialShader();
                }
            }

        }
        public void SetModelShader(UnityEngine.Shader shader) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialShader(shader);
                }
            }
        }

        /// <summary>
        /// These overloads apply one material property to every main and child model; the texture
        /// overload looks the texture up first and does nothing when the lookup returns null.
        /// </summary>
        public void SetModelProperty(string key, float value) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialProperty(key, value);
                }
            }

        }

        public void SetModelProperty(string key, UnityEngine.Color color) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialProperty(key, color);
                }
            }

        }

        public void SetModelProperty(string key, UnityEngine.Vector4 vec) {
            using(var models = Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].SetMaterialProperty(key, vec);
                }
            }
        }

        public void SetModelProperty(string key, string tex) {
            UnityEngine.Texture content = ResourceManAsync.Instance.GetLoadedMainAsset<UnityEngine.Texture>(tex);
            if(content != null) {
                using(var models = Models) {
                    for(int i = 0; i < models.Count; ++i) {
                        models[i].SetMaterialProperty(key, content);
                    }
                }
            }
        }

        /// <summary>
        /// Only the main model's models are paused; child models are not touched. Main must be set.
        /// </summary>
        public void OnPauseTick() {
            using(var models = main.Models) {
                for(int i = 0; i < models.Count; ++i)
                    models[i].Pause();
            }
        }

        public void OnResumeTick() {
            using(var models = main.Models) {
                for(int i = 0; i < models.Count; ++i)
                    models[i].Resume();
            }
        }

        /// <summary>
        /// Enables the shell on the main model's models only; HideShell reverses it.
        /// </summary>
        public void ShowShell() {
            using(var models = main.Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].EnableShell();
                }
            }
        }

        public void HideShell() {
            using(var models = main.Models) {
                for(int i = 0; i < models.Count; ++i) {
                    models[i].DisableShell();
                }
            }
        }

    }
}
