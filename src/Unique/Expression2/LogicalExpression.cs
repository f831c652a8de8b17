/*
 * Combines two boolean sub-expressions with And, Or or Xor, or negates Expression1 alone with Not,
 * against the given provider; Or and And short-circuit, skipping the right operand when the left
 * decides.
 */
using UnityEngine;

namespace Unique.Expression2
{
    /// <summary>
    /// 一个完整的布尔表达式 Expression  = Expression1(Operator)Expression2
    /// </summary>
    public class LogicalExpression : IBooleanExpression
    {
        public IBooleanExpression Expression1;
        public IBooleanExpression Expression2;
        public OperatorType Operator = OperatorType.And;
        public bool GetValue(IVariableProvider provider)
        {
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
            else if (Expression1 != null && Operator == OperatorType.Not)
            {
                return !Expression1.GetValue(provider);
            }
            // Null operands or an unhandled operator give true, so a default-constructed instance
            // evaluates to true.
            return true;
        }
    }
}
