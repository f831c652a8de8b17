/*
 * Wraps a loaded character or object prefab and drives it after loading. When the base class
 * rebuilds the instance, _OnRebuild places it by ModelInfo and caches its Animation, Animator,
 * renderers, original materials and a name-to-Transform bone map; it also flags OnRebuild, which
 * TickReubild raises later. Clip playback, GFX actions, material edits and visibility all work
 * through those caches, so they do nothing until a rebuild has run. ActionTimeScale and
 * Pause/Resume act on clips, the Animator and every GFX action together, and Tick advances the
 * actions and the highlight fade only while not paused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;
using Unique.Scripts;

namespace Unique
{
    /// <summary>
    /// The loaded 3D model of a character or object: the prefab named by its ModelInfo under the
    /// root object, with its legacy Animation/Animator, the GFX actions (animation plus timed
    /// effects and sounds) played on it, its bones for attaching things, the materials of its
    /// renderers and a visibility that a lock can hold.
    /// </summary>
    public class Model : ResourceGameObject, IBoneProvider
    {
        /// <summary>
        /// When true, PlayAnimationClip cross-fades over FadeTime for every model instead of the
        /// fadeLength passed in.
        /// </summary>
        public static bool UseConsoleFadeTime = false;
        public static float FadeTime = 0.2f;

        /// <summary>
        /// Raised from TickReubild, not inside _OnRebuild, once after each rebuild that found a
        /// GameObject.
        /// </summary>
        public Action<Model> OnRebuild;
        public ModelInfo Info;
        public bool DEBUG_Animation = false;

        /// <summary>
        /// When true, each renderer gets its own copies of its materials, so material edits stay on
        /// this model.
        /// </summary>
        private bool _cloneMaterial = true;
        private bool _needRebuildCallback = false;
        private Animation _animation;
        private Animator _animator;
        private Renderer[] _renderers = new Renderer[0];
        /// <summary>
        /// Per renderer, the prefab's materials as loaded, indexed like _renderers; every reset
        /// copies from these.
        /// </summary>
        private Material[][] _originMaterials = new Material[0][];
        /// <summary>
        /// Bone name to Transform; the first Transform found under a name wins, and SetBone can
        /// override it.
        /// </summary>
        private Dictionary<string, Transform> _bones = new Dictionary<string, Transform>();
        /// <summary>
        /// TransformObject wrappers per bone name, made lazily by GetBoneTransformObject.
        /// </summary>
        private Dictionary<string, TransformObject> _boneObjects = new Dictionary<string, TransformObject>();
        private Dictionary<string, GFXAction> _gfxActions = new Dictionary<string, GFXAction>();
        /// <summary>
        /// Bundles requested by LoadAnimationClip, all released together by UnloadAnimationClips.
        /// </summary>
        private List<string> _loadedClipBundles = new List<string>();
        private float _actionTimeScale = 1f;
        private bool _visible = true;
        /// <summary>
        /// While _lockVisible is set, _lockedVisible decides renderer visibility and _visible only
        /// waits for the release.
        /// </summary>
        private bool _lockVisible = false;
        private bool _lockedVisible = true;
        private bool _paused = false;
        /// <summary>
        /// Base Animator speed; the Animator runs at this times ActionTimeScale unless paused.
        /// </summary>
        private float _animatorSpeed = 1f;
        private Counter _highlightTimer = new Counter(0f);
        private bool _highlightFadeIn = false;

        public Model(ResourceGameObjectTag tag) : base(tag)
        {
            // The highlight timer starts out exceeded, so _TickHighlight does nothing until a fade
            // is started.
            _highlightTimer.Exceed();
        }

        public bool IsSkinned { get; private set; }

        public float ActionTimeScale
        {
            get { return _actionTimeScale; }
            set
            {
                // Clips already set up are rescaled by the ratio of new to old scale instead of
                // being reset, so their own speeds survive: going from 1 to 2 turns a clip at 0.8
                // into 1.6, and going back halves it again. An old scale of zero or less counts as
                // 1.
                float scale = value / (_actionTimeScale > 0f ? _actionTimeScale : 1f);
                _actionTimeScale = value;
                if (_animation != null)
                {
                    foreach (AnimationState state in _animation)
                        state.speed *= scale;
                }
                // While paused the Animator keeps speed 0; Resume applies the new scale.
                if (_animator != null && !_paused) _animator.speed = _animatorSpeed * _actionTimeScale;
            }
        }

        /// <summary>
        /// The visibility the model has when no lock holds it.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                _ApplyVisible();
            }
        }

        #region Load
        /// <summary>
        /// Load passes the info's Quality on to the base load; LoadWithoutCreatePool passes only
        /// the model.
        /// </summary>
        public void Load(ModelInfo info, bool cloneMaterial)
        {
            Info = info;
            _cloneMaterial = cloneMaterial;
            Load(info.Model, info.Quality);
        }

        public void LoadWithoutCreatePool(ModelInfo info, bool cloneMaterial)
        {
            Info = info;
            _cloneMaterial = cloneMaterial;
            LoadWithoutCreatePool(info.Model);
        }

        /// <summary>
        /// Called whenever the instance is built or rebuilt; the bone caches are cleared first
        /// because they point at the previous instance's transforms.
        /// </summary>
        protected override void _OnRebuild(GameObject go)
        {
            _bones.Clear();
            _boneObjects.Clear();
            // No instance: every cache is emptied, so later calls find no animation, renderers or
            // bones.
            if (go == null)
            {
                _animation = null;
                _animator = null;
                _renderers = new Renderer[0];
                _originMaterials = new Material[0][];
                IsSkinned = false;
                return;
            }

            go.transform.localPosition = Info.Position;
            go.transform.localRotation = Info.Rotation;
            // A Scale of zero or less leaves the prefab's own scale.
            if (Info.Scale > 0f) go.transform.localScale = Vector3.one * Info.Scale;

            _animation = go.GetComponentInChildren<Animation>();
            _animator = go.GetComponentInChildren<Animator>();
            // Inactive renderers are included, so visibility and material changes reach them too.
            _renderers = go.GetComponentsInChildren<Renderer>(true);
            _originMaterials = new Material[_renderers.Length][];
            IsSkinned = false;
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] is SkinnedMeshRenderer) IsSkinned = true;
                // The prefab's materials are kept before cloning so the reset methods can copy
                // back from them; null slots stay null in the clone.
                _originMaterials[i] = _renderers[i].sharedMaterials;
                if (_cloneMaterial)
                {
                    var materials = new Material[_originMaterials[i].Length];
                    for (int j = 0; j < materials.Length; j++)
                        materials[j] = _originMaterials[i][j] != null ? new Material(_originMaterials[i][j]) : null;
                    _renderers[i].sharedMaterials = materials;
                }
            }
            foreach (var t in go.GetComponentsInChildren<Transform>(true))
            {
                // Duplicate names keep the first Transform in the search order, which starts at
                // the root.
                if (!_bones.ContainsKey(t.name)) _bones.Add(t.name, t);
            }
            // The current visibility, or the lock, is reapplied to the new renderers.
            _ApplyVisible();
            // The callback is deferred to TickReubild instead of being raised here.
            _needRebuildCallback = true;
        }

        /// <summary>
        /// Hands a finished load to OnRebuild; ModelManager calls it every frame.
        /// </summary>
        public void TickReubild()
        {
            // Raises at most once per rebuild; the flag is cleared before the call, so a handler
            // that starts another rebuild gets its own callback on a later tick.
            if (!_needRebuildCallback) return;
            _needRebuildCallback = false;
            if (OnRebuild != null) OnRebuild(this);
        }

        public override void Destroy()
        {
            // Actions are destroyed and loaded clip bundles released before the base class
            // destroys the instance.
            foreach (var action in _gfxActions.Values) action.Destroy();
            _gfxActions.Clear();
            UnloadAnimationClips();
            base.Destroy();
        }

        public override void Tick(float deltaTime)
        {
            base.Tick(deltaTime);
            // While paused, neither GFX actions nor the highlight fade advance; the base tick
            // still runs.
            if (_paused) return;
            foreach (var action in _gfxActions.Values)
            {
                // Actions run on scaled time, so an ActionTimeScale of 0.5 advances their effects
                // at half speed, as it does the clips.
                if (action.IsPlaying()) action.Tick(deltaTime * _actionTimeScale);
            }
            _TickHighlight(deltaTime);
        }

        public void Pause()
        {
            // Guarded so that repeated calls change nothing; the Animation component is disabled
            // and the Animator set to speed 0, and Resume undoes both.
            if (_paused) return;
            _paused = true;
            if (_animation != null) _animation.enabled = false;
            if (_animator != null) _animator.speed = 0f;
            foreach (var action in _gfxActions.Values) action.Pause();
        }

        public void Resume()
        {
            if (!_paused) return;
            _paused = false;
            if (_animation != null) _animation.enabled = true;
            if (_animator != null) _animator.speed = _animatorSpeed * _actionTimeScale;
            foreach (var action in _gfxActions.Values) action.Resume();
        }
        #endregion

        #region Animation
        /// <summary>
        /// With no name: whether any clip is playing.
        /// </summary>
        public bool IsPlayingAnimationClip(string name = null)
        {
            // With no Animation component every query returns false.
            if (_animation == null) return false;
            return name == null ? _animation.isPlaying : _animation.IsPlaying(name);
        }

        /// <summary>
        /// Cross-fades to the clip from startTime on; the console's fade time replaces fadeLength
        /// when UseConsoleFadeTime is set.
        /// </summary>
        public bool PlayAnimationClip(string name, float speed = 1f, float fadeLength = 0f, float startTime = 0f, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState state = _animation != null ? _animation[name] : null;
            if (state == null) return false;
            // Speed is scaled by ActionTimeScale here so that later scale changes, which multiply
            // by a ratio, stay consistent.
            state.speed = speed * _actionTimeScale;
            state.time = startTime;
            if (DEBUG_Animation) Debug.Log("Model " + Bundle + " plays " + name);
            _animation.CrossFade(name, UseConsoleFadeTime ? FadeTime : fadeLength, mode);
            return true;
        }

        public void StopAnimation(string name)
        {
            if (_animation != null) _animation.Stop(name);
        }

        public bool HasAnimationClip(string name)
        {
            return _animation != null && _animation[name] != null;
        }

        public bool AddAnimationClip(AnimationClip clip, string name)
        {
            // Refuses a null clip, a missing Animation component or a name already present, so an
            // existing clip is never replaced.
            if (_animation == null || clip == null || HasAnimationClip(name)) return false;
            _animation.AddClip(clip, name);
            return true;
        }

        public float GetAnimationClipLength(string name)
        {
            AnimationState state = _animation != null ? _animation[name] : null;
            return state != null ? state.length : 0f;
        }

        public float GetAnimationClipRemainTime(string name)
        {
            AnimationState state = _animation != null ? _animation[name] : null;
            if (state == null || !state.enabled) return 0f;
            // Remaining seconds at the clip's current speed: length 2, time 0.5 and speed 1.5 give
            // 1.5 / 1.5 = 1. A speed of zero or less divides by 1, and a disabled state counts as
            // finished.
            return Mathf.Max(0f, state.length - state.time) / (state.speed > 0f ? state.speed : 1f);
        }

        /// <summary>
        /// Loads a clip bundle and adds the clip under its own name once it is there.
        /// </summary>
        public IBundleLoadOperation LoadAnimationClip(string bundle)
        {
            // The bundle is recorded before loading, so UnloadAnimationClips releases it even
            // while the load is still pending.
            _loadedClipBundles.Add(bundle);
            return ResourceManAsync.Instance.LoadMainAndDepend(bundle, obj =>
            {
                var clip = obj as AnimationClip;
                // A clip arriving after Destroy is ignored; a clip whose name is already present
                // is not added again.
                if (clip != null && !IsDestroyed) AddAnimationClip(clip, clip.name);
            });
        }

        public void UnloadAnimationClips()
        {
            foreach (var bundle in _loadedClipBundles)
            {
                // Only a clip that has finished loading can be removed from the Animation; the
                // bundle is marked for unload either way.
                var clip = ResourceManAsync.Instance.GetLoadedMainAsset<AnimationClip>(bundle);
                if (clip != null && _animation != null) _animation.RemoveClip(clip.name);
                ResourceManAsync.Instance.MarkUnloadMainAndDependent(bundle);
            }
            _loadedClipBundles.Clear();
        }

        public bool SetAnimationSpeed(string name, float speed)
        {
            AnimationState state = _animation != null ? _animation[name] : null;
            if (state == null) return false;
            state.speed = speed * _actionTimeScale;
            return true;
        }

        public void SetAnimationCullingType(AnimationCullingType type)
        {
            if (_animation != null) _animation.cullingType = type;
        }

        public void ResetAnimatorTrigger(string name)
        {
            if (_animator != null) _animator.ResetTrigger(name);
        }

        public bool IsAnimatorStateInfoName(string name)
        {
            // Checks layer 0 only.
            return _animator != null && _animator.GetCurrentAnimatorStateInfo(0).IsName(name);
        }

        public bool PlayAnimatorState(string name)
        {
            if (_animator == null) return false;
            _animator.Play(name);
            return true;
        }

        public void SetAnimatorStateBoolProperty(string name, bool value)
        {
            if (_animator != null) _animator.SetBool(name, value);
        }

        public void EnableAnimation(bool enable)
        {
            if (_animation != null) _animation.enabled = enable;
            if (_animator != null) _animator.enabled = enable;
        }

        /// <summary>
        /// Holds the model in the clip's pose at time.
        /// </summary>
        public bool Pose(string name, float time)
        {
            AnimationState state = _animation != null ? _animation[name] : null;
            if (state == null) return false;
            // Playing the clip, setting its time, setting speed 0 and then sampling applies the
            // pose at once and keeps it from advancing.
            _animation.Play(name);
            state.time = time;
            state.speed = 0f;
            _animation.Sample();
            return true;
        }
        #endregion

        #region GFX actions
        /// <summary>
        /// Looks an action up by name and, if it is missing, creates it from the data for this
        /// model's bundle; returns null when no such data exists.
        /// </summary>
        private GFXAction _GetGFXAction(string name)
        {
            GFXAction action;
            if (name == null) return null;
            if (!_gfxActions.TryGetValue(name, out action) && AddGFXAction(name))
                _gfxActions.TryGetValue(name, out action);
            return action;
        }

        /// <summary>
        /// Checks only actions already created; unlike _GetGFXAction, it never creates one.
        /// </summary>
        public bool IsGFXAction(string name)
        {
            return name != null && _gfxActions.ContainsKey(name);
        }

        public bool AddGFXAction(string name)
        {
            return AddGFXAction(GFXActionDataManager.Instance.GetGFXActionData(Bundle, name));
        }

        public bool AddGFXAction(GFXActionData data)
        {
            // An action already present under the name is kept, and false is returned.
            if (data == null || IsGFXAction(data.Name)) return false;
            _gfxActions.Add(data.Name, new GFXAction(data, this));
            return true;
        }

        public bool RemoveGFXAction(string name)
        {
            GFXAction action;
            if (name == null || !_gfxActions.TryGetValue(name, out action)) return false;
            action.Destroy();
            _gfxActions.Remove(name);
            return true;
        }

        public bool IsPlayingGFXAction(string name)
        {
            GFXAction action;
            return name != null && _gfxActions.TryGetValue(name, out action) && action.IsPlaying();
        }

        public bool IsGfxActionLoop(string name)
        {
            GFXAction action = _GetGFXAction(name);
            return action != null && action.Loop;
        }

        /// <summary>
        /// Plays the action's clip and its effects; a name with no action data plays the clip of
        /// that name alone.
        /// </summary>
        public bool PlayGFXAction(string name, float speed = 1f, float fadeLength = 0f, float startTime = 0f, PlayMode mode = PlayMode.StopSameLayer)
        {
            GFXAction action = _GetGFXAction(name);
            if (action == null) return PlayAnimationClip(name, speed, fadeLength, startTime, mode);
            // Only one GFX action plays at a time: starting this one stops every other action that
            // is playing.
            foreach (var other in _gfxActions.Values)
            {
                if (other != action && other.IsPlaying()) other.Stop();
            }
            // Stopped first so that replaying the same action restarts it.
            action.Stop();
            action.Play(speed);
            // The clip runs at the caller's speed times the action's ActionSpeed, then times
            // ActionTimeScale inside PlayAnimationClip; true is returned even if the action's clip
            // is missing.
            PlayAnimationClip(action.ActionName, speed * action.ActionSpeed, fadeLength, startTime, mode);
            return true;
        }

        public bool PlayGfxActionWithoutGfx(string name, float speed, float fadeLength, float startTime)
        {
            GFXAction action = _GetGFXAction(name);
            if (action == null) return PlayAnimationClip(name, speed, fadeLength, startTime, PlayMode.StopSameLayer);
            return PlayAnimationClip(action.ActionName, speed * action.ActionSpeed, fadeLength, startTime, PlayMode.StopSameLayer);
        }

        public void StopGFXAction(string name, bool stopAnimation)
        {
            GFXAction action;
            if (name == null || !_gfxActions.TryGetValue(name, out action)) return;
            action.Stop();
            if (stopAnimation) StopAnimation(action.ActionName);
        }

        public bool CanStopGFXAction(string name)
        {
            GFXAction action;
            if (name == null || !_gfxActions.TryGetValue(name, out action)) return true;
            // An unknown action, one that is not playing, or one not marked NotInterruptable can
            // be stopped.
            return !action.IsPlaying() || !action.NotInterruptable;
        }

        public float GetGFXActionLength(string name)
        {
            GFXAction action = _GetGFXAction(name);
            // Actions report their EffectiveTime; a name without action data falls back to the
            // clip's length, or to 0.
            return action != null ? action.EffectiveTime : GetAnimationClipLength(name);
        }

        public float GetGFXActionRemainTime(string name)
        {
            GFXAction action;
            // Looks only at actions already created, so an action that was never played falls back
            // to the clip of that name.
            if (name == null || !_gfxActions.TryGetValue(name, out action)) return GetAnimationClipRemainTime(name);
            return action.IsPlaying() ? action.RemainTime : 0f;
        }

        public bool SetGFXActionSpeed(string name, float speed)
        {
            GFXAction action = _GetGFXAction(name);
            if (action == null) return SetAnimationSpeed(name, speed);
            // With speed 2 and ActionSpeed 0.5 the clip runs at 1 times ActionTimeScale, matching
            // how PlayGFXAction set it.
            action.Speed = speed;
            return SetAnimationSpeed(action.ActionName, speed * action.ActionSpeed);
        }

        /// <summary>
        /// Swaps the move action for a copy whose footstep times play the given sound.
        /// </summary>
        public void CreateFootStepGFXAction(string name, string sfxEvent)
        {
            GFXActionData data = GFXActionDataManager.Instance.GetGFXActionData(Bundle, name);
            if (data == null) return;
            // The existing action, even a playing one, is destroyed and replaced by one built from
            // a copy of the data whose footsteps go to sfxEvent.
            RemoveGFXAction(data.Name);
            AddGFXAction(data.CloneCopyFootStepToSFX(sfxEvent));
        }

        public void DestroyFootStepGFXAction(string name)
        {
            GFXActionData data = GFXActionDataManager.Instance.GetGFXActionData(Bundle, name);
            if (data == null) return;
            RemoveGFXAction(data.Name);
            // Puts back an action built from the unmodified data.
            AddGFXAction(data);
        }
        #endregion

        #region Bones
        public bool HasBone(string name)
        {
            return GetBone(name) != null;
        }

        public Transform GetBone(string name)
        {
            Transform bone;
            return name != null && _bones.TryGetValue(name, out bone) ? bone : null;
        }

        public void SetBone(string name, Transform bone)
        {
            // The wrapper is dropped so that GetBoneTransformObject wraps the new Transform; a
            // null bone removes the name altogether.
            _boneObjects.Remove(name);
            if (bone == null) _bones.Remove(name);
            else _bones[name] = bone;
        }

        public Vector3 GetBonePostion(string name)
        {
            Transform bone = GetBone(name);
            // Without that bone the model's own position is used, so whatever uses it still lands
            // on the model.
            return bone != null ? bone.position : (Vector3)GetPosition();
        }

        public Vector3 GetBoneLocalPosition(string name)
        {
            Transform bone = GetBone(name);
            return bone != null ? bone.localPosition : Vector3.zero;
        }

        public Quaternion GetBoneRotation(string name)
        {
            Transform bone = GetBone(name);
            return bone != null ? bone.rotation : GetQuaternion();
        }

        public ITransformObject GetBoneTransformObject(string name)
        {
            Transform bone = GetBone(name);
            if (bone == null) return null;
            TransformObject obj;
            // One wrapper per bone name, kept until SetBone or a rebuild clears it.
            if (!_boneObjects.TryGetValue(name, out obj))
            {
                obj = new TransformObject(bone.gameObject);
                _boneObjects.Add(name, obj);
            }
            return obj;
        }

        public void SetBoneVisible(string name, bool visible)
        {
            Transform bone = GetBone(name);
            if (bone == null) return;
            // Includes inactive renderers under the bone.
            foreach (var renderer in bone.GetComponentsInChildren<Renderer>(true))
                renderer.enabled = visible;
        }

        /// <summary>
        /// A skinned part (clothes, hair …) put on this skeleton: its skinned renderers are bound
        /// to the bones of this model with the same names.
        /// </summary>
        public void AttachSkinnedChild(ResourceGameObject child)
        {
            if (child == null || child.IsDestroyed) return;
            AttachChild(child);
            foreach (var skinned in child._UnityGameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                var bones = skinned.bones;
                for (int i = 0; i < bones.Length; i++)
                {
                    // Each bone of the part is swapped for this model's bone with the same name;
                    // bones not found keep the part's own Transform.
                    Transform bone = bones[i] != null ? GetBone(bones[i].name) : null;
                    if (bone != null) bones[i] = bone;
                }
                // Written back because the renderer's bones array is returned as a copy and only
                // an assignment changes the renderer.
                skinned.bones = bones;
            }
        }

        public void AttachToRoot(TransformObject child)
        {
            if (child != null) AttachToRoot(child.GetTransform());
        }

        public void AttachToRoot(Transform child)
        {
            // Does nothing until the model's instance exists.
            if (child == null || _resourceGameObject == null) return;
            child.SetParent(_resourceGameObject.transform, false);
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
        }

        public void AttachChildToBone(TransformObject child, string boneName)
        {
            if (child == null) return;
            Transform bone = GetBone(boneName);
            // Without the bone, the child is attached to the model itself and its pose is left as
            // AttachChild sets it.
            if (bone == null)
            {
                AttachChild(child);
                return;
            }
            child.SetParent(bone, false);
            child.GetTransform().localPosition = Vector3.zero;
            child.GetTransform().localRotation = Quaternion.identity;
        }

        public void AttachObject(string boneName, Transform go, XYZBool pos, XYZBool rotation, bool smooth, float smoothFactor)
        {
            Transform bone = GetBone(boneName);
            if (bone != null && go != null) Unique.Scripts.GFX.MBBoneLinker._AttachToBone(bone, go, pos, rotation, smooth, smoothFactor);
        }
        #endregion

        #region Materials
        /// <summary>
        /// Acts on the materials actually on the renderers; when _cloneMaterial was false these are
        /// the prefab's shared materials, so a change reaches every other user of them.
        /// </summary>
        private void _ForEachMaterial(Action<Material> action)
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] == null) continue;
                foreach (var material in _renderers[i].sharedMaterials)
                {
                    if (material != null) action(material);
                }
            }
        }

        private void _ResetProperty(string name)
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] == null) continue;
                var materials = _renderers[i].sharedMaterials;
                // Walks only the indices both arrays have, in case a renderer's materials were
                // changed after the rebuild.
                for (int j = 0; j < materials.Length && j < _originMaterials[i].Length; j++)
                {
                    var origin = _originMaterials[i][j];
                    // A slot that holds the original material itself, as when materials were not
                    // cloned, has nothing to restore from and is skipped.
                    if (materials[j] == null || origin == null || materials[j] == origin) continue;
                    // The setter is picked by name: _MainTex as a texture, names ending in Color
                    // such as _RimColor as a color, and all others such as _RimPower as a float.
                    if (name == "_MainTex") materials[j].SetTexture(name, origin.GetTexture(name));
                    else if (name.EndsWith("Color")) materials[j].SetColor(name, origin.GetColor(name));
                    else materials[j].SetFloat(name, origin.GetFloat(name));
                }
            }
        }

        public void SetMaterialProperty(string name, int value) { _ForEachMaterial(m => m.SetInt(name, value)); }
        public void SetMaterialProperty(string name, float value) { _ForEachMaterial(m => m.SetFloat(name, value)); }
        public void SetMaterialProperty(string name, Color value) { _ForEachMaterial(m => m.SetColor(name, value)); }
        public void SetMaterialProperty(string name, Vector4 value) { _ForEachMaterial(m => m.SetVector(name, value)); }
        public void SetMaterialProperty(string name, Matrix4x4 value) { _ForEachMaterial(m => m.SetMatrix(name, value)); }
        public void SetMaterialProperty(string name, Texture value) { _ForEachMaterial(m => m.SetTexture(name, value)); }

        /// <summary>
        /// The string names a texture asset that is already loaded; otherwise nothing changes.
        /// </summary>
        public void SetMaterialProperty(string name, string texture)
        {
            // The texture must already be loaded; this never starts a load.
            Texture content = ResourceManAsync.Instance.GetLoadedMainAsset<Texture>(texture);
            if (content != null) SetMaterialProperty(name, content);
        }

        public void ResetMainTexture() { _ResetProperty("_MainTex"); }
        public void ResetRimColor() { _ResetProperty("_RimColor"); }
        public void ResetRimPower() { _ResetProperty("_RimPower"); }
        public void ResetRimSize() { _ResetProperty("_RimSize"); }
        public void ResetOutlineColor() { _ResetProperty("_OutlineColor"); }
        public void ResetOutlineWidth() { _ResetProperty("_OutlineWidth"); }

        public void SetMaterialShader(Shader shader)
        {
            if (shader != null) _ForEachMaterial(m => m.shader = shader);
        }

        public void ResetMaterialShader()
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] == null) continue;
                var materials = _renderers[i].sharedMaterials;
                for (int j = 0; j < materials.Length && j < _originMaterials[i].Length; j++)
                {
                    if (materials[j] != null && _originMaterials[i][j] != null) materials[j].shader = _originMaterials[i][j].shader;
                }
            }
        }

        /// <summary>
        /// Every material goes back to a fresh copy of (or, uncloned, to) the prefab's own.
        /// </summary>
        public void ResetMaterialProperty()
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] == null) continue;
                var materials = new Material[_originMaterials[i].Length];
                for (int j = 0; j < materials.Length; j++)
                    materials[j] = _cloneMaterial && _originMaterials[i][j] != null ? new Material(_originMaterials[i][j]) : _originMaterials[i][j];
                _renderers[i].sharedMaterials = materials;
            }
        }

        /// <summary>
        /// Fades the highlight (_Highlight, 0 to 1) in or out over time.
        /// </summary>
        public void HightlightFadeInOrOut(float time, bool fadeIn)
        {
            _highlightFadeIn = fadeIn;
            _highlightTimer.Redefine(time);
            // Ticking with zero time writes the starting value at once, before any frame passes.
            _TickHighlight(0f);
        }

        private void _TickHighlight(float deltaTime)
        {
            // Once the timer is exceeded, the last value written stays on the materials.
            if (_highlightTimer.IsExceed()) return;
            _highlightTimer.Increase(deltaTime);
            // A timer with a total of 0 jumps straight to 1, making the fade instant; at a
            // progress of 0.3 a fade in writes 0.3 and a fade out writes 0.7.
            float value = _highlightTimer.Total > 0f ? _highlightTimer.CurrentNormalized : 1f;
            SetMaterialProperty("_Highlight", _highlightFadeIn ? value : 1f - value);
        }

        public void EnableShell() { _ForEachMaterial(m => m.SetFloat("_Shell", 1f)); }
        public void DisableShell() { _ForEachMaterial(m => m.SetFloat("_Shell", 0f)); }
        #endregion

        #region Visibility
        /// <summary>
        /// Shows the model as visible until ReleaseLockVisible, whatever Visible is set to
        /// meanwhile; unlockVisible is the visibility it has afterwards.
        /// </summary>
        public void LockVisible(bool visible, bool unlockVisible)
        {
            _lockVisible = true;
            _lockedVisible = visible;
            // The unlocked visibility is replaced too, so after the release the model shows
            // unlockVisible, not the value Visible had before.
            _visible = unlockVisible;
            _ApplyVisible();
        }

        public void ReleaseLockVisible()
        {
            _lockVisible = false;
            _ApplyVisible();
        }

        private void _ApplyVisible()
        {
            // A held lock overrides _visible.
            bool visible = _lockVisible ? _lockedVisible : _visible;
            for (int i = 0; i < _renderers.Length; i++)
            {
                if (_renderers[i] != null) _renderers[i].enabled = visible;
            }
        }

        public bool IsVisibleByAnyCamera()
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                // True as soon as any renderer reports isVisible, meaning some camera sees it.
                if (_renderers[i] != null && _renderers[i].isVisible) return true;
            }
            return false;
        }
        #endregion
    }
}
