/*
 * Holds one lexed token as a kind plus its raw text. From these it derives the precedence used by
 * the parser's infix-to-postfix step and the OperatorType stored in built nodes.
 */
namespace Unique.BlackBoard.Expression
{
    /// <summary>
    /// 运算符和表达式符
    /// </summary>
    public class Token
    {

        /// <summary>
        /// Larger numbers bind tighter: Mul/Div 6, Add/Sub 5, comparisons 4, and logical operators
        /// 3. Because ||, &amp;&amp; and ^ all share 3, a||b&amp;&amp;c groups left to right as
        /// (a||b)&amp;&amp;c. Parentheses rank 2, below every operator, so the parser stops popping
        /// at an open parenthesis.
        /// </summary>
        public int Priority
        {
            get
            {
                switch (this.TokenType)
                {
                    case TokenType.Const:
                    case TokenType.Variable:
                        return 1;
                    case TokenType.LeftParen:
                    case TokenType.RightParen:
                        return 2;
                    case TokenType.LogicalOperator://  || XOR &&
                        return 3;

                    case TokenType.RelationalOperator://> < = <= >= !=
                        return 4;
                    case TokenType.AddOperator://+ -
                    case TokenType.SubOperator:
                        return 5;//优先级加大，优先 出栈
                    case TokenType.MulOperator://* /
                    case TokenType.DivOperator:
                        return 6;//优先级加大，优先 出栈
                }
                return 0;
            }
        }

        /// <summary>
        /// Relational and logical tokens are mapped by their text. Unrecognised text such as a lone
        /// =, !, | or &amp; gives None, as does every non-operator token.
        /// </summary>
        public OperatorType OperatorType
        {
            get
            {
                switch (this.TokenType)
                {
                    case TokenType.AddOperator: return OperatorType.Add;
                    case TokenType.SubOperator: return OperatorType.Sub;
                    case TokenType.MulOperator: return OperatorType.Mul;
                    case TokenType.DivOperator: return OperatorType.Div;
                    case TokenType.RelationalOperator:
                        switch (Value)
                        {
                            case "<": return OperatorType.Less;
                            case "<=": return OperatorType.LEqual;
                            case "==": return OperatorType.Equal;
                            case ">": return OperatorType.Greater;
                            case ">=": return OperatorType.GEqual;
                            case "!=": return OperatorType.NotEqual;
                            default: return OperatorType.None;
                        }
                    case TokenType.LogicalOperator:
                        switch (Value)
                        {
                            case "||": return OperatorType.Or;
                            case "&&": return OperatorType.And;
                            case "^": return OperatorType.Xor;
                            default: return OperatorType.None;
                        }
                    default:
                        return OperatorType.None;
                }
            }
        }

        /// <summary>
        /// Stays None for blank-tail and unknown-character tokens, which the parser passes through
        /// and then ignores.
        /// </summary>
        public TokenType TokenType = TokenType.None;

        /// <summary>
        /// 当前token的内容
        /// </summary>
        public string Value = "";
    }
}
