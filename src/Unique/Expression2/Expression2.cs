/*
 * Defines a boolean-only expression set: both expression interfaces return bool, and variables are
 * looked up by int key. The operators are limited to Or, And, Not and Xor, and boolean literals
 * replace numeric constants.
 */
namespace Unique.Expression2
{
    public interface IBooleanExpression : IExpression
    {
        bool GetValue(IVariableProvider provider);
    }

    public interface IVariableExpression : IExpression
    {
        bool GetValue(IVariableProvider provider);
    }

    public interface IVariableProvider
    {
        bool GetVariableValue(int key);
    }

    public enum OperatorType
    {
        None,
        Or,
        And,
        Not,
        Xor,
    }

    public enum TokenType
    {
        None = 0,

        BooleanLiteral,
        Variable,

        NotOperator,
        AndOperator,
        OrOperator,
        LeftParen,
        RightParen,

    }
}
