/*
 * Base for validators that compare against a second object. Its three-argument Validate fails
 * unless overridden, as CompareAttribute and RefIDAttribute do.
 */
namespace CALTAVIA{
    public abstract class RelValidateAttribute : ValidateAttribute
    {
		public virtual bool Validate(object value,object other,string path) {
			return false;
		}
	}
}
