/*
 * Operator node the parser builds for each &, | and !: binary when both operands are set, unary
 * Not when only Expression1 is, evaluated recursively against one provider.
 */
using UnityEngine;

namespace Unique.Expression2
{
    /// <summary>
    /// 一个完整的表达式 Expression  = VariableExpression(Operator)VariableExpression
    /// </summary>
    public class VariableExpression : IVariableExpression
    {
        public IVariableExpression Expression1;
        public IVariableExpression Expression2;
        public OperatorType Operator = OperatorType.And;
        public bool GetValue(IVariableProvider provider)
        {
            if (Expression1 != null && Expression2 != null)
            {
                switch (Operator)
                {
                    case OperatorType.Or:
                        // || and && short-circuit, so the right subtree is not evaluated, and its
                        // variables are not read, once the left side decides the result.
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
            // Null operands, or an operator that does not fit the operand count, default to true.
            return true;
        }
    }
}
