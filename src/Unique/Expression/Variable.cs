/*
 * Leaf node that looks up a named value from the provider at evaluation time.
 */
namespace Unique.Expression
{
    public class Variable : IVariableExpression
    {
        public string Key;

        public double GetValue(IVariableProvider provider)
        {
            // A null or empty Key yields 0 without consulting the provider.
            if (!string.IsNullOrEmpty(Key))
            {
                return provider.GetVariableValue(Key);
            }
            return 0;
        }
    }
}
