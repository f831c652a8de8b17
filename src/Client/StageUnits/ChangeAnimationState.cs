/*
 * Finds the currently playing fight animation controller by the descriptor's id and sends it the
 * descriptor message as a label jump. The action then completes at once, so the empty tick and
 * interrupt hooks never do any work. If no controller with that id is playing, nothing changes and
 * the action still completes.
 */
using Client.StageUnits;
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 动画切换状态指令
    /// </summary>
    public class ChangeAnimationState : ActionBase<ChangeAnimationStateDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.ChangeAnimState; }
        }

        protected override void _OnStart()
        {
            var controller = Singleton<FightAnimationManager>.Instance.GetPlayingAnimationController(_descriptor.id);
            if (controller != null)
                controller.GotoLabelWhenNotIn(_descriptor.message);

            _Complete();
        }

        protected override void _Tick(float deltaTime)
        {
        }

        protected override void _OnInterrupt()
        {
        }

        protected override void _PrepareRecycle()
        {
        }

        protected override void _OnCompleted()
        {
        }
    }
}
