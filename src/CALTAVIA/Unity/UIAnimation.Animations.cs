/*
 * Two AnimationBase types. One stays running until a bundle load operation finishes and marks the
 * loaded bundles as preloaded on a UI node; the other passes an eased 0-to-1 progress value to a
 * callback.
 */
using UnityEngine;
using System;

namespace CALTAVIA.Unity
{
    public class BundleLoadOperationAnimation : AnimationBase
    {
        public delegate IBundleLoadOperation Loader(GUIWindow window, UINode node);
        readonly Loader loader;
        readonly GUIWindow window;
        readonly UINode node;

        IBundleLoadOperation ops;

        public BundleLoadOperationAnimation(Loader loader, GUIWindow window, UINode node)
        {
            // Duration is effectively unlimited; completion is decided by ShouldBeFinished.
            this.originDuration = float.MaxValue;
            this.loader = loader;
            this.window = window;
            this.node = node;
        }
        public TempList<String> GetBundles()
        {
            return this.ops == null ? null : this.ops.GetBundles();
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Without a loader or node, ops stays null and ShouldBeFinished reports done at once.
            if (this.loader != null && this.node != null)
            {
                this.ops = this.loader(this.window, this.node);
                this.node.MarkPreloadResources(this.ops.GetBundles());
            }
        }
        protected override void OnFinish()
        {
            base.OnFinish();
            // Preload marks are removed only when the load finished, the node has a command, and
            // UIMan reports that command inactive; otherwise they stay.
            if (this.node != null && this.ops != null && this.ops.isDone && this.node.cmd != null && !Bean<UIMan>.Instance.GetCmdActivity(this.node.cmd.ID))
            {
                this.node.UnmarkPreloadResources();
            }
        }
        protected override Boolean ShouldBeFinished(float time)
        {
            return this.ops == null || this.ops.isDone;
        }
    }

    public class PropertyAnimation : AnimationBase<float>
    {
        protected Action<float> updateAction;

        public PropertyAnimation(Action<float> updateAction,
            float duration = 0.3f, float delay = 0, Curve curve = Curve.Linear)
            : base(null, 0, 1, duration, delay, curve)
        {
            this.updateAction = updateAction;
        }

        /// <summary>
        /// Lets one instance be reused: clearing state and the last frame count makes it start
        /// over.
        /// </summary>
        public void Reset(Action<float> updateAction,
            float duration = 0.3f, float delay = 0, Curve curve = Curve.Linear)
        {
            this.updateAction = updateAction;
            this.originDuration = duration;
            this.originDelay = delay;
            this.curve = curve;
            this.state = UIAnimationState.None;
            this.lastExecuteFrameCount = 0;
        }

        protected override float Evaluate(float factor)
        {
            return factor;
        }

        /// <summary>
        /// Evaluate passes the factor through unchanged, so the setter hands the callback the
        /// curved 0-to-1 progress; the getter always reads 0.
        /// </summary>
        protected override float Value { get { return 0.0f; } set { if (this.updateAction != null) this.updateAction(this.ApplyCurve(value)); } }
        protected override Boolean ShouldBeFinished(float time)
        {
            // With startTime 2 and Duration 0.3, this finishes once time passes 2.3.
            return time - this.startTime > this.Duration;
        }
    }
}
