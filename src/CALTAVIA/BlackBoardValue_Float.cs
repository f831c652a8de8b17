/*
 * Wraps a double as a blackboard value and gives it comparison, equality, assignment and
 * arithmetic against itself and the int-valued BlackBoardValue_Int. Every operation first tests
 * the right-hand operand's runtime type as BlackBoardValue_Float, then as BlackBoardValue_Int, and
 * widens an int operand to double. Arithmetic builds a new BlackBoardValue_Float and leaves both
 * operands unchanged, so any mix with an int gives a float result. Operands of any other type are
 * reported through LogMan.Error and answered with false, no change, or
 * BlackBoardValue.DefaultValue.
 */
using System;
using Unique;

namespace CALTAVIA
{
    [Serializable]
    public class BlackBoardValue_Float : BlackBoardValue
    {
        /// <summary>
        /// Stored as a double even though ToString labels it "float"; the 0f literal widens to 0.0.
        /// </summary>
        public double value = 0f;

        public BlackBoardValue_Float() { }

        public BlackBoardValue_Float(double v)
        {
            value = v;
        }

        /// <summary>
        /// Copies from either numeric kind; a null or any other type leaves value at 0 without
        /// logging, unlike Assign.
        /// </summary>
        public BlackBoardValue_Float(BlackBoardValue rhs)
        {
            if (rhs == null) return;

            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                value = a.value;

            var b = rhs as BlackBoardValue_Int;
            if (b != null)
                value = (double)b.value;
        }

        /// <summary>
        /// Compares numerically across kinds, so Float 1.5 is less than Int 2; an unsupported type
        /// is logged and answers false.
        /// </summary>
        public override bool LessThan(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                return value < a.value;

            var b = rhs as BlackBoardValue_Int;
            if (b != null)
                return value < b.value;

            LogMan.Error("{0} + {1} not implemented.", GetType(), rhs.GetType());
            return false;
        }

        /// <summary>
        /// Float against Float goes through EqualsEx, while Float against Int widens the int and
        /// compares exactly, so Float 3.0 equals Int 3 but Float 3.1 does not.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (System.Object.ReferenceEquals(this, obj))
                return true;

            var a = obj as BlackBoardValue_Float;
            if (a != null)
                return value.EqualsEx(a.value);

            var b = obj as BlackBoardValue_Int;
            if (b != null)
                return value == b.value;

            return false;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        /// <summary>
        /// Overwrites this instance in place, whereas the arithmetic methods allocate a new value;
        /// a null rhs is ignored silently.
        /// </summary>
        public override void Assign(BlackBoardValue rhs)
        {
            if (rhs == null) return;

            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                this.value = a.value;
            else
            {
                var b = rhs as BlackBoardValue_Int;
                if (b != null)
                    this.value = (double)b.value;
                else
                    LogMan.Error("{0} = {1} not implemented.", GetType(), rhs.GetType());
            }
        }

        public override string ToString()
        {
            return string.Format("float: {0}", value);
        }
        
        /// <summary>
        /// Both supported operand kinds give a new Float, e.g. Float 1.5 plus Int 2 gives Float
        /// 3.5.
        /// </summary>
        protected override BlackBoardValue Plus(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                return new BlackBoardValue_Float(value + a.value);

            var b = rhs as BlackBoardValue_Int;
            if (b != null)
                return new BlackBoardValue_Float(value + b.value);

            LogMan.Error("{0} + {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Minus(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                return new BlackBoardValue_Float(value - a.value);

            var b = rhs as BlackBoardValue_Int;
            if (b != null)
                return new BlackBoardValue_Float(value - b.value);

            LogMan.Error("{0} - {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        protected override BlackBoardValue Multiply(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                return new BlackBoardValue_Float(value * a.value);

            var b = rhs as BlackBoardValue_Int;
            if (b != null)
                return new BlackBoardValue_Float(value * b.value);

            LogMan.Error("{0} * {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        /// <summary>
        /// This is double division, so a zero divisor gives infinity or NaN rather than an
        /// exception, e.g. Float 1.0 divided by Int 0 is positive infinity.
        /// </summary>
        protected override BlackBoardValue Divide(BlackBoardValue rhs)
        {
            var a = rhs as BlackBoardValue_Float;
            if (a != null)
                return new BlackBoardValue_Float(value / a.value);

            var b = rhs as BlackBoardValue_Int;
            if (b != null)
                return new BlackBoardValue_Float(value / b.value);

            LogMan.Error("{0} / {1} not implemented.", GetType(), rhs.GetType());
            return BlackBoardValue.DefaultValue;
        }

        /// <summary>
        /// Lets an Int be used where a Float is expected, widening through the copying constructor,
        /// e.g. Int 4 becomes Float 4.0.
        /// </summary>
        public static implicit operator BlackBoardValue_Float(BlackBoardValue_Int rhs)
        {
            return new BlackBoardValue_Float(rhs);
        }
    }	
}
