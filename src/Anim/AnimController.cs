using System;
using UnityEngine;
using Anim.Config;

namespace Anim
{
    /// <summary>
    /// One playing animation as the game sees it: started by Play, it loads the template's units
    /// into its context, plays them on a StoryBoard and reports play, skip and finish to the
    /// manager and to the caller's callbacks.
    /// </summary>
    public class AnimController
    {
        private readonly AnimTemplate template;
        private readonly AnimOverrideConfig overrideConfig;
        private readonly AnimRuntimeContext context;
        private readonly float startTime;
        private readonly Action<AnimController> onStartPlay;
        private readonly Action onFinish;
        private readonly Func<AnimController, string, AnimReaction> onMessage;
        private readonly Action<int, int> onLoadProgress;
        private readonly Func<AnimController, AnimReaction> onSkipped;
        private StoryBoard storyBoard;

        public int ID { get { return template.id; } }
        public AnimRuntimeContext Context { get { return context; } }
        public bool Finished { get; private set; }
        public bool HasCamera { get { return context.FindUnitWithType(AnimUnitType.AnimUnitCamera) != null; } }

        private AnimController(AnimTemplate template, AnimOverrideConfig overrideConfig, AnimRuntimeContext context, float startTime,
            Action<AnimController> onStartPlay, Action onFinish, Func<AnimController, string, AnimReaction> onMessage,
            Action<int, int> onLoadProgress, Func<AnimController, AnimReaction> onSkipped)
        {
            this.template = template;
            this.overrideConfig = overrideConfig;
            this.context = context;
            this.startTime = startTime;
            this.onStartPlay = onStartPlay;
            this.onFinish = onFinish;
            this.onMessage = onMessage;
            this.onLoadProgress = onLoadProgress;
            this.onSkipped = onSkipped;
            context.Template = template;
            context.OverrideConfig = overrideConfig;
            context.startTime = startTime;
        }

        /// <summary>
        /// Null when there is no such template or it may not play now (then onFinish runs at once,
        /// so the caller's flow goes on); a camera animation waits while another one plays.
        /// </summary>
        public static AnimController Play(int id, AnimRuntimeContext context = null, float startTime = 0f,
            Action<AnimController> onStartPlay = null, Action onFinish = null,
            Func<AnimController, string, AnimReaction> onMessage = null, Action<int, int> onLoadProgress = null,
            Func<AnimController, AnimReaction> onSkipped = null)
        {
            IAnimAPI api = AnimManager.Instance.API;
            AnimOverrideConfig overrideConfig;
            AnimTemplate template = api.GetAnimTemplateWithId(id, out overrideConfig);
            if (template == null || !AnimManager.Instance.CanPlayAnim(id)
                || (!template.allow_multi_instances && AnimManager.Instance.GetPlayingControllers(id).Count > 0))
            {
                if (onFinish != null) onFinish();
                return null;
            }
            AnimController controller = new AnimController(template, overrideConfig, context ?? new AnimRuntimeContext(), startTime,
                onStartPlay, onFinish, onMessage, onLoadProgress, onSkipped);
            if (AnimManager.Instance.AddControllerAndCheckPlayable(controller))
                controller.InitializeAndPlay();
            return controller;
        }

        /// <summary>
        /// Plays the template even if its play-once record says it was seen (no CanPlayAnim check);
        /// a missing template, or a second instance of one that allows only one, still ends at once
        /// through onFinish.
        /// </summary>
        public static AnimController ForcePlay(int id, AnimRuntimeContext context = null, float startTime = 0f,
            Action<AnimController> onStartPlay = null, Action onFinish = null,
            Func<AnimController, string, AnimReaction> onMessage = null)
        {
            AnimOverrideConfig overrideConfig;
            AnimTemplate template = AnimManager.Instance.API.GetAnimTemplateWithId(id, out overrideConfig);
            if (template == null || (!template.allow_multi_instances && AnimManager.Instance.GetPlayingControllers(id).Count > 0))
            {
                if (onFinish != null) onFinish();
                return null;
            }
            AnimController controller = new AnimController(template, overrideConfig, context ?? new AnimRuntimeContext(), startTime,
                onStartPlay, onFinish, onMessage, null, null);
            if (AnimManager.Instance.AddControllerAndCheckPlayable(controller))
                controller.InitializeAndPlay();
            return controller;
        }

        public void InitializeAndPlay()
        {
            AnimManager.Instance.API.SavePlayRecord(ID, overrideConfig != null ? overrideConfig.play_once : template.play_once);
            GameObject go = new GameObject("StoryBoard_" + ID);
            storyBoard = go.AddComponent<StoryBoard>();
            storyBoard.Init(this, context);
            context.PlaceStoryBoard(go.transform);
            context.CreateResources(storyBoard, OnResourcesCreated, onLoadProgress);
        }

        private void OnResourcesCreated()
        {
            if (Finished) return;
            if (template.pause_fight)
                AnimManager.Instance.API.PauseFight();
            storyBoard.Play(startTime);
            AnimManager.Instance.OnAnimPlay(this, template);
            if (onStartPlay != null)
                onStartPlay(this);
        }

        /// <summary>
        /// Hands a message event to the caller; its reaction may pause, stop or skip a goto.
        /// </summary>
        public AnimReaction OnMessage(string message)
        {
            AnimReaction reaction = onMessage != null ? onMessage(this, message) : AnimReaction.None;
            React(reaction);
            return reaction;
        }

        /// <summary>
        /// The caller's onSkipped decides; without one a skip stops the animation.
        /// </summary>
        public void Skip()
        {
            if (Finished) return;
            AnimReaction reaction = onSkipped != null ? onSkipped(this) : AnimReaction.Stop;
            if ((reaction & AnimReaction.Stop) != 0)
                AnimManager.Instance.OnAnimSkipPlay(this, template);
            React(reaction);
        }

        private void React(AnimReaction reaction)
        {
            if ((reaction & AnimReaction.Stop) != 0)
                Finish();
            else if ((reaction & AnimReaction.Pause) != 0)
                Pause();
        }

        public void Pause()
        {
            if (storyBoard != null) storyBoard.Pause();
        }

        public void Resume()
        {
            if (storyBoard != null) storyBoard.Resume();
        }

        public bool IsInLabel(string label)
        {
            return storyBoard != null && storyBoard.CurrentLabel() == label;
        }

        public void GotoLabel(string label)
        {
            if (storyBoard == null) return;
            float time = storyBoard.LabelTime(label);
            if (time >= 0f)
            {
                storyBoard.Seek(time);
                storyBoard.Resume();
            }
        }

        public void GotoLabelWhenNotIn(string label)
        {
            if (!IsInLabel(label))
                GotoLabel(label);
        }

        /// <summary>
        /// Ends the animation and runs the caller's onFinish.
        /// </summary>
        public void Finish()
        {
            if (Finished) return;
            End();
            AnimManager.Instance.OnAnimFinishPlay(this, template);
            if (onFinish != null)
                onFinish();
        }

        /// <summary>
        /// Ends the animation without telling the caller.
        /// </summary>
        public void Kill()
        {
            if (Finished) return;
            End();
        }

        private void End()
        {
            Finished = true;
            IAnimAPI api = AnimManager.Instance.API;
            if (storyBoard != null)
            {
                storyBoard.Stop();
                api.SetSkipEnable(null);
                context.Finish();
                UnityEngine.Object.Destroy(storyBoard.gameObject);
                if (template.pause_fight)
                    api.ResumeFight();
            }
            AnimManager.Instance.RemoveController(this);
            api.OnAfterFinish(context);
        }
    }
}
