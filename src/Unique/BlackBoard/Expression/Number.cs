/*
 * Wraps a fixed blackboard value, built from a float or an int, as an expression whose GetValue
 * ignores the provider.
 */
using UnityEngine;

namespace Unique.BlackBoard.Expression
{
    /// <summary>
    /// VariableExpression的值（单个数值）
    /// </summary>
    public class Number : IVariableExpression
    {
        public CALTAVIA.BlackBoardValue Value;

        public Number(float value)
        {
            Value = new CALTAVIA.BlackBoardValue_Float(value);
        }

        public Number(int value)
        {
            Value = new CALTAVIA.BlackBoardValue_Int(value);
        }

        public CALTAVIA.BlackBoardValue GetValue(IVariableProvider provider)
        {
            // Returns the same stored instance on every call.
            return Value;
        }
    }
}
