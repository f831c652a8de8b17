/*
 * Owns one Model and keeps the gadget's wanted state in fields: state index, scale, highlight,
 * visibility and audio. Each Load reapplies that state to the freshly loaded model. Load tags the
 * root with the stage unit, applies scale times offsetScale, restores visibility, replays the
 * current state and turns the highlight on at once. The caller feeds UpdateAudio the listener
 * distance so the state's sound starts and stops, and Tick advances the model. After Destroy both
 * Tick and Load do nothing.
 */
using Client.StageUnits;
using Metadata;
using Unique;
using Unique.StageUnits;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// The scene side of a gadget: its model (the template's asset bundle scaled by the present's
    /// OffsetScale), its transform, its states (each plays its animation, fading over the
    /// state's switchTime, and has a looping sound heard within audioRadius), its highlight and a
    /// visibility that a lock can hold against SetVisible.
    /// </summary>
    public class GadgetView : IGadgetView
    {
        /// <summary>
        /// Seconds the highlight takes to fade in or out when SetHightlight is not asked to be
        /// immediate.
        /// </summary>
        private const float HighlightFadeTime = 0.3f;

        private readonly GadgetTemplate template;
        private readonly int unitId;
        private readonly TransformableStageUnit tag;
        private readonly Model model;

        private int stateIndex;
        /// <summary>
        /// Per-asset factor set by Load and multiplied with scale in _ApplyScale, so SetScale and a
        /// reload each keep the other's part.
        /// </summary>
        private FFVector3 offsetScale = FFVector3.one;
        private FFVector3 scale = FFVector3.one;
        private bool highlight;
        private bool visible = true;
        private bool visibleLocked;
        /// <summary>
        /// The value visibility takes when the lock is released; Load also shows this value while a
        /// lock is held.
        /// </summary>
        private bool visibleAfterLock = true;
        /// <summary>
        /// True only after PlaySFX reported success; _StopAudio clears it so UpdateAudio can start
        /// the sound again.
        /// </summary>
        private bool audioPlaying;
        private bool destroyed;

        public GadgetView(GadgetTemplate template, int stateIndex, int unitId, TransformableStageUnit tag, bool setHighlight, bool loadOnCreate)
        {
            this.template = template;
            this.stateIndex = stateIndex;
            this.unitId = unitId;
            this.tag = tag;
            this.highlight = setHighlight;
            model = new Model(ResourceGameObjectTag.Gadget);
            // Without loadOnCreate the model stays empty and Root stays null until Reload or Load
            // is called.
            if (loadOnCreate)
                Reload();
        }

        /// <summary>
        /// The model's scene object (null until it is loaded).
        /// </summary>
        public GameObject Root
        {
            get { return model._UnityGameObject; }
        }

        public int UnitId
        {
            get { return unitId; }
        }

        #region transform
        public FFVector3 GetPosition() { return model.GetPosition(); }
        public FFRotation1 GetRotation() { return model.GetRotation(); }
        public FFVector3 GetForward() { return model.GetForward(); }
        public ITransformObject BAD_GetTransfromObject() { return model; }
        public bool GetActive() { return model.GetActive(); }

        public void Reload()
        {
            // Nothing loads when the template, its present or its bundle name is missing, and Root
            // then stays null.
            if (template == null || template.present == null || string.IsNullOrEmpty(template.present.AssetsBundle))
                return;
            // The current highlight flag is passed as the cloneMaterial argument.
            Load(template.present.AssetsBundle, template.present.OffsetScale, highlight);
        }

        public void Unload()
        {
            _StopAudio();
            model.Unload();
        }

        public void Load(string file, FFVector3 offsetScale, bool cloneMaterial)
        {
            if (destroyed)
                return;
            this.offsetScale = offsetScale;
            model.Load(ModelInfo.Create(file, 1f), cloneMaterial);
            // An existing StageUnitTag on the root is reused rather than added twice, and it is
            // pointed at this gadget's stage unit.
            if (Root != null)
            {
                var unitTag = Root.GetComponent<StageUnitTag>();
                if (unitTag == null)
                    unitTag = Root.AddComponent<StageUnitTag>();
                unitTag.stageUnit = tag;
            }
            _ApplyScale();
            // While a lock is held, the new model shows visibleAfterLock here, not the value that
            // was passed to LockVisible.
            model.Visible = visibleLocked ? visibleAfterLock : visible;
            // The stored index is unchanged, so the state's animation starts with no fade and the
            // sound is not stopped.
            ChangeToState(stateIndex);
            if (highlight)
                model.HightlightFadeInOrOut(0f, true);
        }

        public void SetRotation(FFRotation1 rotation) { model.SetRotation(rotation.ToUnityQuaternion()); }
        public bool IsDestroyed() { return destroyed || model.IsDestroyed; }
        public void SetPosition(FFVector3 pos) { model.SetPosition((Vector3)pos); }

        public void SetScale(FFVector3 scale)
        {
            this.scale = scale;
            _ApplyScale();
        }

        public void Destroy()
        {
            // Destroy runs once; later calls return here, and IsDestroyed stays true.
            if (destroyed)
                return;
            _StopAudio();
            model.Destroy();
            destroyed = true;
        }

        public void SetName(string name) { model.SetRootName(name); }

        public void SetHightlight(bool enable, bool isImmediate = false)
        {
            // An unchanged flag returns early, so repeated calls do not restart the fade.
            if (highlight == enable)
                return;
            highlight = enable;
            model.HightlightFadeInOrOut(isImmediate ? 0f : HighlightFadeTime, enable);
        }

        public void SetVisible(bool enable)
        {
            // The value is stored even while locked, but ReleaseLockVisible then replaces it with
            // visibleAfterLock.
            visible = enable;
            if (!visibleLocked)
                model.Visible = enable;
        }

        public void LockVisible(bool visible, bool afterLockVisible)
        {
            // Locks are not counted: a second LockVisible only replaces the after-lock value, and
            // one release ends it.
            visibleLocked = true;
            visibleAfterLock = afterLockVisible;
            model.Visible = visible;
        }

        public void ReleaseLockVisible()
        {
            // Releasing without a lock does nothing, so the value stored by SetVisible is kept.
            if (!visibleLocked)
                return;
            visibleLocked = false;
            visible = visibleAfterLock;
            model.Visible = visible;
        }
        #endregion

        public void Tick()
        {
            if (!destroyed)
                model.Tick(Time.deltaTime);
        }

        /// <summary>
        /// The current state's sound plays while the listener is within its audioRadius.
        /// </summary>
        public void UpdateAudio(float distance)
        {
            var state = _CurrentState;
            // The range test is inclusive. With an audioRadius of 10, the sound plays at distance
            // 10 and stops at 10.5. A state without a clip, or an index out of range, never plays.
            bool inRange = state != null && !string.IsNullOrEmpty(state.audioClip) && distance <= state.audioRadius;
            if (inRange && !audioPlaying)
                audioPlaying = model.PlaySFX(state.audioClip);
            else if (!inRange && audioPlaying)
                _StopAudio();
        }

        public void ChangeToState(int targetIndex)
        {
            // An index out of range is ignored, and stateIndex keeps its old value.
            if (template == null || !template.HasState || targetIndex < 0 || targetIndex >= template.states.Count)
                return;
            // Going from state 0 to state 2 stops the old sound and fades over state 2's
            // switchTime. Re-entering the same state snaps with a fade of 0 and keeps the sound.
            bool changed = targetIndex != stateIndex;
            stateIndex = targetIndex;
            if (changed)
                _StopAudio();
            var state = template.states[targetIndex];
            if (!string.IsNullOrEmpty(state.animationName))
                model.PlayAnimationClip(state.animationName, 1f, changed ? state.switchTime : 0f);
        }

        private GadgetTemplate.StateData _CurrentState
        {
            get
            {
                if (template == null || !template.HasState || stateIndex < 0 || stateIndex >= template.states.Count)
                    return null;
                return template.states[stateIndex];
            }
        }

        private void _ApplyScale()
        {
            // This is a component-wise product: a scale of (2,2,2) with an offsetScale of
            // (0.5,1,1) gives (1,2,2).
            model.SetScale(new Vector3(scale.x * offsetScale.x, scale.y * offsetScale.y, scale.z * offsetScale.z));
        }

        private void _StopAudio()
        {
            if (audioPlaying)
                model.StopSFX();
            // Cleared even when nothing was playing.
            audioPlaying = false;
        }
    }
}
