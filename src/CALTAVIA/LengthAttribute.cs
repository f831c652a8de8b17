/*
 * Validates that an array, list or dictionary has a count between min and max, both inclusive.
 * GetLength returns -1 for any other type, and Validate passes such values as well as null. The
 * last measured length feeds LastErrorStr.
 */
using System;
using System.Collections;
using CALTAVIA;

namespace CALTAVIA
{

    /// <summary>
    /// min Inclusive, max Inclusive
    /// </summary>
    internal class LengthAttribute : ValidateAttribute
    {
        public int min;

        public int max;

        int lastLength = -1;

        public LengthAttribute(int min, int max)
        {
            // Bounds given in reverse are swapped, so (5, 2) gives min 2 and max 5.
            this.min = FFMathf.Min(min, max);
            this.max = FFMathf.Max(min, max);
        }

        public override bool Validate(object value, string path)
        {
            if (value != null)
            {
                lastLength = GetLength(value);
                if (lastLength >= 0)
                {
                    return max >= lastLength && min <= lastLength;
                }
            }
            return true;
        }

        public override string LastErrorStr()
        {
            // This returns empty while no measurable value has been checked, since lastLength
            // starts at -1.
            if(lastLength >= 0)
            {
                return string.Format("长度数组（或者字典）的长度{0}范围应当在[{1}, {2}]之间（闭区间）", lastLength, min, max);
            }

            return string.Empty;
        }


        int GetLength(System.Object value)
        {
            if (TypeUtil.IsArray(value.GetType()))
            {
                System.Array array = value as System.Array;
                return array.Length;
            }
            else if (TypeUtil.IsSubclassOfList(value.GetType()))
            {
                IList list = value as IList;
                return list.Count;
            }
            else if (TypeUtil.IsSubclassOfObjectDictionary(value.GetType()))
            {
                // The object-dictionary test runs before the general dictionary test, so a type
                // matching both is counted through IObjectDictionary.
                IObjectDictionary dict = value as IObjectDictionary;
                return dict.Count;
            }
            else if (TypeUtil.IsSubclassOfDictionary(value.GetType()))
            {
                IDictionary dict = value as IDictionary;
                return dict.Count;
            }

            return -1;
        }
    }

}
