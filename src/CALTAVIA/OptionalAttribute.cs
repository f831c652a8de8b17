/*
 * A validation attribute whose Validate accepts every value, so it never reports a failure.
 */
using System;
namespace CALTAVIA
{
    /// <summary>
    /// 详见，DynamicCastAttribute
    /// </summary>
    public class OptionalAttribute : ValidateAttribute
    {
        public override bool Validate(Object value, string path)
        {
            return true;
        }
    }
}
