/*
 * Validates bundle-name fields by running ValidateElem on each element through CheckElements, and
 * keeps the last element so LastErrorStr can explain a failure. An element passes when it is null,
 * or an empty string, and ignorEmpty is set. Otherwise it must be a string that does not end in
 * "@low" or "@medium" and that ValidateUtils.BundleExist accepts.
 */
using System;

namespace CALTAVIA
{
    public class BundleAttribute : ResValidateAttribute
    {
        public bool ignorEmpty = true;

        object lastName;

        public override string LastErrorStr()
        {
            if(!(lastName is string))
            {
                return "字段必须是字符串";
            }

            string fieldstring = (string)lastName;
            
            // This repeats the suffix check in ValidateElem so that the message matches that
            // rejection, while other strings fall through to the not-found message.
            if(fieldstring.EndsWith("@low") || fieldstring.EndsWith("@medium"))
               return "bundle 名字不能以特殊字符“@low”或者“@medium”结尾";

            return string.Format("找不到 Bundle \"" + lastName + "\"");
        }

        public override bool Validate(Object value, string path)
        {
            return value.CheckElements(ValidateElem);
        }

        public bool ValidateElem(object value)
        {
            // This is set before any check so that LastErrorStr describes the element tested last.
            lastName = value;

            if (value == null)
                return ignorEmpty;

            if (value is string)
            {
                var result = (string)value;
                if(ignorEmpty && String.IsNullOrEmpty(result))
                    return true;

                if(result.EndsWith("@low") || result.EndsWith("@medium"))
                    return false;

                return ValidateUtils.BundleExist(result);
            }
            else
            {
                return false;
            }
        }
    }

}
