/*
 * Turns a text formula into an expression tree in three passes. _LexicalInfix splits the string
 * into Tokens. _Infix2Postfix reorders them into postfix using an operator stack ranked by
 * Token.Priority. _ParseExpression folds the postfix list into Number, Variable,
 * VariableExpression, RelationalExpression and LogicalExpression nodes. All state lives in locals,
 * so nothing is kept between calls, and the tree is evaluated later against an IVariableProvider.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Unique.Expression
{
    public static class Parser
    {
        /// <summary>
        /// Null or empty input yields null without lexing. Whitespace-only input also yields null,
        /// because its single None token is skipped when the tree is built.
        /// </summary>
        public static IExpression BuildExpression(string expression)
        {
            if (!string.IsNullOrEmpty(expression))
            {
                var infix = _LexicalInfix(expression);
                var postfix = _Infix2Postfix(infix);
                return _ParseExpression(postfix);
            }
            else
            {
                return null;
            }
        }

        private static List<Token> _LexicalInfix(string expression)
        {
            var tokens = new List<Token>();
            int pos = 0;
            if (!string.IsNullOrEmpty(expression))
            {
                // Terminates because every _ParseNextToken call moves pos forward. It skips spaces
                // and tabs, then either consumes at least one character or returns a None token
                // once only whitespace remained.
                while (pos < expression.Length)
                {
                    tokens.Add(_ParseNextToken(expression, ref pos));
                }
            }
            return tokens;
        }

        /// <summary>
        /// Shunting-yard conversion: operands go straight to the output, and an operator first pops
        /// every stacked token of equal or higher Priority. This makes operators left-associative,
        /// so a - b - c becomes a b - c -. For a + b * c, * (6) outranks + (5) and is pushed on top
        /// of it, giving a b c * +. Tokens of other types, including None, pass to the output
        /// unchanged.
        /// </summary>
        private static List<Token> _Infix2Postfix(List<Token> infix)
        {
            List<Token> postfix = new List<Token>();

            Stack<Token> stack = new Stack<Token>();
            for (int i = 0; i < infix.Count; i++)
            {
                var token = infix[i];
                switch (token.TokenType)
                {
                    case TokenType.LeftParen:
                        {
                            stack.Push(token);
                            break;
                        }
                    case TokenType.RightParen:
                        {
                            // Pops operators back to the matching '('.
                            while (stack.Count > 0 && stack.Peek().TokenType != TokenType.LeftParen)
                            {
                                postfix.Add(stack.Pop());
                            }
                            // The '(' itself is dropped and never emitted. A ')' without a partner
                            // just empties the stack into the output.
                            if (stack.Count > 0 && stack.Peek().TokenType == TokenType.LeftParen)
                            {
                                stack.Pop();
                            }
                            break;
                        }
                    case TokenType.AddOperator:
                    case TokenType.SubOperator:
                    case TokenType.MulOperator:
                    case TokenType.DivOperator:
                    case TokenType.RelationalOperator:
                    case TokenType.LogicalOperator:
                        {
                            // A '(' on the stack has Priority 2, lower than any operator (3 to 6),
                            // so this loop never pops past it. Because logical (3) ranks below
                            // relational (4), which ranks below arithmetic, hp < 10 && x > 2
                            // becomes hp 10 < x 2 > &&.
                            while (stack.Count > 0 && token.Priority <= stack.Peek().Priority)
                            {
                                postfix.Add(stack.Pop());
                            }
                            stack.Push(token);
                            break;
                        }
                    default:
                        {
                            postfix.Add(token);
                            break;
                        }
                }
            }

            // Flushes the remaining operators. An unmatched '(' is flushed too and is later
            // ignored by _ParseExpression, which has no case for parentheses.
            while (stack.Count > 0)
            {
                postfix.Add(stack.Pop());
            }

            return postfix;
        }

        /// <summary>
        /// Evaluates the postfix list on a stack of nodes. Operands are pushed; each operator pops
        /// its right operand, then its left, and pushes the combined node. Arithmetic and
        /// relational operators accept only IVariableExpression operands, and logical operators
        /// accept only IBooleanExpression operands.
        /// </summary>
        private static IExpression _ParseExpression(List<Token> postfix)
        {
            Stack<IExpression> stack = new Stack<IExpression>();
            for (int i = 0; i < postfix.Count; i++)
            {
                var token = postfix[i];
                switch (token.TokenType)
                {
                    case TokenType.AddOperator:
                    case TokenType.SubOperator:
                    case TokenType.MulOperator:
                    case TokenType.DivOperator:
                        {
                            var expression = new VariableExpression();
                            // Right is popped first because it was pushed last, so a b - yields a
                            // - b, not b - a.
                            var right = stack.Pop() as IVariableExpression;
                            var left = stack.Pop() as IVariableExpression;
                            if (left != null && right != null)
                            {
                                expression.Expression1 = left;
                                expression.Expression2 = right;
                                expression.Operator = token.OperatorType;
                            }
                            else
                            {
                                // A boolean operand, as in (a < b) + 1, abandons the whole parse
                                // and returns an empty LogicalExpression, which evaluates to true.
                                return new LogicalExpression();
                            }
                            stack.Push(expression);
                            break;
                        }
                    case TokenType.RelationalOperator:
                        {
                            var expression = new RelationalExpression();
                            var right = stack.Pop() as IVariableExpression;
                            var left = stack.Pop() as IVariableExpression;
                            if (left != null && right != null)
                            {
                                expression.Expression1 = left;
                                expression.Expression2 = right;
                                expression.Operator = token.OperatorType;
                            }
                            else
                            {
                                return new LogicalExpression();
                            }
                            stack.Push(expression);
                            break;
                        }
                    case TokenType.LogicalOperator:
                        {
                            var expression = new LogicalExpression();
                            // Here the operands must be boolean, so a && b with two numeric
                            // variables also takes the fallback below.
                            var right = stack.Pop() as IBooleanExpression;
                            var left = stack.Pop() as IBooleanExpression;
                            if (left != null && right != null)
                            {
                                expression.Expression1 = left;
                                expression.Expression2 = right;
                                expression.Operator = token.OperatorType;
                            }
                            else
                            {
                                return new LogicalExpression();
                            }
                            stack.Push(expression);
                            break;
                        }
                    case TokenType.Const:
                        {
                            var expression = new Number();
                            // The invariant culture keeps '.' as the decimal separator under any
                            // system locale. The parsed value has only float precision once it is
                            // widened to double.
                            expression.Value = float.Parse(token.Value, CultureInfo.InvariantCulture);
                            stack.Push(expression);
                            break;
                        }
                    case TokenType.Variable:
                        {
                            var expression = new Variable();
                            expression.Key = token.Value;
                            stack.Push(expression);
                            break;
                        }
                }
            }

            // The top node is the result, and a well-formed formula leaves exactly one. An empty
            // postfix list, or one holding only None tokens, gives null.
            if (stack.Count > 0)
            {
                return stack.Pop();
            }

            return null;
        }

        /// <summary>
        /// Reads one token starting at pos and advances pos past it. A character outside the
        /// recognised set, such as a newline or '%', is consumed and returned as a None token with
        /// an empty Value, which later stages carry along and skip.
        /// </summary>
        private static Token _ParseNextToken(string expression, ref int pos)
        {
            _SkipSpace(expression, ref pos);
            Token token = new Token();
            if (pos < expression.Length)
            {
                if (expression[pos] == '+')
                {
                    token.TokenType = TokenType.AddOperator;
                    token.Value = "+";
                    pos++;
                }
                else if (expression[pos] == '-')
                {
                    token.TokenType = TokenType.SubOperator;
                    token.Value = "-";
                    pos++;
                }
                else if (expression[pos] == '*')
                {
                    token.TokenType = TokenType.MulOperator;
                    token.Value = "*";
                    pos++;
                }
                else if (expression[pos] == '/')
                {
                    token.TokenType = TokenType.DivOperator;
                    token.Value = "/";
                    pos++;
                }
                else if (expression[pos] == '<' || expression[pos] == '>' || expression[pos] == '=' || expression[pos] == '!')
                {
                    // '=' and '!' land here even on their own. Token.OperatorType maps a lone "="
                    // or "!" to None, and a RelationalExpression with that operator evaluates to
                    // true.
                    token.TokenType = TokenType.RelationalOperator;
                    token.Value = _ParseRelationalOperator(expression, ref pos);
                }
                else if (expression[pos] == '|' || expression[pos] == '&' || expression[pos] == '^')
                {
                    token.TokenType = TokenType.LogicalOperator;
                    token.Value = _ParseLogicalOperator(expression, ref pos);
                }
                else if ('0' <= expression[pos] && expression[pos] <= '9' || expression[pos] == '.')
                {
                    token.TokenType = TokenType.Const;
                    token.Value = _ParseNumber(expression, ref pos);
                }
                else if ('a' <= expression[pos] && expression[pos] <= 'z' || 'A' <= expression[pos] && expression[pos] <= 'Z' || expression[pos] == '_')
                {
                    token.TokenType = TokenType.Variable;
                    token.Value = _ParseVariable(expression, ref pos);
                }
                else if (expression[pos] == '(')
                {
                    token.TokenType = TokenType.LeftParen;
                    token.Value = "(";
                    pos++;
                }
                else if (expression[pos] == ')')
                {
                    token.TokenType = TokenType.RightParen;
                    token.Value = ")";
                    pos++;
                }
                else
                {
                    pos++;
                }
            }
            return token;
        }

        /// <summary>
        /// Takes one of &lt; &gt; = ! plus an optional following '=', so the possible results are
        /// &lt;, &lt;=, &gt;, &gt;=, =, ==, ! and !=. The input "=&gt;" is read as "=" followed by
        /// a separate "&gt;" token.
        /// </summary>
        private static string _ParseRelationalOperator(string expression, ref int pos)
        {
            string value = "";
            if (pos < expression.Length)
            {
                if (expression[pos] == '<' || expression[pos] == '>')
                {
                    value += expression[pos++];
                    if (pos < expression.Length && expression[pos] == '=') value += expression[pos++];
                }
                else if (expression[pos] == '!' || expression[pos] == '=')
                {
                    value += expression[pos++];
                    if (pos < expression.Length && expression[pos] == '=') value += expression[pos++];
                }
            }
            return value;
        }

        /// <summary>
        /// Reads "|" or "||", "&amp;" or "&amp;&amp;", or "^". Token maps a single | or &amp; to
        /// None, so only the doubled forms and ^ produce a working operator.
        /// </summary>
        private static string _ParseLogicalOperator(string expression, ref int pos)
        {
            string value = "";
            if (pos < expression.Length)
            {
                if (expression[pos] == '|')
                {
                    value += expression[pos++];
                    if (pos < expression.Length && expression[pos] == '|') value += expression[pos++];
                }
                else if (expression[pos] == '&')
                {
                    value += expression[pos++];
                    if (pos < expression.Length && expression[pos] == '&') value += expression[pos++];
                }
                else if (expression[pos] == '^')
                {
                    value += expression[pos++];
                }
            }
            return value;
        }

        /// <summary>
        /// Collects consecutive ASCII digits. It returns an empty string when none follow, as after
        /// the '.' in "3.".
        /// </summary>
        private static string _ParseInt(string expression, ref int pos)
        {
            string value = "";
            while (pos < expression.Length)
            {
                if ('0' <= expression[pos] && expression[pos] <= '9') value += expression[pos++];
                else break;
            }
            return value;
        }

        /// <summary>
        /// Accepts digits with an optional fraction, or a leading '.' followed by digits, so
        /// "12.5", ".5" and "3." are each read whole. There is no sign or exponent: "1e3" lexes as
        /// the number 1 and then the variable e3, and "-2" lexes as a subtraction token and then 2.
        /// </summary>
        private static string _ParseNumber(string expression, ref int pos)
        {
            string value = "";
            if (pos < expression.Length)
            {
                if ('0' <= expression[pos] && expression[pos] <= '9')
                {
                    value += _ParseInt(expression, ref pos);
                    if (pos < expression.Length && expression[pos] == '.')
                    {
                        value += expression[pos++];
                        value += _ParseInt(expression, ref pos);
                    }
                }
                else if (expression[pos] == '.')
                {
                    value += expression[pos++];
                    value += _ParseInt(expression, ref pos);
                }
            }
            return value;
        }

        /// <summary>
        /// An identifier is an ASCII letter or '_' followed by letters, digits or '_'. "hp_2" is
        /// one token, while "2hp" is the number 2 followed by hp.
        /// </summary>
        private static string _ParseVariable(string expression, ref int pos)
        {
            string value = "";
            if (pos < expression.Length)
            {
                if ('a' <= expression[pos] && expression[pos] <= 'z' || 'A' <= expression[pos] && expression[pos] <= 'Z' || expression[pos] == '_')
                {
                    value += expression[pos++];
                    while (pos < expression.Length)
                    {
                        if ('a' <= expression[pos] && expression[pos] <= 'z' || 'A' <= expression[pos] && expression[pos] <= 'Z' || '0' <= expression[pos] && expression[pos] <= '9' || expression[pos] == '_')
                        {
                            value += expression[pos++];
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Skips only spaces and tabs; other whitespace goes to the unknown-character branch of
        /// _ParseNextToken.
        /// </summary>
        private static void _SkipSpace(string expression, ref int pos)
        {
            while (pos < expression.Length)
            {
                if (expression[pos] == ' ' || expression[pos] == '\t') pos++;
                else break;
            }
        }

    }
}
