/*
 * Leaf node holding a constant; the provider is ignored.
 */
namespace Unique.Expression
{
    public class Number : IVariableExpression
    {
        /// <summary>
        /// The Parser fills this from float.Parse, so a literal 0.1 arrives as 0.10000000149011612
        /// rather than the double 0.1.
        /// </summary>
        public double Value;

        public double GetValue(IVariableProvider provider)
        {
            return Value;
        }
    }
}
