/*
 * Defines a validator that matches a field's text against a regular expression, plus a holder for
 * a ready-made pattern.
 */
using System;
using UnityEngine;

namespace CALTAVIA{
    public class RegExpAttribute : ValidateAttribute
    {
        String exp;
        public RegExpAttribute(String exp)
        {
            this.exp = exp;
        }
        public override bool Validate(object value,string path)
        {
            if (exp == null)
                return true;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(exp);
            // IsMatch is unanchored, so text that merely contains a match passes; the Regex is
            // rebuilt on every call, and a null value throws on ToString.
            return reg.IsMatch(value.ToString());
        }
        public override string LastErrorStr()
        {
            return "格式错误";
        }
    }
    public class RegExpExample
    {
        public const string IP_ADDRESS = @"\d+\.\d+\.\d+\.\d+";
    }
}
