namespace Unique.Expression2
{
	/// <summary>
	/// A node of a parsed expression; the parser's result is one of the expression kinds that
	/// derive from it.
	/// </summary>
	public interface IExpression
	{
	}
}
