/*
 * Validates locale-key fields element by element. A string passes when Locale.ContainsKey finds
 * it; null fails unless ignoreEmpty is set, and ignoreEmpty also passes empty strings.
 * LastErrorStr picks its message from the last element: one for non-strings, one for strings with
 * any character outside 0x00-0xFF, such as Chinese text written in place of a key path, and a
 * not-found message otherwise.
 */
using System;
using CALTAVIA;
using System.Text.RegularExpressions;

namespace CALTAVIA
{
    public class LocaleAttribute : ResValidateAttribute, IEditorMark
    {
        static readonly Regex reg = new Regex("[^\\x00-\\xff]");

        public bool ignoreEmpty = false;

        object lastKey;

        public readonly string editorFormat;

        public LocaleAttribute(string editorFormat = null)
        {
            this.editorFormat = editorFormat;
        }

        public string Format(int id)
        {
           // editorFormat is filled with a Context whose id is set, so the format can refer to id.
           return StringUtil.Format(editorFormat, new Context { id = id });
        }

        public override bool Validate(object value, string path)
        {
            return value.CheckElements(ValidateElem);
        }

        public bool ValidateElem(object value)
        {
            // This is set before the checks so that the error text describes the element tested
            // last.
            lastKey = value;
            if (value == null)
                return ignoreEmpty;
            if (value is string)
            {
                var key = (string)value;
                if (ignoreEmpty && String.IsNullOrEmpty(key))
                {
                    return true;
                }

                return Locale.ContainsKey(key);

            }
            else
            {
                return false;
            }
        }

        public override string LastErrorStr()
        {
            if (!(lastKey is string))
                return "必须是字符串";
            
            if (reg.IsMatch(lastKey as string))
                return "应当填写Locale路径，而不是直接填写中文";
            
            return string.Format("找不到Locale {0}", lastKey);
        }

        private struct Context
        {
            public int id;
        }
    }
}
