/*
 * Steps through a list of bundles one at a time in array order, moving forward only when a caller
 * invokes TriggerNextLoad through IBundleTriggerNextLoad. isDone and progress have no latch and
 * query the loader on every read. needSalvation and SaveMe ignore the cursor. Every unloaded,
 * unqueued bundle is requested at once, not only the current one.
 */
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 折叠操作，前一个依赖后一个的先加载，这种可以代替combine bundle 加载
    /// </summary>
    public sealed class SequentialBundleLoadOperation : BundleLoadOperation, IBundleTriggerNextLoad
    {
        private readonly BundleLoaderAsync loader;
        private readonly string[] bundles;
        /// <summary>
        /// Cursor to the bundle being waited on. It only increases, and it equals bundles.Length
        /// once every bundle has been stepped past.
        /// </summary>
        private int curLoadingIndex;

        public SequentialBundleLoadOperation(string[] ops)
        {
            loader = BundleLoaderAsync.Instance;
            bundles = ops;
        }

        public override bool isDone
        {
            get
            {
                if (bundles != null && bundles.Length > 0)
                {
                    foreach (var bundle in bundles)
                    {
                        if (!loader.IsLoaded(bundle))
                        {
                            return false;
                        }
                    }
                    return true;
                }

                return true;
            }
        }

        public override float progress
        {
            get
            {
                if (bundles != null && bundles.Length > 0)
                {
                    var sum = 0f;

                    foreach (var bundle in bundles)
                    {
                        sum += loader.GetProgress(bundle);
                    }

                    return sum/bundles.Length;
                }

                return 1f;
            }
        }

        /// <summary>
        /// Advances at most one bundle per call, so the caller must call repeatedly. Example: with
        /// bundles [a, b] and the cursor at 0, if a is loaded the cursor moves to 1 and b is
        /// requested unless already queued. A later call with b loaded moves the cursor to 2 and
        /// returns.
        /// </summary>
        void IBundleTriggerNextLoad.TriggerNextLoad()
        {
            // Once the cursor is at the end, this stops indexing past the array.
            if (curLoadingIndex == bundles.Length) return;
            var cur = bundles[curLoadingIndex];

            if (loader.IsLoaded(cur))
            {
                curLoadingIndex++;
                // Checked again after the increment, because the bundle just passed may have been
                // the last.
                if (curLoadingIndex == bundles.Length) return;
                cur = bundles[curLoadingIndex];
            }

            // Also handles the very first call, where the cursor is still 0 and nothing has been
            // requested yet. The queue check avoids requesting the same bundle twice.
            if (!loader.IsInLoadingQueue(cur))
            {
                var type = Singleton<ResourceManAsync>.Instance.GetResourceType(cur);
                loader.Load(cur, type);
            }
        }

        public override TempList<string> GetBundles()
        {
            var result = TempList<string>.Alloc();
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
                        var type = Singleton<ResourceManAsync>.Instance.GetResourceType(bundle);
                        loader.Load(bundle, type);
                    }
                }
            }
        }
    }
}
