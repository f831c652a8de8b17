/*
 * Evaluates a boolean expression from the descriptor against the blackboard variables of the
 * condition's context. The expression is parsed once at build, and the variable provider is
 * fetched at the same time. When either of them is missing, calculation returns the error result.
 */
using CALTAVIA;
using Unique;
using Unique.BlackBoard.Expression;
using Metadata;

namespace Client
{
    public class ConditionBlackBoardData : Condition<BlackBoardDataDescriptor>
    {
        IBooleanExpression _expression = null;  // 表达式
        IVariableProvider _dataProvider = null; // 数据提供者

        protected override bool _CalculateImpl()
        {
            if (_expression == null || _dataProvider == null)
                return _ResultWhenError();
            return _expression.GetValue(_dataProvider);
        }

        protected override void _OnBuildCompleted()
        {
            _dataProvider = _context.GetVariableProvider();
            if (!_descriptor.expression.IsNullOrEmpty())
            {
                // A parse result that is not an IBooleanExpression becomes null through the as
                // cast, so a non-boolean expression is handled like a failed parse.
                _expression = Unique.BlackBoard.Expression.Parser.BuildExpression(_descriptor.expression) as IBooleanExpression;
                if(_expression == null)
                    LogMan.Error("ConditionBlackBoardData 构建表达式发生错误，ai id = {0} expression = {1}"
                                , _context.subFSM.Content.stageUnit.AITemplateID
                                , _descriptor.expression);
            }
            else
            {
                LogMan.Error("ConditionBlackBoardData 表达式为空，ai id = {0}", _context.subFSM.Content.stageUnit.AITemplateID);
            }
        }

        protected override void _Stop()
        {
            // Clearing both makes any calculation after stop fall back to the error result.
            _expression = null;
            _dataProvider = null;
        }
    }
}
