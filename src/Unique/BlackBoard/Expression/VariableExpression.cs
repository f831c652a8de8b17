/*
 * Evaluates a binary arithmetic node by applying BlackBoardValue's +, -, * or / to its operand
 * values, with Expression1 as the left operand.
 */
using CALTAVIA;

namespace Unique.BlackBoard.Expression
{
    public class VariableExpression : IVariableExpression, IExpression
    {
        public OperatorType Operator = OperatorType.Add;
        public IVariableExpression Expression1 = null, Expression2 = null;
        public BlackBoardValue GetValue(IVariableProvider provider)
        {
            if (Expression1 != null && Expression2 != null)
            {
                switch (Operator)
                {
                    case OperatorType.Add:
                        return Expression1.GetValue(provider) + Expression2.GetValue(provider);
                    case OperatorType.Sub:
                        return Expression1.GetValue(provider) - Expression2.GetValue(provider);
                    case OperatorType.Mul:
                        return Expression1.GetValue(provider) * Expression2.GetValue(provider);
                    case OperatorType.Div:
                        // For division, the right operand is evaluated before the left.
                        BlackBoardValue b = Expression2.GetValue(provider);
                        return Expression1.GetValue(provider) / b;
                }
            }
            // Null, not a default value, results when an operand is missing or the operator is not
            // arithmetic.
            return null;
        }
    }
}
