/*
 * Tracks a set of bundles through the shared BundleLoaderAsync instance. It reports done only when
 * every bundle is loaded, and reports progress as the mean of the loader's per-bundle progress.
 * Once isDone has seen every bundle loaded, a latch keeps isDone true and progress at 1.
 * needSalvation and SaveMe work as a pair: the first says whether any bundle is neither loaded nor
 * queued, and the second requests each such bundle. A null or empty array counts as finished.
 */
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
    public class CombinedBundleLoadOperation : BundleLoadOperation
    {
        private readonly string[] bundles;

        private readonly BundleLoaderAsync loader;
        /// <summary>
        /// Latch set only by the isDone getter, so progress keeps querying the loader until isDone
        /// has been read at least once with all bundles loaded.
        /// </summary>
        private bool hasEverDone;


        public CombinedBundleLoadOperation(string[] ops)
        {
            bundles = ops;

            loader = BundleLoaderAsync.Instance;
        }

        public override bool isDone
        {
            get
            {
                if (hasEverDone) return true;

                if (bundles != null && bundles.Length > 0)
                {
                    foreach (var bundle in bundles)
                    {
                        if (!loader.IsLoaded(bundle))
                        {
                            return false;
                        }
                    }

                    // Any single unloaded bundle returns false above, so the latch is set only
                    // after a full pass finds every bundle loaded.
                    return hasEverDone = true;
                }
                
                return hasEverDone = true;
            }
        }

        public override float progress
        {
            get
            {
                if (hasEverDone) return 1;

                if (bundles != null && bundles.Length > 0)
                {
                    var sum = 0f;

                    foreach (var bundle in bundles)
                    {
                        sum += loader.GetProgress(bundle);
                    }

                    // Plain average with equal weight per bundle: progress values 1, 0.5 and 0 sum
                    // to 1.5, and 1.5 / 3 gives 0.5.
                    return sum / bundles.Length;
                }

                return 1f;
            }
        }

        public override TempList<string> GetBundles()
        {
            var result = TempList<string>.Alloc();
            // A null or empty array yields an empty list rather than a failed AddRange.
            if (bundles != null && bundles.Length > 0) result.AddRange(bundles);
            return result;
        }

        public override bool needSalvation
        {
            get
            {
                if (bundles != null && bundles.Length > 0)
                {
                    foreach (var bundle in bundles)
                    {
                        // A bundle that is queued but not loaded is not counted here, because it
                        // is still expected to finish on its own.
                        if (!loader.IsLoaded(bundle) && !loader.IsInLoadingQueue(bundle)) return true;
                    }
                }

                return false;
            }
        }

        public override void SaveMe()
        {
            if (bundles != null && bundles.Length > 0)
            {
                foreach (var bundle in bundles)
                {
                    if (!loader.IsLoaded(bundle) && !loader.IsInLoadingQueue(bundle))
                    {
                        // The load type is looked up per bundle, so bundles in one group may load
                        // with different types.
                        var type = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
                        loader.Load(bundle, type);
                    }
                }
            }
        }
    }
}
