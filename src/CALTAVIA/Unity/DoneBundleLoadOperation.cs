/*
 * Adds nothing to SingleBundleLoadOperation and cannot itself be subclassed.
 */
namespace CALTAVIA.Unity
{
    public sealed class DoneBundleLoadOperation : SingleBundleLoadOperation
    {
        
    }
}
