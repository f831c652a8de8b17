/*
 * Combines two numeric subexpressions with +, -, * or / into a double. The Parser builds one for
 * each arithmetic operator.
 */
namespace Unique.Expression
{
    public class VariableExpression : IVariableExpression
    {
        public IVariableExpression Expression1;
        public IVariableExpression Expression2;

        public OperatorType Operator = OperatorType.Add;

        /// <summary>
        /// A missing operand, or an operator other than the four arithmetic ones, returns 0.
        /// </summary>
        public double GetValue(IVariableProvider provider)
        {
            if (Expression1 != null && Expression2 != null)
            {
                switch (Operator)
                {
                    case OperatorType.Add:
                        {
                            return Expression1.GetValue(provider) + Expression2.GetValue(provider);
                        }
                    case OperatorType.Sub:
                        {
                            return Expression1.GetValue(provider) - Expression2.GetValue(provider);
                        }
                    case OperatorType.Mul:
                        {
                            return Expression1.GetValue(provider) * Expression2.GetValue(provider);
                        }
                    case OperatorType.Div:
                        {
                            // Unlike the other cases, the divisor is evaluated before the
                            // dividend. Both 0.0 and -0.0 pass the zero test; the error is then
                            // reported through the crash log and 0 is returned instead of an
                            // infinity or NaN, so 5 / 0 evaluates to 0.
                            var e = Expression2.GetValue(provider);
                            if (e == 0.0f)
                            {
                                CALTAVIA.LogMan.Crash("Variable Expression Div Zero Error");
                                return 0;
                            }
                            return Expression1.GetValue(provider) / e;
                        }
                }
            }
            return 0;
        }

    }
}
