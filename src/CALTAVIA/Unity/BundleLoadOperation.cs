/*
 * Base class for load operations that report completion, progress and the bundles they cover, plus
 * static factories for them. The combined factories merge bundle names into one deduplicated set;
 * the string overload also starts loading each bundle that BundleLoaderAsync has neither queued
 * nor loaded. The sequential factory only removes duplicates while keeping order. Empty and Wait
 * are shared instances for an operation with nothing to do and for one that never finishes.
 */
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA.Unity
{
    public abstract class BundleLoadOperation : IBundleLoadOperation
    {
        public static readonly IBundleLoadOperation Empty = new EmptyBundleLoadOperation();
        public static readonly IBundleLoadOperation Wait = new AlwaysWaitLoadOperation();

        protected BundleLoadOperation()
        {
        }

        public abstract bool isDone { get; }

        public abstract float progress { get; }

        public abstract TempList<string> GetBundles();

        /// <summary>
        /// Defaults to needing no rescue, with SaveMe doing nothing; subclasses can override both.
        /// </summary>
        public virtual bool needSalvation
        {
            get { return false; }
        }

        public virtual void SaveMe()
        {
        }

        /// <summary>
        /// Wraps one bundle already known to be loaded; no loading starts here.
        /// </summary>
        public static IBundleLoadOperation GetAlreadyLoadedBundleLoadOperation(string bundle)
        {
            DoneBundleLoadOperation operation = new DoneBundleLoadOperation();
            operation.bundle = bundle;
            return operation;
        }

        public static IBundleLoadOperation GetSingleBundleLoadOperation(string bundle)
        {
            SingleBundleLoadOperation operation = new SingleBundleLoadOperation();
            operation.bundle = bundle;
            return operation;
        }

        /// <summary>
        /// Only a null sequence yields Empty. An empty sequence, or one holding only null
        /// operations, still gives a combined operation over zero bundles. Each TempList from
        /// GetBundles is disposed after copying.
        /// </summary>
        public static IBundleLoadOperation GetCombinedLoadOperation(IEnumerable<IBundleLoadOperation> ops)
        {
            if (ops == null)
            {
                return Empty;
            }

            using (TempHashSet<string> uniqueBundles = TempHashSet<string>.Alloc())
            {
                foreach (IBundleLoadOperation op in ops)
                {
                    if (op == null)
                    {
                        continue;
                    }

                    using (TempList<string> opBundles = op.GetBundles())
                    {
                        if (opBundles != null)
                        {
                            int count = opBundles.Count;
                            for (int i = 0; i < count; i++)
                            {
                                uniqueBundles.Add(opBundles[i]);
                            }
                        }
                    }
                }

                return new CombinedBundleLoadOperation(uniqueBundles.ToArray());
            }
        }

        public static IBundleLoadOperation GetCombinedLoadOperation(IEnumerable<string> bundles)
        {
            if (bundles == null)
            {
                return Empty;
            }

            // Arrays are used directly; any other sequence is copied once.
            string[] bundleArray = bundles as string[] ?? bundles.ToArray();
            if (bundleArray.Length == 0)
            {
                return Empty;
            }

            BundleLoaderAsync loader = BundleLoaderAsync.Instance;
            using (TempHashSet<string> uniqueBundles = TempHashSet<string>.Alloc())
            {
                foreach (string bundle in bundleArray)
                {
                    // Only the first sighting of a name can trigger a load, and the load is
                    // skipped when the loader already has the bundle queued or loaded. Every
                    // distinct name, loaded or not, is still part of the result.
                    if (uniqueBundles.Add(bundle))
                    {
                        if (!loader.IsInForegroundLoadingQueue(bundle) && !loader.IsLoaded(bundle))
                        {
                            ResourceType resourceType = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
                            loader.Load(bundle, resourceType);
                        }
                    }
                }

                return new CombinedBundleLoadOperation(uniqueBundles.ToArray());
            }
        }

        public static IBundleLoadOperation GetSequentialLoadOperation(IEnumerable<string> bundles)
        {
            if (bundles == null)
            {
                return Empty;
            }

            string[] bundleArray = bundles as string[] ?? bundles.ToArray();
            if (bundleArray.Length == 0)
            {
                return Empty;
            }

            // Duplicates are dropped while keeping first positions, so a, b, a, c becomes a, b, c.
            // Nothing is loaded here.
            using (TempHashSet<string> seen = TempHashSet<string>.Alloc())
            {
                using (TempList<string> ordered = TempList<string>.Alloc())
                {
                    foreach (string bundle in bundleArray)
                    {
                        if (seen.Add(bundle))
                        {
                            ordered.Add(bundle);
                        }
                    }
                    return new SequentialBundleLoadOperation(ordered.ToArray());
                }
            }
        }
    }
}
