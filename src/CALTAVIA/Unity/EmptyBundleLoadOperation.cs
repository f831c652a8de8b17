/*
 * Stands for a load with no bundles: it reports done and full progress at once, and returns an
 * empty bundle list.
 */
namespace CALTAVIA.Unity
{
    public class EmptyBundleLoadOperation : BundleLoadOperation
    {
        public override bool isDone
        {
            get { return true; }
        }

        public override float progress
        {
            get { return 1f; }
        }

        public override TempList<string> GetBundles()
        {
            return TempList<string>.Alloc();
        }
    }
}
