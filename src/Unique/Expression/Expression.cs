/*
 * Defines the same expression contracts as the blackboard namespace, but here value expressions
 * and variable lookups by string key produce doubles. The operator and token lists are the same,
 * and arithmetic and comparison results feed the boolean expressions.
 */
namespace Unique.Expression
{
	public interface IBooleanExpression : IExpression
	{
        bool GetValue( IVariableProvider provider );
	}

	public interface IVariableExpression : IExpression
    {
        double GetValue( IVariableProvider provider );
    }

	public interface IVariableProvider
    {
        double GetVariableValue( string key );
    }

	public enum OperatorType
	{
		None,

		Add,
		Sub,
		Mul,
		Div,

		Less,
		LEqual,
		Equal,
		Greater,
		GEqual,
		NotEqual,

		Or,
		And,
		Xor,
	}

	public enum TokenType
	{
		None = 0,

		Const,
		Variable,

		AddOperator,
		SubOperator,
		MulOperator,
		DivOperator,
		RelationalOperator,
		LogicalOperator,

		LeftParen,
		RightParen,

	}
}
