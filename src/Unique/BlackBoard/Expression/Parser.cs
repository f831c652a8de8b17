/*
 * Turns a text formula into an evaluable expression tree in three passes that BuildExpression runs
 * in order. The lexer walks the string with one shared position passed by ref. _ParseNextToken
 * skips spaces and tabs, picks a sub-reader by the first character, and each sub-reader advances
 * that position past what it consumed. The infix token list is then reordered into postfix with an
 * operator stack ranked by Token.Priority. The postfix list is folded with a second stack into
 * VariableExpression, RelationalExpression and LogicalExpression nodes over Number and Variable
 * leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Fight;
using Client.Character;

namespace Unique.BlackBoard.Expression
{
    public static class Parser
    {
        /// <summary>
        /// Returns null for a null or empty string. Otherwise it returns the tree root. The root
        /// can also be null when no token yields a node, or a new LogicalExpression when an
        /// operator gets operands of the wrong kind.
        /// </summary>
        public static IExpression BuildExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression))
                return null;
            List<Token> infix = _LexicalInfix(expression);
            List<Token> postfix = _Infix2Postfix(infix);
            return _ParseExpression(postfix);
        }


        /// <summary>
        /// 词法分析，将字符串转中间表达式
        /// </summary>
        static List<Token> _LexicalInfix(string expression)
        {
            List<Token> infix = new List<Token>();
            int pos = 0;
            if (!string.IsNullOrEmpty(expression))
            {
                // Each _ParseNextToken call moves pos forward by at least one character, or to the
                // end when only blanks remained, so the loop always ends. Trailing blanks or an
                // unknown character add a token whose TokenType stays None.
                while (pos < expression.Length)
                {
                    infix.Add(_ParseNextToken(expression, ref pos));
                }
            }
            return infix;
        }

        /// <summary>
        /// 中缀转后缀
        /// </summary>
        static List<Token> _Infix2Postfix(List<Token> infix)
        {
            List<Token> postfix = new List<Token>();
            // Holds operators and open parentheses until their place in the output is known;
            // operands never enter it.
            Stack<Token> stack = new Stack<Token>();
            for (int i = 0; i < infix.Count; ++i)
            {
                Token token = infix[i];
                switch (token.TokenType)
                {
                    case TokenType.LeftParen:
                        stack.Push(token);
                        break;
                    // Moves operators to the output back to the nearest open parenthesis and drops
                    // that parenthesis. With no matching one, the whole stack is emptied and
                    // nothing else happens.
                    case TokenType.RightParen:
                        while ((stack.Count > 0) && (stack.Peek().TokenType != TokenType.LeftParen))
                        {
                            postfix.Add(stack.Pop());
                        }
                        if ((stack.Count > 0) && (stack.Peek().TokenType == TokenType.LeftParen))
                        {
                            stack.Pop();
                        }
                        break;
                    case TokenType.AddOperator:
                    case TokenType.SubOperator:
                    case TokenType.MulOperator:
                    case TokenType.DivOperator:
                    case TokenType.RelationalOperator:
                    case TokenType.LogicalOperator:
                        // Pops every stacked operator whose Priority is at least this one's, then
                        // stacks this one. Equal priority pops, which makes operators
                        // left-associative: a-b-c becomes a b - c -. Higher priority binds
                        // tighter: a+b*c gives a b c * +. An open parenthesis has Priority 2,
                        // below every operator, so popping stops at it.
                        while ((stack.Count > 0) && (token.Priority <= stack.Peek().Priority))
                        {
                            postfix.Add(stack.Pop());
                        }
                        stack.Push(token);
                        break;
                    // Constants, variables and None tokens go straight to the output in input
                    // order.
                    default:
                        postfix.Add(token);
                        break;
                }
            }
            // Operators still stacked are appended top first, which keeps the tighter-binding ones
            // ahead. An unmatched open parenthesis is appended too and later ignored by
            // _ParseExpression.
            while (stack.Count > 0)
            {
                postfix.Add(stack.Pop());
            }
            return postfix;
        }

        /// <summary>
        /// 构建表达式数据
        /// </summary>
        static IExpression _ParseExpression(List<Token> postfix)
        {

            // Holds finished subtrees; each operator replaces its two operands with one node.
            Stack<IExpression> stack = new Stack<IExpression>();
            for (int i = 0; i < postfix.Count; ++i)
            {
                Token token = postfix[i];
                switch (token.TokenType)
                {
                    case TokenType.AddOperator:
                    case TokenType.SubOperator:
                    case TokenType.MulOperator:
                    case TokenType.DivOperator:
                        {
                            VariableExpression ve = new VariableExpression();
                            // The first pop is the right operand and the second is the left, so
                            // Expression1 gets the earlier one. For a b - this yields a - b, not b
                            // - a.
                            IVariableExpression expr1 = stack.Pop() as IVariableExpression;
                            IVariableExpression expr2 = stack.Pop() as IVariableExpression;
                            if (expr1 != null && expr2 != null)
                            {
                                ve.Expression1 = expr2;
                                ve.Expression2 = expr1;
                                ve.Operator = token.OperatorType;
                            }
                            else
                            {
                                // An operand that is not an IVariableExpression ends the whole
                                // build with a new LogicalExpression instead of a partial tree.
                                return new LogicalExpression(); //默认值
                            }
                            stack.Push(ve);
                            break;
                        }
                    case TokenType.RelationalOperator:
                        {
                            RelationalExpression re = new RelationalExpression();
                            // Both sides of a comparison must be IVariableExpression values;
                            // otherwise the build takes the same fallback.
                            IVariableExpression expr1 = stack.Pop() as IVariableExpression;
                            IVariableExpression expr2 = stack.Pop() as IVariableExpression;
                            if (expr1 != null && expr2 != null)
                            {
                                re.Expression1 = expr2;
                                re.Expression2 = expr1;
                                re.Operator = token.OperatorType;
                            }
                            else
                            {
                                return new LogicalExpression(); //默认值
                            }
                            stack.Push(re);
                            break;
                        }
                    case TokenType.LogicalOperator:
                        {
                            LogicalExpression le = new LogicalExpression();
                            // Logical operators need IBooleanExpression operands; any other
                            // operand takes the fallback.
                            IBooleanExpression expr1 = stack.Pop() as IBooleanExpression;
                            IBooleanExpression expr2 = stack.Pop() as IBooleanExpression;
                            if (expr1 != null && expr2 != null)
                            {
                                le.Expression1 = expr2;
                                le.Expression2 = expr1;
                                le.Operator = token.OperatorType;
                            }
                            else
                            {
                                return new LogicalExpression(); //默认值
                            }
                            stack.Push(le);
                            break;
                        }
                    case TokenType.Const:
                        {
                            // float.Parse uses the invariant culture and throws on a lone "." token;
                            // "3." parses to 3.
                            Number num = new Number(float.Parse(token.Value, System.Globalization.CultureInfo.InvariantCulture));
                            stack.Push(num);
                            break;
                        }
                    case TokenType.Variable:
                        {
                            // The name is stored as given; its value is looked up from the
                            // provider only at evaluation time.
                            Variable raw = new Variable();
                            raw.Key = token.Value;
                            stack.Push(raw);
                            break;
                        }
                }
            }
            // The top of the stack is the root. With well-formed input it is the only entry, and
            // any entries left below it are dropped.
            if (stack.Count > 0)
                return stack.Pop();
            return null;
        }

        /// <summary>
        /// Reads one token at pos after skipping blanks. Multi-character tokens are delegated to
        /// readers that advance pos themselves; single-character ones advance it here.
        /// </summary>
        static Token _ParseNextToken(string expression, ref int pos)
        {
            _SkipSpace(expression, ref pos);
            Token token = new Token();
            // When only blanks remained, the token keeps TokenType None and an empty Value.
            if (pos < expression.Length)
            {
                if(expression[pos] == '+') 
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
                    token.TokenType = TokenType.RelationalOperator;
                    token.Value = _ParseRelationalOperator(expression, ref pos);
                }
                else if (expression[pos] == '|' || expression[pos] == '&' || expression[pos] == '^') 
                {
                    token.TokenType = TokenType.LogicalOperator;
                    token.Value = _ParseLogicalOperator(expression, ref pos);
                }
                else if (expression[pos] >= '0' && expression[pos] <= '9' || expression[pos] == '.') 
                {
                    token.TokenType = TokenType.Const;
                    token.Value = _ParseNumber(expression, ref pos);
                }
                else if (expression[pos] >= 'a' && expression[pos] <= 'z' || expression[pos] >= 'A' && expression[pos] <= 'Z' || expression[pos] == '_') 
                {
                    token.TokenType = TokenType.Variable;
                    token.Value = _ParseVariable(expression, ref pos);
                }
                else if (expression[pos] == '(') {
                    token.TokenType = TokenType.LeftParen;
                    token.Value = "(";
                    pos++;
                }
                else if (expression[pos] == ')') {
                    token.TokenType = TokenType.RightParen;
                    token.Value = ")";
                    pos++;
                }
                else {
                    //skip it
                    pos++;
                }
            }
            return token;
        }

        /// <summary>
        /// Reads &lt;, &lt;=, &gt;, &gt;=, == or !=. A lone '=' or '!' is returned as a
        /// one-character string, and &lt; or &gt; always absorbs a directly following '='.
        /// </summary>
        static string _ParseRelationalOperator(string expression, ref int pos)
        {
            string operator_ = "";
            if (pos < expression.Length)
            {
                if (expression[pos] == '<' || expression[pos] == '>') 
                {
                    operator_ += expression[pos++].ToString();
                    if (pos < expression.Length && expression[pos] == '=')
                    {
                        operator_ += expression[pos++].ToString();
                    }
                } 
                else if (expression[pos] == '!' || expression[pos] == '=') 
                {
                    operator_ += expression[pos++].ToString();
                    if (pos < expression.Length && expression[pos] == '=')
                    {
                        operator_ += expression[pos++].ToString();
                    }
                    else {
                        //error:unknown operator
                    }
                }
            }
            return operator_;
        }

        /// <summary>
        /// Reads ||, &amp;&amp; or ^. A single | or &amp; returns just that character, which Token
        /// maps to OperatorType.None.
        /// </summary>
        static string _ParseLogicalOperator(string expression, ref int pos)
        {
            string operator_ = "";
            if (pos < expression.Length)
            {
                if (expression[pos] == '|') 
                {
                    operator_ += expression[pos++].ToString();
                    if (pos < expression.Length && expression[pos] == '|')
                    {
                        operator_ += expression[pos++].ToString();
                    }
                    else {
                        //error:unknown operator
                    }
                } 
                else if (expression[pos] == '&') 
                {
                    operator_ += expression[pos++].ToString();
                    if (pos < expression.Length && expression[pos] == '&')
                    {
                        operator_ += expression[pos++].ToString();
                    }
                    else {
                        //error:unknown operator
                    }
                } 
                else if (expression[pos] == '^') 
                {
                    operator_ += expression[pos++].ToString();
                }
            }
            return operator_;
        }

        /// <summary>
        /// Collects consecutive ASCII digits from pos and stops at the first other character. It
        /// returns an empty string when there are none.
        /// </summary>
        static string _ParseInt(string expression, ref int pos)
        {
            string integer_ = "";
            while (pos < expression.Length)
            {
                if (expression[pos] >= '0' && expression[pos] <= '9')
                {
                    integer_ += expression[pos++].ToString();
                }
                else
                {
                    break;
                }
            }
            return integer_;
        }

        /// <summary>
        /// Reads digits, then at most one '.' and more digits. 12.5 yields "12.5" and 3. yields
        /// "3.". 1.2.3 yields "1.2", leaving ".3" for the next token.
        /// </summary>
        static string _ParseNumber(string expression, ref int pos)
        {
            string number = "";
            if (pos < expression.Length)
            {
                if (expression[pos] >= '0' && expression[pos] <= '9')
                {
                    number += _ParseInt(expression, ref pos);
                    if (pos < expression.Length && expression[pos] == '.')
                    {
                        number += expression[pos++].ToString();
                        number += _ParseInt(expression, ref pos);
                    }
                }
                else if (expression[pos] == '.')
                {
                    number += expression[pos++].ToString();
                    number += _ParseInt(expression, ref pos);
                }
            }
            return number;
        }
      
        /// <summary>
        /// Reads one letter or underscore, then letters, digits and underscores. For example,
        /// hp_2&gt;0 yields hp_2 and stops at '&gt;'.
        /// </summary>
        static string _ParseVariable(string expression, ref int pos)
        {
            string variable = "";
            if (pos < expression.Length)
            {
                if (expression[pos] >= 'a' && expression[pos] <= 'z' || expression[pos] >= 'A' && expression[pos] <= 'Z' || expression[pos] == '_')
                {
                    variable += expression[pos++].ToString();
                    while (pos < expression.Length)
                    {
                        if (expression[pos] >= 'a' && expression[pos] <= 'z' || expression[pos] >= 'A' && expression[pos] <= 'Z' || expression[pos] >= '0' && expression[pos] <= '9' || expression[pos] == '_')
                        {
                            variable += expression[pos++].ToString();
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            return variable;
        }

        /// <summary>
        /// Skips only spaces and tabs. Other whitespace, such as a newline, reaches the
        /// unknown-character branch and is dropped there.
        /// </summary>
        static void _SkipSpace(string expression, ref int pos)
        {
            while (pos < expression.Length)
            {
                if (expression[pos] == ' ' || expression[pos] == '\t')
                {
                    pos++;
                }
                else
                    break;
            }
        }
    }
}
