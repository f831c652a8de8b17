/*
 * Plays a named animation on a battle unit's character and completes after the clip length, or
 * after the descriptor's time when that is positive; _Tick counts the remaining length down by
 * deltaTime.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    //播放动作行为
    public class PlayAction : Unique.ActionBase<PlayActionDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.PlayAction;
            }
        }

        protected override void _OnStart()
        {
            var owner = _owner as BattleStageUnit;
            var descriptor = _descriptor;
            if (owner != null)
            {
                // The arguments 0, 0.2, 1.0 and true are passed as they are; a false return is
                // logged as unplayable and completes the action rather than interrupting it.
                if (owner.Character.PlayAnimation(descriptor.actionName, 0, 0.2f, 1.0f, true))
                {
                    _length = owner.Character.GetActionLength(descriptor.actionName);
                }
                else
                {
                    LogMan.Warning("PlayAction 无法播放指定动作（仅支持Animation，不支持Animator) : {0}", descriptor.actionName);
                    _Complete();
                    return;
                }
                //有可能有时间配置
                if (descriptor.time > 0)
                {
                    _length = descriptor.time;
                }
            }
            else
            {
                LogMan.Error("不支持播放非战斗单位的动作，找小明");
                _Interrupt();
                return;
            }

        }

        protected override void _Tick(float deltaTime)
        {
            // The check runs before the decrement, so completion comes on the tick after the
            // length reaches zero or below; e.g. a length of 0.25 with 0.1 ticks goes 0.15, 0.05,
            // −0.05 and completes on the fourth tick.
            if (_length <= 0)
                _Complete();
            _length -= deltaTime;
        }
        protected override void _PrepareRecycle()
        {
            _length = 0;
        }

        float _length = 0;
    }
}
