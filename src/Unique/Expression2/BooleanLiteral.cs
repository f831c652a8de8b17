/*
 * Constant true or false operand for parsed expressions; GetValue ignores the provider and returns
 * Value.
 */
using UnityEngine;

namespace Unique.Expression2
{
    /// <summary>
    /// 布尔表达式的布尔值（True和False）
    /// </summary>
    public class BooleanLiteral : IVariableExpression
    {
        public bool Value;
        public bool GetValue(IVariableProvider provider)
        {
            return Value;
        }
    }
}
