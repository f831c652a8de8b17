/*
 * Fixed-point number for fight attributes: it stores the value times 10000 in a long, so
 * arithmetic stays in integers. Floats enter through the constructor or FromValue and combine
 * through the operators or the mutating Add, Multiply and Devide. Results leave as a truncated int
 * through GetValue, while GetDoubleValueFromLong turns a raw scaled long into a double.
 */
using UnityEngine;

namespace CALTAVIA
{
    public struct FightAttributeValue {
        private const int _relative = 10000;

        /// <summary>
        /// Raw scaled value; for example, 1.5 is stored as 15000.
        /// </summary>
        private long _val;

        public FightAttributeValue(float originalVal)
        {
            // The cast truncates toward zero, so digits past the fourth decimal are dropped:
            // 2.71828f becomes 27182, and -0.00005f becomes 0.
            _val = (long)(originalVal * _relative);
        }

        public static double GetDoubleValueFromLong(long serverValue)
        {
            // Expects a value that is already scaled, such as one from the server: 12345 returns
            // 1.2345.
            return serverValue * 1.0 / _relative;
        }

        public static FightAttributeValue FromValue(float f)
        {
            return new FightAttributeValue(f);
        }

        public static FightAttributeValue operator + (FightAttributeValue lhs, FightAttributeValue rhs)
        {
            return new FightAttributeValue { _val = lhs._val + rhs._val };
        }

        public static FightAttributeValue operator - (FightAttributeValue lhs, FightAttributeValue rhs)
        {
            return new FightAttributeValue { _val = lhs._val - rhs._val };
        }

        public static FightAttributeValue operator * (FightAttributeValue lhs, FightAttributeValue rhs)
        {
            // Divides once by the scale to undo the double scaling: 2.5 * 1.5 is 25000 * 15000 /
            // 10000 = 37500, which is 3.75. The intermediate product leaves long range when both
            // values exceed about 304,000.
            return new FightAttributeValue { _val = lhs._val * rhs._val / _relative };
        }

        public static FightAttributeValue operator / (FightAttributeValue lhs, FightAttributeValue rhs)
        {
            // Multiplies by the scale first to keep four decimals: 2.5 / 1.5 is 25000 * 10000 /
            // 15000 = 16666, which is 1.6666. A zero rhs throws DivideByZeroException.
            return new FightAttributeValue { _val = lhs._val * _relative / rhs._val };
        }

        public FightAttributeValue Add(float f)
        {
            // Mutates this struct and returns a copy; called on a readonly field or a returned
            // value, it changes only a temporary.
            _val += (long)(f * _relative);
            return this;
        }

        public FightAttributeValue Multiply(float f)
        {
            // f is truncated to four decimals before use: 10 multiplied by 0.33333f gives 100000 *
            // 3333 / 10000 = 33330, which is 3.333.
            _val = _val * (long)(f * _relative) / _relative;
            return this;
        }

        public FightAttributeValue Devide(float f)
        {
            // If f has a magnitude below 0.0001, it truncates to 0 and the division throws
            // DivideByZeroException.
            _val = _val * _relative / (long)(f * _relative);
            return this;
        }

        public int GetValue()
        {
            // Integer division truncates toward zero: 37500 gives 3, and -15000 gives -1.
            return (int)(_val / _relative);
        }
    }
}
