/*
 * Compares two numeric subexpressions and yields a bool. The Parser builds one for each relational
 * operator it reads.
 */
namespace Unique.Expression
{
    public class RelationalExpression : IBooleanExpression
    {
        public IVariableExpression Expression1;
        public IVariableExpression Expression2;

        public OperatorType Operator = OperatorType.Less;

        /// <summary>
        /// Both operands are evaluated as doubles and compared exactly, so equality is sensitive to
        /// rounding: a constant 0.1, held at float precision, won't equal a variable holding the
        /// double 0.1. A missing operand, or OperatorType.None such as from a lone "=", returns
        /// true.
        /// </summary>
        public bool GetValue(IVariableProvider provider)
        {
            if (Expression1 != null && Expression2 != null)
            {
                switch (Operator)
                {
                    case OperatorType.Less:
                        {
                            return Expression1.GetValue(provider) < Expression2.GetValue(provider);
                        }
                    case OperatorType.LEqual:
                        {
                            return Expression1.GetValue(provider) <= Expression2.GetValue(provider);
                        }
                    case OperatorType.Equal:
                        {
                            return Expression1.GetValue(provider) == Expression2.GetValue(provider);
                        }
                    case OperatorType.Greater:
                        {
                            return Expression1.GetValue(provider) > Expression2.GetValue(provider);
                        }
                    case OperatorType.GEqual:
                        {
                            return Expression1.GetValue(provider) >= Expression2.GetValue(provider);
                        }
                    case OperatorType.NotEqual:
                        {
                            // Written as !(==), so a NaN operand makes NotEqual true, the same as
                            // C# != on doubles.
                            return !(Expression1.GetValue(provider) == Expression2.GetValue(provider));
                        }
                }
            }
            return true;
        }
    }
}
