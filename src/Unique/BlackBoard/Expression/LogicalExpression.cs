/*
 * Combines two boolean sub-expressions with And, Or or Xor against one shared variable provider;
 * Or and And short-circuit, so the right operand is evaluated only when the left one does not
 * settle the result.
 */
using UnityEngine;

namespace Unique.BlackBoard.Expression
{
    /// <summary>
    /// 黑板上的表达式
    /// </summary>
    public class LogicalExpression : IBooleanExpression
    {
        public IBooleanExpression Expression1;
        public IBooleanExpression Expression2;
        public OperatorType Operator = OperatorType.And;
        public bool GetValue(IVariableProvider provider)
        {
            // When either operand is null, or Operator is none of the three cases below, the
            // result defaults to true.
            if (Expression1 != null && Expression2 != null)
            {
                switch (Operator)
                {
                    case OperatorType.Or:
                        return Expression1.GetValue(provider) || Expression2.GetValue(provider);
                    case OperatorType.And:
                        return Expression1.GetValue(provider) && Expression2.GetValue(provider);
                    case OperatorType.Xor:
                        return Expression1.GetValue(provider) ^ Expression2.GetValue(provider);
                }
            }
            return true;
        }
    }
}
