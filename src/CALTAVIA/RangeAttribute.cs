/*
 * Checks that each element lies in [min, max], inclusive, with the bounds and elements parsed from
 * their text form. For min 1 and max 10, 10 passes and 10.5 fails. The last element tested is kept
 * for LastErrorStr.
 */
using System;
using CALTAVIA;

namespace CALTAVIA
{
    public class RangeAttribute : ValidateAttribute
    {
        private readonly double min;

        private readonly double max;

        private object lastElem;

        public RangeAttribute(object min, object max)
        {
            this.min = double.Parse("" + min);
            this.max = double.Parse("" + max);
        }

        public override bool Validate(Object value, string path)
        {
            return value.CheckElements(ValidateElem);
        }

        public bool ValidateElem(object value)
        {
            lastElem = value;
            var val = double.Parse("" + value);
            return val >= min && val <= max;
        }

        public override string LastErrorStr()
        {
            return string.Format("值{0}范围应当在[{1}, {2}]之间（闭区间）", lastElem, min, max);
        }
    }
}
