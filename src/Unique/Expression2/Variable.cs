/*
 * Leaf operand naming a variable by integer key; each evaluation asks the provider again through
 * GetVariableValue.
 */
using UnityEngine;

namespace Unique.Expression2
{
    /// <summary>
    /// provider给出的key
    /// </summary>
    public class Variable : IVariableExpression
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int Key;
        public bool GetValue(IVariableProvider provider)
        {
            return provider.GetVariableValue(Key);
        }
    }
}
