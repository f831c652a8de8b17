/*
 * Wraps an int as a blackboard value with comparison, equality, assignment and arithmetic against
 * itself and BlackBoardValue_Float. Each operation tests the right-hand operand first as
 * BlackBoardValue_Int, then as BlackBoardValue_Float. Int with Int stays integral for plus, minus
 * and multiply, but any Float operand, and every division, produces a new BlackBoardValue_Float.
 * Converting a Float into this type, whether by constructor, Assign or the implicit operator,
 * casts the double to int and so truncates toward zero. Unsupported operand types are logged
 * through LogMan.Error.
 */
using System;

namespace CALTAVIA
{
    [Serializable]
    public class BlackBoardValue_Int : BlackBoardValue
    {
        public int value = 0;

        public BlackBoardValue_Int() { }

        public BlackBoardValue_Int(int v)
        {
            value = v;
        }

        /// <summary>
        /// Truncates toward zero: 2.9f gives 2 and -2.9f gives -2.
        /// </summary>
        public BlackBoardValue_Int(float v)
        {
            value = (int)v;
        }

        /// <summary>
        /// A null or non-numeric rhs leaves value at 0 with no log entry; a Float source is
        /// truncated, so 7.8 becomes 7.
        /// </summary>
        public BlackBoardValue_Int(BlackBoardValue rhs)
        {
            if (rhs == null) return;

            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                value = a.value;

            var b = rhs as BlackBoardValue_Float;
            if (b != null)
                value = (int)b.value;
        }

        /// <summary>
        /// A mixed comparison widens the int to double, so Int 2 is less than Float 2.5 even though
        /// truncating 2.5 would make them equal.
        /// </summary>
        public override bool LessThan(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                return value < a.value;

            var b = rhs as BlackBoardValue_Float;
            if (b != null)
                return value < b.value;

            LogMan.Error("{0} + {1} not implemented.", GetType(), rhs.GetType());
            return false;
        }

        /// <summary>
        /// Against a Float, the int is widened and compared exactly, so Int 3 equals Float 3.0 but
        /// not Float 3.0000001.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (System.Object.ReferenceEquals(this, obj))
                return true;

            var a = obj as BlackBoardValue_Int;
            if (a != null)
                return value == a.value;

            var b = obj as BlackBoardValue_Float;
            if (b != null)
                return value == b.value;

            return false;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        /// <summary>
        /// Assigning from a Float truncates in place, so Float -1.5 stores -1; any other type is
        /// logged and leaves value unchanged.
        /// </summary>
        public override void Assign(BlackBoardValue rhs)
        {
            if (rhs == null) return;

            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                this.value = a.value;
            else
            {
                var b = rhs as BlackBoardValue_Float;
                if (b != null)
                    this.value = (int)b.value;
                else
                    LogMan.Error("{0} = {1} not implemented.", GetType(), rhs.GetType());
            }
        }

        public override string ToString()
        {
            return string.Format("int: {0}", value);
        }

        /// <summary>
        /// Int plus Int returns a new Int, e.g. 2 + 3 gives Int 5; Int plus Float returns a Float,
        /// e.g. 2 + 0.5 gives Float 2.5.
        /// </summary>
        protected override BlackBoardValue Plus(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                return new BlackBoardValue_Int(value + a.value);

            var b = rhs as BlackBoardValue_Float;
            if (b != null)
                return new BlackBoardValue_Float(value + b.value);

            LogMan.Error("{0} + {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Minus(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                return new BlackBoardValue_Int(value - a.value);

            var b = rhs as BlackBoardValue_Float;
            if (b != null)
                return new BlackBoardValue_Float(value - b.value);

            LogMan.Error("{0} - {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Multiply(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                return new BlackBoardValue_Int(value * a.value);

            var b = rhs as BlackBoardValue_Float;
            if (b != null)
                return new BlackBoardValue_Float(value * b.value);

            LogMan.Error("{0} * {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        /// <summary>
        /// Both operands are widened to double before dividing, so Int 7 divided by Int 2 gives
        /// Float 3.5 rather than 3, and a zero divisor gives infinity or NaN instead of throwing.
        /// </summary>
        protected override BlackBoardValue Divide(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Int;
            if (a != null)
                return new BlackBoardValue_Float((double)value / (double)a.value);

            var b = rhs as BlackBoardValue_Float;
            if (b != null)
                return new BlackBoardValue_Float(value / b.value);

            LogMan.Error("{0} / {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        /// <summary>
        /// Lets a Float be used where an Int is expected; the conversion goes through the copying
        /// constructor and truncates, so Float 4.9 becomes Int 4.
        /// </summary>
        public static implicit operator BlackBoardValue_Int(BlackBoardValue_Float rhs)
        {
            return new BlackBoardValue_Int(rhs);
        }
	}	
}
