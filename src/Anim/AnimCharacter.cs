/*
 * Base for characters controlled by a storyboard timeline. Timeline and preview events become
 * action playback, 3D sounds, model swaps, visibility and attachment, all carried out through the
 * implementation. Queued actions are played by walking the queue with the elapsed delay and then
 * scheduling one reusable reserved event for the next entry. Any direct action play cancels that
 * reserved event. Shadow and weapon visibility are recorded when the implementation is ready and
 * restored on release. Every played 3D sound is recorded so Finish can stop them all.
 */
using UnityEngine;
using Anim.Config;
using Vector3 = UnityEngine.Vector3;
using System.Collections.Generic;

namespace Anim
{
    public abstract class AnimCharacter : AnimResource<IAnimCharacter, TimelineCharacterEvent>
    {
        public const string StatusKeyPlayAction = "PlayAction";

        /// <summary>
        /// Public field that is not read in this class.
        /// </summary>
        public bool deadBeforeAnim;
        protected bool ground;
        protected bool autotoward = true;
        protected ParticleSystem[] particles;

        /// <summary>
        /// Starts at 0, so a first ChangeModel(0) does nothing.
        /// </summary>
        private int currentModelId = 0;
        /// <summary>
        /// When false, ApplyCurve skips position, rotation and scale curves. Character events
        /// switch it on and off.
        /// </summary>
        private bool transformControlEnabled = true;
        private TimelineCharacterEvent lastPreviewEvent;
        /// <summary>
        /// One event cloned once and reused for every continuation of a queued action. Its time and
        /// param are rewritten on each scheduling.
        /// </summary>
        private TimelineCharacterEvent reservedQueueActionEvent;
        private bool originShadowVisible;
        private bool originWeaponVisible;
        /// <summary>
        /// Every sound passed to Play3DSound goes here. Stop3DSound does not remove entries; Finish
        /// stops all of them and then clears the list.
        /// </summary>
        private readonly List<PlaySoundParam> playedSounds = new List<PlaySoundParam>();

        protected Vector3 oldPos;

        protected AnimCharacter(int id, string name) : base(id, name) {}
        protected AnimCharacter(IAnimCharacter impl) : base(impl) {}

        public bool Ground
        {
            get { return ground; }
        }
        public bool AutoToward
        {
            get { return autotoward; }
        }
        public bool Moving
        {
            get
            {
                return implement.Moving;
            }
        }
        public bool IsDead
        {
            get { return implement.IsDead; }
        }
        public virtual bool ShouldCreateNew(AnimUnit unit)
        {
            if (unit == null)
                return false;

            // A new character is wanted only when the unit asks for one and the current one is
            // dead.
            if (unit.create_new_if_dead && IsDead)
                return true;

            return false;
        }
        public bool KeepPositionAfterAnim
        {
            get { return unit != null && unit.keep_position_after_anim; }
            set { if (unit != null) unit.keep_position_after_anim = value; }
        }
        protected override void OnImplementInited()
        {
            // Captured here and restored by ReleaseFromAnim and by preview keys 521 and 522.
            originShadowVisible = implement.ShadowVisible;
            originWeaponVisible = implement.WeaponVisible;
        }
        public override void ReleaseFromAnim()
        {
            implement.ShadowVisible = originShadowVisible;
            implement.WeaponVisible = originWeaponVisible;
        }
        public override void Finish()
        {
            base.Finish();
            // Every 3D sound played by this character is stopped.
            foreach (PlaySoundParam sound in playedSounds)
                Stop3DSound(sound);
            playedSounds.Clear();
        }

        public void SetAIEnabled(bool enabled)
        {
            implement.SetAIEnabled(enabled);
        }
        public void SetMoveStatus(bool ground, bool autotoward)
        {
            this.ground = ground;
            this.autotoward = autotoward;
        }
        public void MoveTo(Vector3 pos)
        {
            implement.DoMoveTo(pos);
        }

        protected override bool AttachResource(GameObject res, string bone)
        {
            return implement.DoAttachResource(res, bone);
        }

        public string ParseActionName(string actionName, bool builtin)
        {
            return implement.ParseActionName(actionName, builtin);
        }
        public void PlayBuiltinAction(string actionName, float speed = 1f, float startTime = 0f, float fadeTime = 0f, bool enableGfx = true)
        {
            // A pending queue continuation is cancelled so it cannot replace this action later.
            RemoveReservedQueueActions();
            actionName = ParseActionName(actionName, true);
            implement.DoPlayAction(actionName, speed, startTime, fadeTime, enableGfx);
        }
        public void PlayCustomAction(string actionName, float speed = 1f, float startTime = 0f, float fadeTime = 0f, bool enableGfx = true)
        {
            RemoveReservedQueueActions();
            actionName = ParseActionName(actionName, false);
            implement.DoPlayAction(actionName, speed, startTime, fadeTime, enableGfx);
        }
        public void PlayQueuedAction(TimelineCharacterEvent evt, float delay, bool preview)
        {
            PlayQueuedActionParam queuedAction = evt.param as PlayQueuedActionParam;
            // A reserved continuation carries the queue index it should resume from. A fresh
            // queued event starts at index 0.
            int startIndex = (evt.param is ReservedPlayQueuedActionParam) ? (evt.param as ReservedPlayQueuedActionParam).startIndex : 0;
            float nextActionTime = 0f;
            float startTime = 0f;
            string actionName = null;
            int idx = FindActionInQueue(queuedAction, startIndex, delay, out actionName, out startTime, out nextActionTime);
            if (idx >= 0 && actionName != null)
            {
                PlayActionParam currentAction = queuedAction.queue[idx];
                if (preview)
                {
                    // Preview plays the action frozen (speed 0, no fade) at the position the delay
                    // gives, and schedules nothing.
                    implement.DoPlayAction(actionName, 0f, startTime, 0f, currentAction.enableActionGfx);
                }
                else
                {
                    RemoveReservedQueueActions();
                    implement.DoPlayAction(actionName, currentAction.speed, startTime, currentAction.fadeTime, currentAction.enableActionGfx);
                    // A looping entry schedules itself again; otherwise the next entry is
                    // scheduled if one exists. The last entry without loop ends the chain.
                    if (currentAction.loop)
                        AddReservedQueueActionEvent(evt, nextActionTime, idx);
                    else if (idx < queuedAction.queue.Length - 1)
                        AddReservedQueueActionEvent(evt, nextActionTime, idx + 1);
                }
            }
        }
        private void AddReservedQueueActionEvent(TimelineCharacterEvent e, float nextActionTime, int startIndex)
        {
            if (reservedQueueActionEvent == null)
                reservedQueueActionEvent = e.Clone() as TimelineCharacterEvent;
            if (reservedQueueActionEvent != null)
            {
                ReservedPlayQueuedActionParam param = null;
                reservedQueueActionEvent.evt = e.evt;
                // The reserved event is itself being re-triggered, so its param is reused and
                // moved forward.
                if (e.param is ReservedPlayQueuedActionParam)
                {
                    param = (e.param as ReservedPlayQueuedActionParam);
                    reservedQueueActionEvent.param = param;
                }
                else
                {
                    // A fresh param copies the queue and flags. Its startIndex starts at the int
                    // default of 0 before the comparison below.
                    param = new ReservedPlayQueuedActionParam();
                    PlayQueuedActionParam queuedParam = e.param as PlayQueuedActionParam;
                    param.queue = queuedParam.queue;
                    param.builtin = queuedParam.builtin;
                }
                // When the index moves to a new entry, the event is pulled earlier by that entry's
                // fade time so the crossfade overlaps the boundary. A loop on the same index gets
                // 0.
                float fadeTime = (param.startIndex != startIndex && startIndex < param.queue.Length) ? param.queue[startIndex].fadeTime : 0f;
                param.startIndex = startIndex;
                param.guid = GUID;
                reservedQueueActionEvent.param = param;
                // Example: e.time 2, nextActionTime 1.5, next fade 0.2 gives 3.3.
                reservedQueueActionEvent.time = e.time + nextActionTime - fadeTime;
                storyBoard.AddReservedEvent(reservedQueueActionEvent);
            }
        }
        private void RemoveReservedQueueActions()
        {
            if (storyBoard != null)
                storyBoard.RemoveReservedEvent(guid);
        }
        private int FindActionInQueue(PlayQueuedActionParam param, int startIndex, float delay, out string actionName, out float startTime, out float nextActionTime)
        {
            int idx = startIndex;
            float tmpDelay = delay;
            nextActionTime = 0f;
            actionName = null;
            startTime = 0f;

            // Walks the queue and spends the delay on each entry's remaining length. Entries that
            // are null are skipped without using any delay. The walk stops at the shorter of the
            // queue and builtin arrays.
            while (tmpDelay >= 0f && idx < param.queue.Length && idx < param.builtin.Length)
            {
                PlayActionParam action = param.queue[idx];
                if (action != null)
                {
                    actionName = ParseActionName(action.actionName, param.builtin[idx]);
                    float actionLength = implement.GetActionLength(actionName);
                    // A start offset past the clip is clamped to the clip length.
                    startTime = Mathf.Min(action.startTime, actionLength);
                    if (startTime + tmpDelay <= actionLength || action.loop)
                    {
                        // Measured from the start offset, before the delay is added.
                        // PlayQueuedAction uses it to time the next reserved event.
                        nextActionTime = actionLength - startTime;
                        startTime += tmpDelay;
                        if (startTime > actionLength)
                        {
                            // Wraps a looping action into one clip length. Example: length 2,
                            // start 0.5, delay 3.7 gives 4.2, which wraps to 0.2.
                            startTime -= Mathf.FloorToInt(startTime / actionLength) * actionLength;
                        }
                        return idx;
                    }
                    else
                    {
                        // Example: queue A (length 2, start 0.5) then B (length 1) with delay 2. A
                        // leaves 0.5, so B is chosen at start time 0.5.
                        tmpDelay -= actionLength - startTime;
                    }
                }
                idx++;
            }

            // No entry can hold the remaining delay.
            return -1;
        }

        public void Play3DSound(PlaySoundParam param)
        {
            if (param != null)
            {
                implement.DoPlay3DSound(param.id, param.sound);
                playedSounds.Add(param);
            }
        }
        public void Stop3DSound(PlaySoundParam param)
        {
            if (param != null)
                implement.DoStop3DSound(param.id, param.sound);
        }

        public void ChangeModel(int id)
        {
            if (currentModelId != id)
            {
                currentModelId = id;
                // Switching to the character's own ID means resetting to its original model.
                if (id == ID)
                    implement.DoResetChangeModel();
                else
                    implement.DoChangeModel(id);
            }
        }

        public void Talk(TalkParam param)
        {
            if (param == null || string.IsNullOrEmpty(param.talk))
                return;

            // Speech shows only when UI is available. Null or empty text is ignored.
            if (AnimManager.Instance.API.UIAvailable())
                implement.DoTalk(param.talk);
        }

        protected override void ApplyCurve(Transform root, AnimCurveMetadata curve, float time)
        {
            // While transform control is off, other curve types still apply.
            if (!transformControlEnabled &&
                ((curve.curveType == CurveType.CurvePosition ||
                curve.curveType == CurveType.CurveRotation) ||
                curve.curveType == CurveType.CurveScale))
                return;

            base.ApplyCurve(root, curve, time);
        }

        protected override void DoTriggerEvent(TimelineCharacterEvent e)
        {
            switch (e.evt)
            {
                case AnimCharacterEventType.CharacterEventPlayBuiltinAction:
                    if (e.param is PlayActionParam)
                    {
                        PlayActionParam param = e.param as PlayActionParam;
                        PlayBuiltinAction(param.actionName, param.speed, param.startTime, param.fadeTime, param.enableActionGfx);
                    }
                    break;
                case AnimCharacterEventType.CharacterEventPlayCustomAction:
                    if (e.param is PlayActionParam)
                    {
                        PlayActionParam param = e.param as PlayActionParam;
                        PlayCustomAction(param.actionName, param.speed, param.startTime, param.fadeTime, param.enableActionGfx);
                    }
                    break;
                case AnimCharacterEventType.CharacterEventPlayQueuedAction:
                    if (e.param is PlayQueuedActionParam)
                    {
                        PlayQueuedAction(e, 0f, false);
                    }
                    break;
                case AnimCharacterEventType.CharacterEventShow:
                    Visible = true;
                    break;
                case AnimCharacterEventType.CharacterEventHide:
                    Visible = false;
                    break;
                case AnimCharacterEventType.CharacterEventMoveStatus:
                    if (e.param is ChangeMoveStatusParam)
                    {
                        autotoward = (e.param as ChangeMoveStatusParam).autotoward;
                        ground = (e.param as ChangeMoveStatusParam).ground;
                    }
                    break;
                case AnimCharacterEventType.CharacterEventPlay3DSound:
                    Play3DSound(e.param as PlaySoundParam);
                    break;
                case AnimCharacterEventType.CharacterEventStop3DSound:
                    Stop3DSound(e.param as PlaySoundParam);
                    break;
                case AnimCharacterEventType.CharacterEventChangeModel:
                    if (e.param is ChangeModelParam)
                        ChangeModel((e.param as ChangeModelParam).changeModelTarget);
                    break;
                case AnimCharacterEventType.CharacterEventTalk:
                    Talk(e.param as TalkParam);
                    break;
                case AnimCharacterEventType.CharacterEventEnableTransControl:
                    transformControlEnabled = true;
                    break;
                case AnimCharacterEventType.CharacterEventDisableTransControl:
                    transformControlEnabled = false;
                    break;
                case AnimCharacterEventType.CharacterEventShowShadow:
                    implement.ShadowVisible = true;
                    break;
                case AnimCharacterEventType.CharacterEventHideShadow:
                    implement.ShadowVisible = false;
                    break;
                case AnimCharacterEventType.CharacterEventShowWeapon:
                    implement.WeaponVisible = true;
                    break;
                case AnimCharacterEventType.CharacterEventHideWeapon:
                    implement.WeaponVisible = false;
                    break;
                case AnimCharacterEventType.CharacterEventCustom:
                    implement.TriggerCustomEvent(e.param);
                    break;
                case AnimCharacterEventType.CharacterEventAttach:
                    if (e.param is AttachParam)
                    {
                        AttachToResource(e.param as AttachParam);
                    }
                    break;
                case AnimCharacterEventType.CharacterEventDetach:
                    DetachFromResource();
                    break;
                case AnimCharacterEventType.CharacterEventRelease:
                    // Released only for input characters at runtime. The order is: detach,
                    // re-enable AI, restore shadow and weapon, stop sounds, then leave the
                    // context.
                    if (Input && IsInRuntime)
                    {
                        DetachFromResource();
                        SetAIEnabled(true);
                        ReleaseFromAnim();
                        Finish();
                        storyBoard.Context.RemoveResource(this);
                    }
                    break;
            }
        }
        protected override void DoPreviewEvent(TimelineCharacterEvent e, float delay, bool pause)
        {
            switch (e.evt)
            {
                case AnimCharacterEventType.CharacterEventPlayBuiltinAction:
                    if (e.param is PlayActionParam)
                    {
                        PlayActionParam param = e.param as PlayActionParam;
                        // Seeks by the delay scaled by speed. Example: startTime 0.2, delay 1.5,
                        // speed 2 gives 3.2. Pause freezes the action and fades are dropped.
                        PlayBuiltinAction(param.actionName, pause ? 0f : param.speed, param.startTime + delay * param.speed, 0f, param.enableActionGfx);
                    }
                    break;
                case AnimCharacterEventType.CharacterEventPlayCustomAction:
                    if (e.param is PlayActionParam)
                    {
                        PlayActionParam param = e.param as PlayActionParam;
                        PlayCustomAction(param.actionName, pause ? 0f : param.speed, param.startTime + delay * param.speed, 0f, param.enableActionGfx);
                    }
                    break;
                case AnimCharacterEventType.CharacterEventPlayQueuedAction:
                    if (e.param is PlayQueuedActionParam)
                    {
                        // Pause is passed as the preview flag, so a paused preview freezes the
                        // action and schedules no continuation.
                        PlayQueuedAction(e, delay, pause);
                    }
                    break;
                default:
                    // Non-action events behave the same in preview as at runtime.
                    TriggerEvent(e);
                    break;
            }
        }
        public override void PreviewDefaultEvent(int statusKey)
        {
            if (statusKey == 513)
            {
                Visible = true;
            }
            else if (statusKey == 517)
            {
                // Passes the id field, so ChangeModel restores the original model if it matches
                // ID.
                ChangeModel(id);
            }
            else if (statusKey == 521)
            {
                implement.ShadowVisible = originShadowVisible;
            }
            else if (statusKey == 522)
            {
                implement.WeaponVisible = originWeaponVisible;
            }
            else if (statusKey == 523)
            {
                DetachFromResource();
            }
        }

        public IEnumerable<KeyValuePair<string, string>> GetActionNames(bool enableGfx)
        {
            return implement.GetActionNames(enableGfx);
        }

        /// <summary>
        /// Pause and resume apply to both actions and 3D sounds.
        /// </summary>
        public override void OnPause()
        {
            implement.DoPauseAction();
            implement.DoPause3DSound();
        }
        public override void OnResume()
        {
            implement.DoResumeAction();
            implement.DoResume3DSound();
        }
    }
}
