/*
 * A lexed unit of formula text. TokenType says what kind of unit it is, Value holds the exact
 * characters read, and two computed properties derive what the Parser needs. Priority drives
 * operator precedence in _Infix2Postfix, and OperatorType picks the operator stored in the nodes
 * built by _ParseExpression. A token left at TokenType.None stands for trailing whitespace or an
 * unrecognised character.
 */
namespace Unique.Expression
{
    public class Token
    {
        /// <summary>
        /// Higher binds tighter: * and / (6) over + and - (5) over relational (4) over logical (3).
        /// Parentheses get 2, so a '(' on the operator stack ranks below every operator and halts
        /// popping. Operands (1) never reach that stack, and None gets 0.
        /// </summary>
        public int Priority
        {
            get
            {
                switch (TokenType)
                {
                    case TokenType.Const:
                    case TokenType.Variable:
                        {
                            return 1;
                        }
                    case TokenType.LeftParen:
                    case TokenType.RightParen:
                        {
                            return 2;
                        }
                    case TokenType.LogicalOperator:
                        {
                            return 3;
                        }
                    case TokenType.RelationalOperator:
                        {
                            return 4;
                        }
                    case TokenType.AddOperator:
                    case TokenType.SubOperator:
                        {
                            return 5;
                        }
                    case TokenType.MulOperator:
                    case TokenType.DivOperator:
                        {
                            return 6;
                        }
                }
                return 0;
            }
        }

        /// <summary>
        /// Defaults to None with an empty Value, which is the state _ParseNextToken returns when it
        /// reads no recognised character.
        /// </summary>
        public TokenType TokenType = TokenType.None;
        public string Value = "";

        /// <summary>
        /// Arithmetic types map one to one, while relational and logical tokens are decided by
        /// their text; for example, Value "&lt;=" gives LEqual. Operand, parenthesis and None
        /// tokens fall through to None.
        /// </summary>
        public OperatorType OperatorType
        {
            get
            {
                switch (TokenType)
                {
                    case TokenType.AddOperator:
                        {
                            return OperatorType.Add;
                        }
                    case TokenType.SubOperator:
                        {
                            return OperatorType.Sub;
                        }
                    case TokenType.MulOperator:
                        {
                            return OperatorType.Mul;
                        }
                    case TokenType.DivOperator:
                        {
                            return OperatorType.Div;
                        }
                    case TokenType.RelationalOperator:
                        {
                            // Value comes from _ParseRelationalOperator, so a lone "=" or "!" can
                            // arrive and maps to None.
                            switch (Value)
                            {
                                case "<":
                                    {
                                        return OperatorType.Less;
                                    }
                                case "<=":
                                    {
                                        return OperatorType.LEqual;
                                    }
                                case "==":
                                    {
                                        return OperatorType.Equal;
                                    }
                                case ">":
                                    {
                                        return OperatorType.Greater;
                                    }
                                case ">=":
                                    {
                                        return OperatorType.GEqual;
                                    }
                                case "!=":
                                    {
                                        return OperatorType.NotEqual;
                                    }
                                default:
                                    {
                                        return OperatorType.None;
                                    }
                            }
                        }
                    case TokenType.LogicalOperator:
                        {
                            switch (Value)
                            {
                                case "||":
                                    {
                                        return OperatorType.Or;
                                    }
                                case "&&":
                                    {
                                        return OperatorType.And;
                                    }
                                case "^":
                                    {
                                        return OperatorType.Xor;
                                    }
                                default:
                                    {
                                        return OperatorType.None;
                                    }
                            }
                        }
                }
                return OperatorType.None;
            }
        }
    }
}
