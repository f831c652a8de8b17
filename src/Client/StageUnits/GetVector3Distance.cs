/*
 * Writes the distance between two positions into a float blackboard entry. Each position is read
 * from the descriptor through the context's variable provider. A missing entry logs an error and
 * interrupts the action.
 */
using Client.StageUnits;
using Metadata;
using Unique;
using UnityEngine;

namespace Client.StageUnits
{
    /// <summary>
    /// Action： 计算两个SimpleTransform中的位置距离
    /// </summary>
    public class GetVector3Distance : ActionBase<GetVector3DistanceDescriptor>
    {
        public override CALTAVIA.ActionType type
        {
            get { return CALTAVIA.ActionType.GetVector3Distance; }
        }

        protected override void _OnStart()
        {
            var context = _descriptor;
            var getter = _context.GetBlackBoardData(context.distanceDataName) as CALTAVIA.BlackBoardValue_Float;
            if (getter == null)
            {
                CALTAVIA.LogMan.Error("没有名为{0}的Vector3黑板数据", context.distanceDataName);
                _Interrupt();
                return;
            }

            var position1 = context.position1.GetData(_context.GetVariableProvider());
            var position2 = context.position2.GetData(_context.GetVariableProvider());
            // Stores the magnitude of position1 minus position2; for example, (0,0,0) and (3,4,0)
            // store 5.
            getter.value = (position1 - position2).magnitude;

            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
