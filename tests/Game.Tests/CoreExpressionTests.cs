/*
 * Builds formulas with Parser.BuildExpression and evaluates them against Conditions, where a
 * numbered condition holds exactly when its number is in met.
 */
using System;
using System.Collections.Generic;
using Unique.Expression2;
using Xunit;

namespace Game.Tests
{
    // Stage trigger conditions: a formula over numbered sub-conditions, parsed and evaluated by
    // the game's parser.
    public class CoreExpressionTests
    {
        private class Conditions : IVariableProvider
        {
            public readonly HashSet<int> met = new HashSet<int>();

            public bool GetVariableValue(int key)
            {
                return met.Contains(key);
            }
        }

        [Fact]
        public void TriggerFormula_FollowsTheNumberedConditions()
        {
            // Parsed as 1 | (2 & !3). With nothing met it is false; with 2 met it is true; once 3
            // is also met, !3 is false and so is the whole formula.
            var formula = (IVariableExpression)Parser.BuildExpression("1 | 2 & !3");
            var conditions = new Conditions();
            Assert.False(formula.GetValue(conditions));

            conditions.met.Add(2);
            Assert.True(formula.GetValue(conditions));

            conditions.met.Add(3);
            Assert.False(formula.GetValue(conditions));
        }

        [Fact]
        public void AndBindsTighterThanOr_AndParenthesesRegroup()
        {
            var conditions = new Conditions();
            conditions.met.Add(1);
            conditions.met.Add(3);

            // With 1 and 3 met, 1 alone makes the ungrouped form true. The parenthesised form also
            // needs !3, so it is false.
            Assert.True(((IVariableExpression)Parser.BuildExpression("1 | 2 & !3")).GetValue(conditions));
            Assert.False(((IVariableExpression)Parser.BuildExpression("(1 | 2) & !3")).GetValue(conditions));
            // Literal operands need no provider, so null is passed.
            Assert.True(((IVariableExpression)Parser.BuildExpression("true & !false")).GetValue(null));
        }

        [Fact]
        public void DoubleNegation_GivesTheConditionBack()
        {
            var conditions = new Conditions();
            conditions.met.Add(1);

            Assert.True(((IVariableExpression)Parser.BuildExpression("!!1")).GetValue(conditions));
            Assert.False(((IVariableExpression)Parser.BuildExpression("!!2")).GetValue(conditions));
        }

        [Fact]
        public void OperatorWithoutItsOperand_Throws()
        {
            Assert.Throws<InvalidOperationException>(() => Parser.BuildExpression("1 &"));
            // An empty formula gives null rather than throwing.
            Assert.Null(Parser.BuildExpression(""));
        }
    }
}
