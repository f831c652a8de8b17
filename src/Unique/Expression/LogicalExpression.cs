/*
 * Combines two boolean subexpressions with Or, And or Xor, and treats any incomplete node as true.
 */
namespace Unique.Expression
{
    public class LogicalExpression : IBooleanExpression
    {
        public IBooleanExpression Expression1;
        public IBooleanExpression Expression2;

        public OperatorType Operator = OperatorType.And;

        /// <summary>
        /// Or and And short-circuit, so Expression2 isn't evaluated once Expression1 decides; Xor
        /// always evaluates both. A missing operand or an operator outside these three returns
        /// true, which is also what the bare LogicalExpression returned by the Parser on an operand
        /// type mismatch evaluates to.
        /// </summary>
        public bool GetValue(IVariableProvider provider)
        {
            if (Expression1 != null && Expression2 != null)
            {
                switch (Operator)
                {
                    case OperatorType.Or:
                        {
                            return Expression1.GetValue(provider) || Expression2.GetValue(provider);
                        }
                    case OperatorType.And:
                        {
                            return Expression1.GetValue(provider) && Expression2.GetValue(provider);
                        }
                    case OperatorType.Xor:
                        {
                            return Expression1.GetValue(provider) ^ Expression2.GetValue(provider);
                        }
                }
            }
            return true;
        }
    }
}
