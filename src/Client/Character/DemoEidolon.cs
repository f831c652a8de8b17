/*
 * Shows a configured eidolon model in a UI view and attaches extra particle effects to named bones
 * of that model. Effects are loaded asynchronously per bundle name. Each bundle gets one
 * EffectProto in effectPools. Requests for a bundle that is not yet loaded wait in
 * waitingEffectInstances, and the load callback spawns them into spawnedEffectInstances. Tick must
 * be called every frame, because it both advances the view and copies each spawned effect's bone
 * position and rotation onto that effect. Destroy runs once and releases spawned effects, then
 * cached prototypes, then the view.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace Client.Character
{
    public class DemoEidolon
    {
        private readonly CALTAVIA.Fight.CharacterView view;
        /// <summary>
        /// One prototype per effect bundle name, shared by every eidolon this object shows, so each
        /// bundle is requested only once.
        /// </summary>
        private Dictionary<string, EffectProto> effectPools;
        /// <summary>
        /// Effects whose bundle has not finished loading; OnPrefabLoaded drains matching entries
        /// when the bundle arrives.
        /// </summary>
        private LinkedList<EffectInstance> waitingEffectInstances;
        /// <summary>
        /// Effects that exist in the scene and are snapped to their bone in Tick.
        /// </summary>
        private LinkedList<EffectInstance> spawnedEffectInstances;
        /// <summary>
        /// Config of the eidolon shown last. Its id lets a late load callback tell whether a
        /// waiting effect still belongs to the current eidolon.
        /// </summary>
        private ConfEidolon currentConfEidolon;
        private bool isDestoryed;

        /// <summary>
        /// Cached form of one effect bundle plus the scale applied to every copy spawned from it.
        /// Prefab stays null until the asynchronous load callback runs, and ShowExtraEffects uses
        /// that to decide between spawning now and queueing.
        /// </summary>
        private class EffectProto
        {
            public DemoEidolon DemoEidolon { get; set; }
            public string BundleName { get; set; }
            public GameObject Prefab { get; set; }
            /// <summary>
            /// Taken from the model_scale of the eidolon that first requested the bundle, so later
            /// eidolons sharing the bundle reuse that scale.
            /// </summary>
            public float Scale { get; set; }

            /// <summary>
            /// Prefab is set before the owner is notified, so any request made afterwards sees a
            /// loaded bundle and is spawned directly instead of being queued.
            /// </summary>
            public void OnPrefabLoaded(Object o)
            {
                this.Prefab = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(this.BundleName);
                // Kept hidden because it only marks the bundle as loaded; UnloadEffectProtos
                // destroys it.
                this.Prefab.SetActiveEx(false);
                this.DemoEidolon.OnPrefabLoaded(this);
            }

            /// <summary>
            /// Each call makes a fresh clone. A null clone is returned unchanged so callers can
            /// skip it.
            /// </summary>
            public GameObject Spawn()
            {
                GameObject instance = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(this.BundleName);
                if (instance == null)
                    return instance;

                Transform transform = instance.transform;
                // Uniform scale: for example, Scale 1.5 turns (1,1,1) into (1.5,1.5,1.5).
                // Transform scale alone does not resize particles, so the traversal below handles
                // them.
                transform.localScale = Vector3.one * this.Scale;
                this.TraverseParticleSystems(transform);
                return instance;
            }

            /// <summary>
            /// Depth-first walk over t and every descendant that multiplies each particle system's
            /// start size by Scale, so 0.2 becomes 0.3 at Scale 1.5. It runs once per fresh clone,
            /// so sizes do not compound.
            /// </summary>
            private void TraverseParticleSystems(Transform t)
            {
                if (t == null)
                    return;

                ParticleSystem particleSystem = t.GetComponent<ParticleSystem>();
                if (particleSystem != null)
                {
                    particleSystem.startSize = particleSystem.startSize * this.Scale;
                }

                for (int i = 0, count = t.childCount; i < count; ++i)
                {
                    this.TraverseParticleSystems(t.GetChild(i));
                }
            }
        }

        private class EffectInstance
        {
            public int EidolonId { get; set; }
            public string BundleName { get; set; }
            public string BoneName { get; set; }
            public GameObject GameObject { get; set; }
        }

        public DemoEidolon(string name)
        {
            // Tagged as a UI resource; name is passed through to the view.
            this.view = new CALTAVIA.Fight.CharacterView(Unique.ResourceGameObjectTag.UI, name);
            this.effectPools = new Dictionary<string, EffectProto>();
            this.waitingEffectInstances = new LinkedList<EffectInstance>();
            this.spawnedEffectInstances = new LinkedList<EffectInstance>();
        }

        public CALTAVIA.Fight.CharacterView View
        {
            get { return this.view; }
        }

        /// <summary>
        /// Effects of the previously shown eidolon are cleared first. A null Conf returns after
        /// that clearing and leaves currentConfEidolon at its old value.
        /// </summary>
        public void ShowModel(DataEidolon data)
        {
            if (this.currentConfEidolon != null)
            {
                this.ClearExtraEffects();
            }

            ConfEidolon confEidolon = data.Conf;

            if (confEidolon == null)
            {
                return;
            }

            this.currentConfEidolon = confEidolon;
            // InitParam runs before LoadModel so the model loads on the UI model layer with idle
            // as its initial action.
            this.view.InitParam("idle", LayerConstants.UIModelLayer, 1.0f, GfxEffectType.None);
            this.view.LoadModel(confEidolon.model_path, 1);
            // 0.2 is the fade length, so idle blends in rather than snapping.
            this.view.PlayGFXAction("idle", 1.0f, 0.2f);

            this.ShowExtraEffects(confEidolon);
        }

        /// <summary>
        /// Uses the view's world position at the moment of the call.
        /// </summary>
        public void ShowGfx(GfxEffectType type)
        {
            Singleton<GfxEffectMan>.Instance.ShowGfx(type, this.view.transform.position, true, false);
        }

        public void HideGfx(GfxEffectType type)
        {
            Singleton<GfxEffectMan>.Instance.HideGfx(type);
        }

        /// <summary>
        /// Effects are cleared before prototypes are unloaded because ClearExtraEffects looks up
        /// each spawned effect's prototype by bundle name in effectPools.
        /// </summary>
        public void Destroy()
        {
            if (!this.isDestoryed)
            {
                this.isDestoryed = true;
                this.ClearExtraEffects();
                this.UnloadEffectProtos();
                this.view.Destroy();
            }
        }

        /// <summary>
        /// The view is ticked first so bone transforms reflect this frame's animation before
        /// effects are snapped to them. Nothing is moved while no model is loaded.
        /// </summary>
        public void Tick(float deltaTime)
        {
            this.view.Tick(deltaTime);

            if (this.view.CurModel == null)
                return;

            var iter = this.spawnedEffectInstances.First;
            while (iter != null)
            {
                // skip destroyed instance
                if (iter.Value.GameObject == null)
                {
                    iter = iter.Next;
                    continue;
                }

                // World position and rotation are rewritten every frame, so each effect tracks its
                // animated bone without being parented to it.
                var bonePos = this.view.CurModel.GetBonePostion(iter.Value.BoneName);
                var boneRot = this.view.CurModel.GetBoneRotation(iter.Value.BoneName);
                iter.Value.GameObject.transform.position = bonePos;
                iter.Value.GameObject.transform.rotation = boneRot;
                iter = iter.Next;
            }
        }

        /// <summary>
        /// Waiting requests are dropped so a later load callback finds nothing to spawn for a
        /// replaced eidolon, and every spawned effect's GameObject is destroyed.
        /// </summary>
        private void ClearExtraEffects()
        {
            this.waitingEffectInstances.Clear();
            var iter = this.spawnedEffectInstances.First;
            while (iter != null)
            {
                // The dictionary indexer throws KeyNotFoundException if the bundle is absent,
                // which is why Destroy clears effects before unloading prototypes.
                EffectProto effectProto = this.effectPools[iter.Value.BundleName];
                GameObjectUtil.Destroy(iter.Value.GameObject);
                iter = iter.Next;
            }
        }

        /// <summary>
        /// An entry is used only if it is non-null and has both a bundle name and a bone name;
        /// other entries are skipped without notice.
        /// </summary>
        private void ShowExtraEffects(ConfEidolon confEidolon)
        {
            if (confEidolon == null || confEidolon.ui_extra_effects == null)
                return;

            foreach (ConfEidolonExtraEffect effectSetting in confEidolon.ui_extra_effects)
            {
                if (effectSetting == null ||
                    string.IsNullOrEmpty(effectSetting.effect_bundle_name) ||
                    string.IsNullOrEmpty(effectSetting.bone_name))
                    continue;

                // The eidolon id is recorded so OnPrefabLoaded can recognise requests that
                // outlived their eidolon.
                EffectInstance instance = new EffectInstance
                {
                    EidolonId = confEidolon.id,
                    BundleName = effectSetting.effect_bundle_name,
                    BoneName = effectSetting.bone_name,
                };

                EffectProto effectProto = null;
                // The first request for a bundle creates and registers its prototype and starts
                // the asynchronous load. Later requests share that prototype.
                if (!this.effectPools.TryGetValue(effectSetting.effect_bundle_name, out effectProto))
                {
                    effectProto = new EffectProto()
                    {
                        DemoEidolon = this,
                        BundleName = effectSetting.effect_bundle_name,
                        Scale = confEidolon.model_scale
                    };
                    this.effectPools.Add(effectProto.BundleName, effectProto);
                    Singleton<CALTAVIA.Unity.ResourceManAsync>.Instance.LoadMainAndDepend(
                        effectProto.BundleName, effectProto.OnPrefabLoaded);
                }

                // The bundle is still loading, so the request is queued until OnPrefabLoaded runs
                // for this bundle.
                if (effectProto.Prefab == null)
                {
                    this.waitingEffectInstances.AddLast(instance);
                    continue;
                }

                instance.GameObject = effectProto.Spawn();
                this.spawnedEffectInstances.AddLast(instance);
            }
        }

        /// <summary>
        /// Destroys each loaded prototype's hidden clone and forgets all prototypes, so a later
        /// ShowExtraEffects requests the bundles again.
        /// </summary>
        private void UnloadEffectProtos()
        {
            var iter = this.effectPools.GetEnumerator();
            while (iter.MoveNext())
            {
                GameObject obj = iter.Current.Value.Prefab;
                if (obj == null)
                {
                    continue;
                }

                CALTAVIA.Unity.GameObjectUtil.Destroy(obj);
            }
            this.effectPools.Clear();
        }

        /// <summary>
        /// Walks the waiting queue, spawning and removing each request for the loaded bundle. With
        /// no current eidolon the comparison id is 0. A request whose id differs is removed, and
        /// the walk stops there.
        /// </summary>
        private void OnPrefabLoaded(EffectProto effectProto)
        {
            int eidolonId = 0;
            if (this.currentConfEidolon != null)
            {
                eidolonId = this.currentConfEidolon.id;
            }

            var iter = this.waitingEffectInstances.First;
            while (iter != null)
            {
                if (iter.Value.BundleName != effectProto.BundleName)
                {
                    iter = iter.Next;
                    continue;
                }

                // eidolon model not match, may be destroyed
                if (iter.Value.EidolonId != eidolonId)
                {
                    iter = this.RemoveAndForward(this.waitingEffectInstances, iter);
                    return;
                }

                // A null spawn is still removed from the queue below but is not tracked as
                // spawned.
                iter.Value.GameObject = effectProto.Spawn();
                if (iter.Value.GameObject != null)
                {
                    this.spawnedEffectInstances.AddLast(iter.Value);
                }

                iter = this.RemoveAndForward(this.waitingEffectInstances, iter);
            }
        }

        /// <summary>
        /// Removes node and returns its successor so a caller's loop can continue. A null node, or
        /// one belonging to another list, is returned unchanged and nothing is removed.
        /// </summary>
        private LinkedListNode<EffectInstance> RemoveAndForward(
            LinkedList<EffectInstance> list,
            LinkedListNode<EffectInstance> node)
        {
            if (node == null || node.List != list)
                return node;

            var n = node.Next;
            list.Remove(node);
            return n;
        }
    }
}
