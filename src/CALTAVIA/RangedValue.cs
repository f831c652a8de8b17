/*
 * Holds a comparable value together with a lower and an upper limit, and clamps the value into
 * that range unless overflow is allowed on the side it crosses. The constructor orders the limits
 * and then routes the start value through the Value setter. Each limit setter refuses a limit that
 * would cross the other limit, and it pulls the value inward when that side may not overflow.
 * HitsTop and HitsBottom report whether the value sits on a limit, and the operators and Equals
 * compare the held value with a raw T or another instance.
 */
using System;
using System.Runtime.CompilerServices;

namespace CALTAVIA
{
    public class RangedValue<T> where T : System.IComparable
    {
        #region Members

        /// <summary>
        /// The constructor and the limit setters keep lowerLimit no greater than upperLimit.
        /// </summary>
        private T upperLimit;
        private T lowerLimit;
        private T actualValue;

        /// <summary>
        /// If true, even if the upperLimit is reached, still values can overflow.
        /// </summary>
        public bool AllowOverflowUpperLimit { get; set; }

        /// <summary>
        /// When AllowOverflowLowerLimit is true, still the actual value can go below the LowerLimit.
        /// </summary>
        public bool AllowOverflowLowerLimit { get; set; }

        public bool ShowUpperLimit { get; set; }

        public T UpperLimit
        {
            get
            {
                return upperLimit;
            }
            set
            {
                // A limit below lowerLimit is ignored without any signal, so with limits 5..10
                // setting UpperLimit to 3 leaves the range at 5..10.
                if (value.CompareTo(lowerLimit) < 0)
                    return;

                upperLimit = value;

                if (AllowOverflowUpperLimit)
                    return;

                // Shrinking the range drags the value along: with value 8, setting UpperLimit to 6
                // makes the value 6.
                if (actualValue.CompareTo(upperLimit) > 0)
                    actualValue = upperLimit;
            }
        }

        public T LowerLimit
        {
            get
            {
                return lowerLimit;
            }
            set
            {
                // This mirrors UpperLimit: a lower limit above upperLimit is dropped without any
                // signal.
                if (value.CompareTo(upperLimit) > 0)
                    return;

                lowerLimit = value;

                if (AllowOverflowLowerLimit)
                    return;

                if (actualValue.CompareTo(lowerLimit) < 0)
                    actualValue = lowerLimit;
            }
        }

        public T Value
        {
            get
            {
                return actualValue;
            }

            set
            {
                // With limits 0..10 and no overflow, 15 is stored as 10 and -3 as 0. The two
                // checks cannot conflict because lowerLimit never exceeds upperLimit.
                T currentValue = value;

                if (!AllowOverflowUpperLimit && currentValue.CompareTo(upperLimit) > 0)
                    currentValue = upperLimit;

                if (!AllowOverflowLowerLimit && currentValue.CompareTo(lowerLimit) < 0)
                    currentValue = lowerLimit;

                actualValue = currentValue;
            }
        }

        public bool HitsTop
        {
            get
            {
                if (AllowOverflowUpperLimit)
                    return false;

                // The test is inclusive, so a value equal to upperLimit counts as hitting the top.
                // When overflow is allowed this is false even if the value is above the limit.
                return actualValue.CompareTo(upperLimit) >= 0;
            }
        }

        public bool HitsBottom
        {
            get
            {
                if (AllowOverflowLowerLimit)
                    return false;

                // Inclusive like HitsTop, so a value equal to lowerLimit counts as hitting the
                // bottom.
                return actualValue.CompareTo(lowerLimit) <= 0;
            }
        }

        #endregion

        #region Ctor&Dtor

        /// <summary>
        /// The limits and the value start at default(T). That default is what the comment in the
        /// public constructor refers to.
        /// </summary>
        private RangedValue()
        {
            this.upperLimit = default(T);
            this.lowerLimit = default(T);
            this.actualValue = default(T);
        }

        /// <summary>
        /// The public constructor passes false, false, so both overflow flags start false and the
        /// first Value assignment is clamped on both sides.
        /// </summary>
        private RangedValue(bool allowOverflowUpperLimit, bool allowOverflowLowerLimit) : this()
        {
            this.AllowOverflowUpperLimit = allowOverflowUpperLimit;
            this.AllowOverflowLowerLimit = this.AllowOverflowLowerLimit;
        }

        /// <summary>
        /// Creates a special type that holds a value between an range of lower and an higher limit.
        /// </summary>
        /// <param name="lowerLimit">Lower limit of the range.</param>
        /// <param name="upperLimit">Upper limit of the range.</param>
        /// <param name="value">Value of the type.</param>
        public RangedValue(T lowerLimit, T upperLimit, T value) : this(false, false)
        {
            // Reversed limits are accepted: (10, 5, 7) becomes the range 5..10 holding 7.
            if (lowerLimit.CompareTo(upperLimit) > 0)
            {
                GenericUtils.Swap(ref lowerLimit, ref upperLimit);
            }

            // The fields are set directly because both limits start at default(T). For int limits
            // 5..10 or -10..-5, the property setters would ignore a limit on the wrong side of 0.
            this.upperLimit = upperLimit;
            this.lowerLimit = lowerLimit;
            this.Value = value;
        }
        #endregion

        /// <summary>
        /// Check if overy value can be accepted or not.
        /// </summary>
        /// <param name="value">Value to be check.</param>
        /// <returns>Is this value accepted?</returns>
        public bool CanAccept(T value)
        {
            // Both bounds are inclusive and the overflow flags are ignored, so this reports
            // whether a value lies inside the limits, not whether Value would store it unchanged.
            return value.CompareTo(upperLimit) <= 0 &&
                value.CompareTo(lowerLimit) >= 0;
        }

        #region Operators

        public static bool operator >(RangedValue<T> rangedValue, T rawValue)
        {
            return rangedValue.Value.CompareTo(rawValue) > 0;
        }
        public static bool operator >(T rawValue, RangedValue<T> rangedValue)
        {
            return rawValue.CompareTo(rangedValue.Value) > 0;
        }

        public static bool operator <(RangedValue<T> rangedValue, T rawValue)
        {
            return rangedValue.Value.CompareTo(rawValue) < 0;
        }
        public static bool operator <(T rawValue, RangedValue<T> rangedValue)
        {
            return rawValue.CompareTo(rangedValue.Value) < 0;
        }

        public static bool operator >=(RangedValue<T> rangedValue, T rawValue)
        {
            // The non-strict operators are the negation of the strict ones, so they rely on
            // CompareTo being consistent.
            return !(rangedValue < rawValue);
        }
        public static bool operator >=(T rawValue, RangedValue<T> rangedValue)
        {
            return !(rawValue < rangedValue);
        }

        public static bool operator <=(RangedValue<T> rangedValue, T rawValue)
        {
            return !(rangedValue > rawValue);
        }
        public static bool operator <=(T rawValue, RangedValue<T> rangedValue)
        {
            return !(rawValue > rangedValue);
        }

        public static bool operator ==(RangedValue<T> rangedValue, T rawValue)
        {
            return rangedValue.Value.CompareTo(rawValue) == 0;
        }
        public static bool operator ==(T rawValue, RangedValue<T> rangedValue)
        {
            return rawValue.CompareTo(rangedValue.Value) == 0;
        }

        public static bool operator !=(RangedValue<T> rangedValue, T rawValue)
        {
            return !(rangedValue == rawValue);
        }
        public static bool operator !=(T rawValue, RangedValue<T> rangedValue)
        {
            return !(rawValue == rangedValue);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // An exact type match is required, so an object whose type derives from T skips this
            // branch and then fails the RangedValue cast.
            if (obj.GetType() == typeof(T))
            {
                return this == (T)obj;
            }

            RangedValue<T> obj2 = obj as RangedValue<T>;

            // The cast to object forces a reference null test. Without it, when T is a reference
            // type, null could bind to the (RangedValue<T>, T) == overload and dereference obj2.
            if ((object)obj2 == null)
                return false;

            // Only the held values are compared, so instances with different limits but equal
            // values are equal.
            return actualValue.CompareTo(obj2.actualValue) == 0;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
