/*
 * Checks that each element is at least min. The bound and the elements are both parsed from their
 * text form, so 3 and "3" work alike, and the last element is kept for the error message.
 */
using System;

using CALTAVIA;

namespace CALTAVIA
{
    public class MinAttribute : ValidateAttribute
    {
        private readonly double min;

        private object lastElem;

        public MinAttribute(object min)
        {
            this.min = double.Parse("" + min);
        }

        public override bool Validate(Object value, string path)
        {
            return value.CheckElements(ValidateElem);
        }

        public bool ValidateElem(object value)
        {
            lastElem = value;
            var val = double.Parse("" + value);
            return val >= min;
        }

        public override string LastErrorStr()
        {
            return string.Format("值{0}应当 >= {1}", lastElem, min);
        }
    }
}
