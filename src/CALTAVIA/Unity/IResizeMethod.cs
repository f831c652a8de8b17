/*
 * A strategy that turns a value into a new size from an original parameter and a current
 * parameter.
 */
namespace CALTAVIA.Unity {
    public interface IResizeMethod
    {
        float Resize(float originalValue, float originalParam, float currentParam);
    }       
}
