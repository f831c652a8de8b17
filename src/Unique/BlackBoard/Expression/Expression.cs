/*
 * Defines contracts for evaluating blackboard expressions. Boolean and value expressions are
 * evaluated against an IVariableProvider, which returns a CALTAVIA.BlackBoardValue for each string
 * key. The operator and token kinds list the parts that expressions are built from.
 */
namespace Unique.BlackBoard.Expression
{
	public interface IBooleanExpression : IExpression
	{
        bool	GetValue( IVariableProvider provider );
	}
	
	public interface IVariableExpression : IExpression
    {
        CALTAVIA.BlackBoardValue	GetValue( IVariableProvider provider );
    }
	
	public interface IVariableProvider
    {
        CALTAVIA.BlackBoardValue	GetVariableValue( string key );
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
