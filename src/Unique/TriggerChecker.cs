/*
 * Builds runtime conditions from complex-condition metadata and decides whether they hold. It
 * either requires every condition to pass or evaluates a parsed expression whose variables are
 * condition ids. _SetComplexConditionData must be called before _CreateConditions, and both before
 * _CheckConditions or _Stop, because they all read _metadata.
 */
using System.Collections.Generic;
using Metadata;
using Unique.Expression2;

namespace Unique
{
    public class TriggerChecker : IVariableProvider
    {
        public Metadata.ComplexConditionData _metadata;

        public Dictionary<int, Condition> _conditions;

        /// <summary>
        /// Answers the expression's variable lookups by condition id; an id with no condition reads
        /// as false.
        /// </summary>
        public bool GetVariableValue(int key)
        {
            if (_conditions.ContainsKey(key))
            {
                return _conditions[key].GetCachedResult();
            }
            else
            {
                return false;
            }
        }

        protected void _SetComplexConditionData(Metadata.ComplexConditionData data)
        {
            _metadata = data;
        }

        protected void _CreateConditions(AIState state)
        {
            int conditionCount = _metadata.conditions.Count;

            if (!string.IsNullOrEmpty(_metadata.expression))
            {
                // If the parsed result is not an IVariableExpression, the as-cast leaves
                // _expression null, and checks fall back to requiring every condition.
                _expression = Parser.BuildExpression(_metadata.expression) as IVariableExpression;
            }

            if (conditionCount != 0)
            {
                _conditions = new Dictionary<int, Condition>(conditionCount);
            }

            for (int i = 0; i < conditionCount; i++)
            {
                var c = _metadata.conditions[i];
                var condition = ConditionFactory.Instance.Create(c);
                condition.SetDataObjectFinder(state.BehaviourContext);
                // Conditions are keyed by their metadata id, so two entries with the same id make
                // Dictionary.Add throw.
                _conditions.Add(c.id, condition);
            }
        }

        protected void _Stop()
        {
            if (_metadata.conditions.Count == 0) return;
            var iter = _conditions.GetEnumerator();
            while (iter.MoveNext())
            {
                var condition = iter.Current.Value;
                condition.Stop();
            }
        }

        public IVariableExpression _expression = null;

        public bool _CheckConditions()
        {
            if (_metadata.conditions.Count == 0)
            {
                return true;
            }
            else if (_expression == null)
            {
                // Without an expression, every condition must pass CheckEnough, and the first
                // failure returns false.
                var iter = _conditions.GetEnumerator();
                while (iter.MoveNext())
                {
                    var condition = iter.Current.Value;

                    if (!condition.CheckEnough())
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // Each condition's cached result is cleared before the expression runs, so no
                // result cached by an earlier check is reused.
                var iter = _conditions.GetEnumerator();
                while (iter.MoveNext())
                {
                    iter.Current.Value.ClearCachedResult();
                }

                return _expression.GetValue(this);
            }
        }
    }
}
