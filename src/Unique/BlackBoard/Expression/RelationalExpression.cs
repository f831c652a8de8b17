/*
 * Compares the values of two arithmetic subexpressions using only BlackBoardValue's LessThan and
 * Equals, deriving all six relations from those two.
 */
using CALTAVIA;
using System;

namespace Unique.BlackBoard.Expression
{
    public class RelationalExpression : IBooleanExpression, IExpression
    {
        public OperatorType Operator = OperatorType.Less;
        public IVariableExpression Expression1 = null, Expression2 = null;
        /// <summary>
        /// Yields true when either operand is missing or the operator is none of the six relations,
        /// such as None from a lone '='.
        /// </summary>
        public bool GetValue(IVariableProvider provider)
        {
            if (Expression1 != null && Expression2 != null)
            {
                BlackBoardValue val1 = Expression1.GetValue(provider), val2 = Expression2.GetValue(provider);
                switch (Operator)
                {
                    case OperatorType.Less:
                        return val1.LessThan(val2);
                    case OperatorType.LEqual:
                        return val1.LessThan(val2) || val1.Equals(val2);
                    case OperatorType.Equal:
                        return val1.Equals(val2);
                    case OperatorType.Greater:
                        // Greater is computed as neither less nor equal.
                        return !val1.LessThan(val2) && !val1.Equals(val2);
                    case OperatorType.GEqual:
                        return !val1.LessThan(val2);
                    case OperatorType.NotEqual:
                        return !val1.Equals(val2);
                }
            }
            return true;
        }
    }
}
