/*
 * Stores a position near the context's target character into a Vector3 blackboard entry. The
 * target and the entry are checked first, and the action interrupts if either is missing. The
 * position is built from a random direction scaled by the descriptor radius, then passed through
 * StageManager.GetReachablePosition with the target's radius.
 */
using Client.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using System;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// Action： 获得随机目标附近坐标
    /// </summary>
    public class GetRandomPostionAroundTarget : ActionBase<GetRandomPostionAroundTargetDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.GetRandomPostionAroundTarget; }
        }

        protected override void _OnStart()
        {
            var target = ActionHelper.GetCharacter(_context.targetObject);
            if (target == null)
            {
                _Interrupt();
                return;
            }

            var getter = _context.GetBlackBoardData(_descriptor.blackBoardDataName) as BlackBoardValue_Vector3;
            if (getter == null)
            {
                LogMan.Error("没有名为{0}的Vector3黑板数据", _descriptor.blackBoardDataName);
                _Interrupt();
                return;
            }

            getter.value = _GetRandomPostionAroundPosition(target.Position, _descriptor.radius);
            _Complete();
        }

        private FFVector3 _GetRandomPostionAroundPosition(FFVector3 targetPos, float radius)
        {
            // A zero radius returns the target's own position without drawing any random numbers.
            if (ExtendedFloat.IsZero(radius))
                return targetPos;

            // The angle is a random fraction of a full turn in radians. For a draw of 0.25 the
            // angle is π/2, so sin is 1 and cos is 0, and the offset points along forward with
            // length radius.
            var angle = Singleton<FightRandomMan>.Instance.RandomSingle()*Math.PI*2;
            var offset = radius*(FFVector3.forward*(float) Math.Sin(angle) + FFVector3.right*(float) Math.Cos(angle));

            var radiusOffset = Singleton<FightRandomMan>.Instance.RandomSingle() > 0.5f ? 0.2f : -0.2f;
            // The target is resolved again here; _OnStart has already checked that it is not null.
            var target = ActionHelper.GetCharacter(_context.targetObject);
            return StageManager.GetReachablePosition(targetPos, offset, target.Radius, 0f);
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
