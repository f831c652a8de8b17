namespace CALTAVIA.Unity {
    /// <summary>
    /// The animations of a window or view played together: what a window shows or hides with and
    /// what a UIAnimation collection builds. The target, when given, is the window itself.
    /// </summary>
    public class WindowAnimation : ParallelAnimation {
        public WindowAnimation(params AnimationBase[] anims)
            : base(anims) {
        }

        public WindowAnimation(IAnimationTarget target, params AnimationBase[] anims)
            : base(anims) {
            this.target = target;
        }
    }
}
