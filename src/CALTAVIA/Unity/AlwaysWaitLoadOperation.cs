/*
 * A load operation that never finishes: isDone stays false, progress stays zero, and it reports an
 * empty bundle list.
 */
namespace CALTAVIA.Unity
{
    public sealed class AlwaysWaitLoadOperation : BundleLoadOperation
    {
        public AlwaysWaitLoadOperation()
        {
        }

        public override bool isDone
        {
            get { return false; }
        }

        public override float progress
        {
            get { return 0f; }
        }

        public override TempList<string> GetBundles()
        {
            return TempList<string>.Alloc();
        }
    }
}
