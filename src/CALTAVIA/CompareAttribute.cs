/*
 * Checks a numeric field against a named member of a second object using one of five operators.
 * Validate reads that member through GetValueEx at the field's own runtime type and passes both
 * values to the generic Compare. It also stores the member's value, so a later LastErrorStr can
 * report the expected relation together with the value it was checked against.
 */
using System;

namespace CALTAVIA{
    public class CompareAttribute : RelValidateAttribute
    {
        public enum OP
        {
            LESS,
            GREAT,
            LESS_EQUAL,
            GREAT_EQUAL,
            EQUAL,
        }
        public OP op;
		/// <summary>
		/// Member name looked up on the second object passed to Validate; null makes every check
		/// fail.
		/// </summary>
		public string target;
		private object lastTargetValue;
		/// <summary>
		/// Only int, float, long and double values are compared; any other type, a null second
		/// object or a null target returns false. Example: value 5, op LESS and a target member of
		/// 10 give 5.CompareTo(10) = -1, which is below 0, so the result is true.
		/// </summary>
		public override bool Validate (object value,object other, string path)
		{
			if (other == null || target==null) {
				return false;
            }
			if (value is int) {
				var target_value = other.GetValueEx<int>(target);
				lastTargetValue = target_value;
				return Compare((int)value, target_value, op);
			}
			else if (value is float) {
				var target_value = other.GetValueEx<float>(target);
				lastTargetValue = target_value;
				return Compare((float)value, target_value, op);
			}
			else if (value is long) {
				var target_value = other.GetValueEx<long>(target);
				lastTargetValue = target_value;
				return Compare((long)value, target_value, op);
			}
			else if (value is double) {
				var target_value = other.GetValueEx<double>(target);
				lastTargetValue = target_value;
				return Compare((double)value, target_value, op);
			}
			return false;
		}

		/// <summary>
		/// Read after a failed Validate, because lastTargetValue is assigned only there.
		/// </summary>
		public override string LastErrorStr ()
		{
			switch (op) {
				case OP.LESS:
					return string.Format("值应 < {0}({1})",target,lastTargetValue);
				case OP.GREAT:
					return string.Format ("值应 > {0}({1})", target, lastTargetValue);
				case OP.LESS_EQUAL:
					return string.Format ("值应 <= {0}({1})", target, lastTargetValue);
				case OP.GREAT_EQUAL:
					return string.Format ("值应 >= {0}({1})", target, lastTargetValue);
				case OP.EQUAL:
					return string.Format ("值应 = {0}({1})", target, lastTargetValue);
			}
			return "";
		}

		private bool Compare<T>(T a, T b, OP op) where T : IComparable {

			switch (op) {
				case OP.LESS:
					return a.CompareTo(b) < 0;
				case OP.GREAT:
					return a.CompareTo(b) > 0;
				case OP.LESS_EQUAL:
					return a.CompareTo(b) <= 0;
				case OP.GREAT_EQUAL:
					return a.CompareTo(b) >= 0;
				case OP.EQUAL:
					return a.CompareTo(b) == 0;
			}
            return false;
		}
	}
}
