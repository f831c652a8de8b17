/*
 * Evaluates the descriptor's expression into a named value on the owner's blackboard. It completes
 * on success. On failure it logs an error naming the AI template, the data name and the
 * expression, then interrupts.
 */
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// Action： 改变角色黑板中的值
    /// </summary>
    public class ChangeBlackBoardData : ActionBase<ChangeBlackBoardDataDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.ChangeBlackBoardData; }
        }

        protected override void _OnStart()
        {
            var context = _descriptor;
            // When either the expression or the data name is empty, the method returns without
            // calling _Complete or _Interrupt, so the action stays in its started state.
            if (ExtendedString.IsNullOrEmpty(context.expression) || ExtendedString.IsNullOrEmpty(context.dataName))
                return;

            if (!_owner.ChangeBlackBoardData(context.dataName, context.expression))
            {
                LogMan.Error("ChangeBlackBoardData 出现错误，ai id = {0}, dataName = {1}, expression = {2}", _owner.AITemplateID, context.dataName, context.expression);
                _Interrupt();
            }
            else
            {
                _Complete();
            }
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
