/*
 * Holds one lexical unit from Parser: its kind, its text, and two values derived from the kind,
 * Priority for reordering into postfix and OperatorType for building nodes.
 */
using UnityEngine;

namespace Unique.Expression2
{
    /// <summary>
    /// 词法分析生成的单元格标记
    /// </summary>
    public class Token
    {
        public TokenType TokenType = TokenType.None;
        /// <summary>
        /// 优先级
        /// </summary>
        public int Priority
        {
            get
            {
                // Higher values bind tighter: ! (5) over & (4) over | (3). Parentheses rank 2,
                // below every operator, so an incoming & or | never pops a pending left
                // parenthesis.
                switch (TokenType)
                {
                    case TokenType.BooleanLiteral: // T or F
                    case TokenType.Variable:       // 1 2 3
                        return 1;
                    case TokenType.LeftParen:      // (
                    case TokenType.RightParen:     // )
                        return 2;
                    case TokenType.OrOperator:     // |
                        return 3;
                    case TokenType.AndOperator:    // &
                        return 4;
                    case TokenType.NotOperator:    // !
                        return 5;
                }
                return 0;
            }
        }
        /// <summary>
        /// 计算类型，如！&|
        /// </summary>
        public OperatorType OperatorType
        {
            get
            {
                // Non-operator tokens map to None, and no token maps to Xor, so parsed expressions
                // never use Xor.
                switch (TokenType)
                {
                    case TokenType.NotOperator:
                        return OperatorType.Not;
                    case TokenType.AndOperator:
                        return OperatorType.And;
                    case TokenType.OrOperator:
                        return OperatorType.Or;
                }

                return OperatorType.None;
            }
        }
        /// <summary>
        /// Token的值,# & |...
        /// </summary>
        public string Value = "";
    }
}
