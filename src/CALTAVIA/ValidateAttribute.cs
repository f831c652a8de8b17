/*
 * Root of the validation attributes, allowed several times on one field. By default Validate
 * accepts anything, and LastErrorStr, read after a failure, gives a generic message.
 */
using System;

namespace CALTAVIA{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class ValidateAttribute : System.Attribute{

		public virtual bool Validate(object value,string path) {
			return true;
		}
        public virtual string LastErrorStr()
        {
            return "未知错误 ";
        }
    }
}
