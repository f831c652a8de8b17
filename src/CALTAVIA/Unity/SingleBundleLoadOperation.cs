/*
 * Tracks one bundle, named by the public bundle field, through BundleLoaderAsync. Each member
 * reads that field when called.
 */
namespace CALTAVIA.Unity
{
    public class SingleBundleLoadOperation : BundleLoadOperation
    {
        /// <summary>
        /// Assigned after construction, and nothing here checks it, so it must be set before any
        /// member is used.
        /// </summary>
        public string bundle;
        private readonly BundleLoaderAsync loader;

        public SingleBundleLoadOperation()
        {
            loader = BundleLoaderAsync.Instance;
        }

        public override bool isDone
        {
            get { return loader.IsLoaded(bundle); }
        }

        public override float progress
        {
            get { return loader.GetProgress(bundle); }
        }

        public override TempList<string> GetBundles()
        {
            var result = TempList<string>.Alloc();
            result.Add(bundle);
            return result;
        }

        public override bool needSalvation
        {
            get
            {
                // True when the bundle is neither loaded nor queued, which is exactly the case
                // SaveMe acts on.
                return !loader.IsLoaded(bundle) && !loader.IsInLoadingQueue(bundle);
            }
        }

        public override void SaveMe()
        {
            if (!loader.IsLoaded(bundle) && !loader.IsInLoadingQueue(bundle))
            {
                var type = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
                loader.Load(bundle, type);
            }
        }
    }
}
