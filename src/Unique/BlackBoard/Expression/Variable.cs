/*
 * Evaluates to the provider's value for Key, or to BlackBoardValue.DefaultValue without consulting
 * the provider when Key is null or empty.
 */
using CALTAVIA;

namespace Unique.BlackBoard.Expression
{
    public class Variable : IVariableExpression, IExpression
    {
        public string Key;
        public BlackBoardValue GetValue(IVariableProvider provider)
        {
            if (!string.IsNullOrEmpty(Key))
                return provider.GetVariableValue(Key);
            return BlackBoardValue.DefaultValue;
        }
    }
}
