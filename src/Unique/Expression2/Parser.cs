/*
 * Turns a boolean formula text such as "!(1|2)&true" into an expression tree in three passes. A
 * lexer splits the text into tokens, a shunting-yard pass reorders them into postfix by
 * Token.Priority, and a stack pass builds VariableExpression, Variable and BooleanLiteral nodes.
 * Digits become integer variable keys read later through a provider, true and false become
 * constants, and &, | and ! become And, Or and Not. Each pass works only on the previous pass's
 * list and local state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Unique.Expression2
{
    /// <summary>
    /// 解析生成布尔表达式的主类
    /// </summary>
    public static class Parser
    {
        public static IExpression BuildExpression(string expression)
        {
            // Null or empty text yields null; whitespace-only text passes this test but also ends
            // as null, since its tokens build nothing.
            if (!string.IsNullOrEmpty(expression))
            {
                List<Token> m_tokenList = _LexicalInfix(expression);  // 中缀表达式
                List<Token> m_postfix = _Infix2Postfix(m_tokenList);  // 后缀表达式（逆波兰表示法）
                return _ParseExpression(m_postfix);                   // 解析
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据表达式(# & | !||&&)生成相应Token（有优先级）
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>返回Token的List,有优先级，中缀</returns>
        private static List<Token> _LexicalInfix(string expression)
        {
            List<Token> tokenList = new List<Token>();
            int pos = 0;
            if (!string.IsNullOrEmpty(expression))
            {
                // Each _ParseNextToken call advances pos by at least one character, so the loop
                // ends; trailing whitespace or an unrecognised character yields a None token.
                while (pos < expression.Length)
                {
                    tokenList.Add(_ParseNextToken(expression, ref pos));
                }
            }
            return tokenList;
        }
        /// <summary>
        /// 由中缀表达式转换为后缀表达式（逆波兰表式）
        /// </summary>
        /// <param name="infix">Token的list列表，有优先级</param>
        /// <returns></returns>
        private static List<Token> _Infix2Postfix(List<Token> infix)
        {
            // Operands go straight to postfix, while operators and left parentheses wait on
            // tokenStack until a later operator of no higher rank, a closing parenthesis or the
            // end of input releases them.
            List<Token> postfix = new List<Token>();
            Stack<Token> tokenStack = new Stack<Token>();
            for (int i = 0; i < infix.Count; i++)
            {
                Token token = infix[i];
                switch (token.TokenType)
                {
                    case TokenType.LeftParen:
                        tokenStack.Push(token);
                        break;
                    case TokenType.RightParen:
                        // Pops operators back to the matching left parenthesis, which is then
                        // discarded; an unmatched right parenthesis drains the whole stack and is
                        // otherwise ignored.
                        while (tokenStack.Count > 0 && tokenStack.Peek().TokenType != TokenType.LeftParen)
                        {
                            postfix.Add(tokenStack.Pop());
                        }
                        if (tokenStack.Count > 0 && tokenStack.Peek().TokenType == TokenType.LeftParen)
                        {
                            tokenStack.Pop();
                        }
                        break;
                    case TokenType.NotOperator:
                    case TokenType.AndOperator:
                    case TokenType.OrOperator:
                        // Because the test is <= for & and |, operators of equal rank are popped, so & and |
                        // chain left to right: "1|2|3" gives 1 2 | 3 |. A ! waits for its operand.
                        while (tokenStack.Count > 0 && (token.TokenType == TokenType.NotOperator ? token.Priority < tokenStack.Peek().Priority : token.Priority <= tokenStack.Peek().Priority))
                        {
                            postfix.Add(tokenStack.Pop());
                        }
                        tokenStack.Push(token);
                        break;
                    // Variables, boolean literals and None tokens go straight to the output;
                    // _ParseExpression later ignores the None tokens.
                    default:
                        postfix.Add(token);
                        break;
                }

            }
            // Remaining operators, and any unmatched left parenthesis, are appended;
            // _ParseExpression has no case for a parenthesis and skips it.
            while (tokenStack.Count > 0)
            {
                postfix.Add(tokenStack.Pop());
            }
            return postfix;
        }
        /// <summary>
        /// 解析生成表达式
        /// </summary>
        /// <param name="postfix"></param>
        /// <returns></returns>
        private static IExpression _ParseExpression(List<Token> postfix)
        {
            // Operands push leaf nodes; each operator pops its operands and pushes one
            // VariableExpression combining them.
            Stack<IExpression> expStack = new Stack<IExpression>();
            for (int i = 0; i < postfix.Count; i++)
            {
                Token token = postfix[i];
                switch (token.TokenType)
                {
                    case TokenType.AndOperator:
                    case TokenType.OrOperator:
                        VariableExpression expression = new VariableExpression();
                        // The right operand is popped first because it was pushed last, so 1 2 &
                        // gives Expression1 = Variable 1. Too few operands, as in "1&", make
                        // Stack.Pop throw InvalidOperationException.
                        IVariableExpression expR = expStack.Pop() as IVariableExpression;
                        IVariableExpression expL = expStack.Pop() as IVariableExpression;
                        if (expL != null && expR != null)
                        {
                            expression.Expression1 = expL;
                            expression.Expression2 = expR;
                            expression.Operator = token.OperatorType;
                        }
                        else
                        {
                            // An operand that is not an IVariableExpression abandons the parse and
                            // returns an empty LogicalExpression, which evaluates to true.
                            return new LogicalExpression();
                        }
                        expStack.Push(expression);
                        break;
                    case TokenType.NotOperator:
                        VariableExpression expressionN = new VariableExpression();
                        IVariableExpression expN = expStack.Pop() as IVariableExpression;
                        if (expN != null)
                        {
                            expressionN.Expression1 = expN;
                            // Only Expression1 is set, so VariableExpression treats the node as a
                            // unary Not.
                            expressionN.Operator = token.OperatorType;
                        }
                        else
                        {
                            return new LogicalExpression();
                        }
                        expStack.Push(expressionN);
                        break;
                    case TokenType.BooleanLiteral: // t or f
                        BooleanLiteral booleanLiteral = new BooleanLiteral();
                        // The lexer emits only "true" or "false" for this token type, so
                        // bool.Parse receives one of those two.
                        booleanLiteral.Value = bool.Parse(token.Value);
                        expStack.Push(booleanLiteral);
                        break;
                    case TokenType.Variable:       // 1 2 3
                        Variable varible = new Variable();
                        // Value holds only ASCII digits, e.g. "12" gives key 12; a digit run
                        // beyond int range makes int.Parse throw OverflowException.
                        varible.Key = int.Parse(token.Value);
                        expStack.Push(varible);
                        break;
                }
            }
            // The top of the stack is the root; extra operands below it are dropped, so "1 2"
            // gives Variable 2, and an empty stack gives null.
            if (expStack.Count > 0)
                return expStack.Pop();
            return null;
        }
        /// <summary>
        /// 解析获取下一个Token
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="pos">位置</param>
        /// <returns></returns>
        private static Token _ParseNextToken(string expression, ref int pos)
        {
            // If whitespace runs to the end, the token returns with type None and an empty Value.
            _SkipSpace(expression, ref pos);
            Token token = new Token();
            if (pos < expression.Length)
            {
                if (expression[pos] == '(')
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
                else if ('0' <= expression[pos] && expression[pos] <= '9')
                {
                    token.TokenType = TokenType.Variable;
                    token.Value = _ParseInt(expression, ref pos);
                }
                else if (expression[pos] == '&')
                {
                    token.TokenType = TokenType.AndOperator;
                    token.Value = "&";
                    pos++;
                }
                else if (expression[pos] == '|')
                {
                    token.TokenType = TokenType.OrOperator;
                    token.Value = "|";
                    pos++;
                }
                else if (expression[pos] == '!')
                {
                    token.TokenType = TokenType.NotOperator;
                    token.Value = "!";
                    pos++;
                }
                else if (_ParseBooleanLiteral(expression, ref pos, ref token.Value))
                {
                    token.TokenType = TokenType.BooleanLiteral;
                }
                else
                {
                    // Any other character, including letters outside true and false, is skipped
                    // singly as a None token.
                    pos++;
                }
            }
            return token;
        }
        /// <summary>
        /// 获取BooleanLiteral的Token的 Ture or False
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <param name="pos">位置</param>
        /// <param name="token">Ture or False</param>
        /// <returns></returns>
        private static bool _ParseBooleanLiteral(string expression, ref int pos, ref string token)
        {
            // The bound check keeps pos + 3 inside the string; for "true" at pos 0, 0 < 4 - 3
            // holds. Matching is case-sensitive and ignores what follows, so "trueX" gives true,
            // then X is skipped.
            if (expression[pos] == 't' && pos < expression.Length - 3)
            {
                if (expression[pos + 1] == 'r' && expression[pos + 2] == 'u' && expression[pos + 3] == 'e')
                {
                    token = "true";
                    pos = pos + 4;
                    return true;
                }
            }
            else if (expression[pos] == 'f' && pos < expression.Length - 4)
            {
                if (expression[pos + 1] == 'a' && expression[pos + 2] == 'l' && expression[pos + 3] == 's' && expression[pos + 4] == 'e')
                {
                    token = "false";
                    pos = pos + 5;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads consecutive ASCII digits and leaves pos on the first non-digit; the caller has
        /// checked the first character, so the result is never empty.
        /// </summary>
        private static string _ParseInt(string expression, ref int pos)
        {
            string str = "";
            while (pos < expression.Length)
            {
                if ('0' <= expression[pos] && expression[pos] <= '9')
                {
                    str += expression[pos++].ToString();
                }
                else
                {
                    break;
                }
            }
            return str;
        }
        /// <summary>
        /// 在解析的时候遇到表空间、换空格直接跳过
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="pos"></param>
        private static void _SkipSpace(string expression, ref int pos)
        {
            while (pos < expression.Length)
            {
                // A carriage return is not skipped here; it becomes a None token in
                // _ParseNextToken, which parsing ignores.
                if (expression[pos] != ' ' && expression[pos] != '\t' && expression[pos] != '\n')
                {
                    return;
                }
                else
                {
                    pos++;
                }
            }
        }
    }
}
