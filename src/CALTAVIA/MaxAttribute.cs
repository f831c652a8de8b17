/*
 * Checks that each element is at most max. The bound and the elements are both parsed from their
 * text form, so 3 and "3" work alike, and the last element is kept for the error message.
 */
using System;
using CALTAVIA;

namespace CALTAVIA
{
    public class MaxAttribute : ValidateAttribute
    {
        private readonly double max;

        private object lastElem;

        public MaxAttribute(object max)
        {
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
            return val <= max;
        }

        public override string LastErrorStr()
        {
            return string.Format("值{0}应当 <= {1}", lastElem, max);
        }
    }
}
