/*
 * Keeps asset bundle reference counts in three separate tables and drives Unity's release of
 * unused assets. CloneBundleReferenceCounter counts instance and dependency references per bundle:
 * it raises each dependency's count when a bundle gains its first reference and lowers it when the
 * bundle loses its last one. MarkBundleReferenceCounter counts marks through pooled
 * ResourceReferenceCounter objects. SoloBundleReferenceCounter counts references with usage flags
 * and pairs each entry with a placeholder mark in ResourceManAsync. ResourceReleaseMan, ticked
 * from outside, runs periodic pool cleaning and starts a Resources.UnloadUnusedAssets pass,
 * wrapped in ResourceReleaseOperation, only when no earlier pass is still running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity {
    // 클론된 인스턴스를 추적하는 객체
    // 인스턴스 별로 풀을 운영하느라 어쩔 수 없이 번들의 레퍼런스를 보관해야 하므로 그를 위한 클래스임
    public class CloneBundleReferenceCounter {
        /// <summary>
        /// Null until Init runs, and IncDependentReference and DecDependentReference read it, so
        /// Init must come before any alloc, dealloc or dependency call.
        /// </summary>
        private BundleDependency dependency;

        /// <summary>
        /// HasReference(bundle) only tests whether a key is present, so the removal paths drop an
        /// entry as soon as both of its counts reach zero.
        /// </summary>
        private readonly Dictionary<string, ReferenceCounter> bundles = new Dictionary<string, ReferenceCounter>(StringComparer.Ordinal);

        private class ReferenceCounter : IDisposable {
            /// <summary>
            /// Number of referenced bundles that list this bundle as a dependency;
            /// referenceFromInstance counts clones made from this bundle itself.
            /// </summary>
            public int referenceFromBundle;
            public int referenceFromInstance;

            public bool HasReference => referenceFromBundle > 0 || referenceFromInstance > 0;

            /// <summary>
            /// Pooled objects come back with their old counts, because Dispose does not clear them,
            /// so both counts are reset here.
            /// </summary>
            public static ReferenceCounter Alloc() {
                var result = ObjectPool<ReferenceCounter>.Alloc();

                result.referenceFromBundle = 0;
                result.referenceFromInstance = 0;

                return result;
            }

            public void Dispose() {
                ObjectPool<ReferenceCounter>.Dealloc(this);
            }
        }

        /// <summary>
        /// Called with Invoke rather than ?.Invoke, so a handler must be attached before any entry
        /// is removed or cleared.
        /// </summary>
        public event Action<string, string> OnRemove;

        public void Init() {
            dependency = Singleton<BundleDependency>.Instance;
        }

        public void Clear() {
            // Drops every entry and notifies each one, but leaves dependency counts alone, since
            // the whole table is discarded anyway.
            foreach (var unused in bundles) {
                unused.Value.Dispose();

                OnRemove.Invoke(unused.Key, "Clone RefCounter Rm2");
            }

            bundles.Clear();
        }

        /// <summary>
        /// Example: A depends on B. The first call for A creates A's counter at zero and raises B
        /// from 0 to 1, then raises A's instance count to 1. A second call only raises A's instance
        /// count to 2, because A already has a reference.
        /// </summary>
        public void MarkAllocInstance(string bundle, bool excludeMainReference = false) {
            var counter = GetCounter(bundle);

            // 번들 레퍼런스가 하나도 없다면 의존 번들들의 참조를 올림
            if (!counter.HasReference) {
                IncDependentReference(bundle);
            }

            if (!excludeMainReference) {
                ++counter.referenceFromInstance;
            }
            else {
                // The counter that GetCounter just created is still empty, so it is dropped again;
                // the raised dependency counts stay, and OnRemove fires for the bundle.
                if (!counter.HasReference) RemoveCounter(bundle, counter);
            }

            if (ResReferenceCounterDebugger.EnableDebugging) {
                if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
                    LogMan.Warning("{0} {1}", bundle, "Clone RefCounter Add");
            }
        }

        /// <summary>
        /// Mirrors MarkAllocInstance. If A's instance count goes from 1 to 0 and no other bundle
        /// depends on it, A is removed and B drops from 1 to 0, so B is removed too.
        /// </summary>
        public void MarkDeallocInstance(string bundle, bool excludeMainReference = false) {
            var counter = GetCounter(bundle);

            if (!excludeMainReference) {
                Global.Assert(counter.referenceFromInstance > 0);
                --counter.referenceFromInstance;
            }

            RemoveIfNoReference(bundle, counter);
        }

        public bool HasReference(string bundle) {
            return bundles.ContainsKey(bundle);
        }

        public void IncDependentReference(string bundle) {
            var depends = dependency.GetDepend(bundle);
            if (depends == null || depends.Length == 0) return;

            foreach (var dep in depends) {
                var dependItem = GetCounter(dep);
                ++dependItem.referenceFromBundle;
            }
        }

        /// <summary>
        /// Only the direct list from GetDepend is touched. A dependency removed here goes through
        /// RemoveCounter, not RemoveIfNoReference, so its own dependencies are not lowered.
        /// </summary>
        public void DecDependentReference(string bundle) {
            var depends = dependency.GetDepend(bundle);
            if (depends == null || depends.Length == 0) return;

            foreach (var dep in depends) {
                var dependItem = GetCounter(dep);
                --dependItem.referenceFromBundle;

                if (!dependItem.HasReference) {
                    RemoveCounter(dep, dependItem);
                }
            }
        }

        /// <summary>
        /// Drops the entry without changing dependency counts and without raising OnRemove.
        /// </summary>
        public void Remove(string bundle) {
            if (bundles.TryGetValue(bundle, out var counter)) {
                bundles.Remove(bundle);
                counter.Dispose();
            }
        }

        /// <summary>
        /// Only an entry that no longer holds any count is dropped, and its dependencies are
        /// lowered right after it.
        /// </summary>
        private void RemoveIfNoReference(string bundle, ReferenceCounter counter) {
            if (!counter.HasReference) {
                RemoveCounter(bundle, counter);
                DecDependentReference(bundle);
            }
        }

        /// <summary>
        /// Creates an entry on demand, so looking up an unknown bundle adds an empty counter.
        /// Callers that may leave it empty remove it themselves.
        /// </summary>
        private ReferenceCounter GetCounter(string bundle) {
            if (!bundles.TryGetValue(bundle, out ReferenceCounter counter)) {
                counter = ReferenceCounter.Alloc();
                bundles[bundle] = counter;
            }

            return counter;
        }

        private void RemoveCounter(string bundle, ReferenceCounter counter) {
            bundles.Remove(bundle);
            counter.Dispose();

            OnRemove.Invoke(bundle, "Clone RefCounter Rm1");
        }
    }

    // Asset Bundle에 Mark된 레퍼런스를 추적하는 클래스
    // 로드 명령이 들어오면 해당 번들의 레퍼런스 카운터를 올리면 됨
    // - Mark는 말 그대로 Mark임
    // - 이것은 번들의 멀티 레퍼런스 파악을 목적으로 함
    public class MarkBundleReferenceCounter {
        /// <summary>
        /// Presized to 512 entries to limit rehashing when many bundles are marked.
        /// </summary>
        private readonly Dictionary<string, ResourceReferenceCounter> bundles
            = new Dictionary<string, ResourceReferenceCounter>(512, StringComparer.Ordinal);

        public event Action<string, string> OnRemove;

        // 번들에 대한 참조(MarkerMan의 Mark() 메서드 호출)를 갖고 있는 지에 대한 여부
        public bool HasReference(string bundle) {
            // A key is present only while its count is positive, because Dec removes the entry as
            // soon as HasReference turns false.
            return bundles.ContainsKey(bundle) && bundles[bundle].HasReference;
        }

        public void Inc(string bundle) {
            var counter = GetCounter(bundle);
            counter.Inc();

            if (ResReferenceCounterDebugger.EnableDebugging) {
                if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
                    LogMan.Warning("{0} {1}", bundle, "Mark RefCounter Add");
            }
        }

        /// <summary>
        /// On an unknown bundle, the new counter goes from 0 to -1, HasReference is false, and the
        /// entry is removed at once with OnRemove.
        /// </summary>
        public void Dec(string bundle) {
            var counter = GetCounter(bundle);
            counter.Dec();

            if (!counter.HasReference)
                RemoveCounter(bundle, counter);
        }

        /// <summary>
        /// Drops the entry without raising OnRemove, unlike Dec and Clear.
        /// </summary>
        public void Remove(string bundle) {
            if (bundles.TryGetValue(bundle, out var counter)) {
                bundles.Remove(bundle);
                counter.Dispose();
            }
        }

        private ResourceReferenceCounter GetCounter(string bundle) {
            if (!bundles.TryGetValue(bundle, out ResourceReferenceCounter counter)) {
                counter = ResourceReferenceCounter.Alloc(bundle);
                bundles[bundle] = counter;
            }

            return counter;
        }

        private void RemoveCounter(string bundle, ResourceReferenceCounter counter) {
            bundles.Remove(bundle);
            counter.Dispose();

            OnRemove.Invoke(bundle, "Mark RefCounter Rm1");
        }

        public void Clear() {
            foreach (var pair in bundles) {
                var value = pair.Value;
                value.Dispose();

                OnRemove.Invoke(pair.Key, "Mark RefCounter Rm2");
            }

            bundles.Clear();
        }
    }

    // 단일 Asset Bundle 레퍼런스를 추적하는 클래스
    public class ResourceReferenceCounter : IDisposable {
        private int count;

        /// <summary>
        /// Only a positive count counts as a reference; zero or a negative count after extra Dec
        /// calls does not.
        /// </summary>
        public bool HasReference => count > 0;

        public void Inc() {
            ++count;
        }

        public void Dec() {
            --count;
        }

        /// <summary>
        /// Pooled items may carry an old count, so it is reset here even though Dispose also zeroes
        /// it.
        /// </summary>
        public static ResourceReferenceCounter Alloc(string bundle) {
            var item = ObjectPool<ResourceReferenceCounter>.Alloc();
            item.count = 0;

            return item;
        }

        public void Dispose() {
            count = 0;
            ObjectPool<ResourceReferenceCounter>.Dealloc(this);
        }
    }

    /// <summary>
    /// Unlike the other tables, an entry stays after its count falls to zero. Only ClearUnused and
    /// Clear remove entries, so HasReference(bundle) means the bundle is tracked, not that it has a
    /// positive count.
    /// </summary>
    public class SoloBundleReferenceCounter{
        private readonly Dictionary<string, ReferenceCounter> bundles 
            = new Dictionary<string, ReferenceCounter>(StringComparer.Ordinal);

        private class ReferenceCounter : IDisposable {
            private int referenceCount;
            /// <summary>
            /// Built up by OR-ing ResourceUsage.CurUsage on each increase, and reset only when the
            /// counter is taken from the pool again.
            /// </summary>
            private ResourceUsage.UsageType usage;

            public bool HasReference => referenceCount > 0;

            public void AddUsage(ResourceUsage.UsageType type) {
                usage |= type;
            }

            public bool HasUsage(ResourceUsage.UsageType type) {
                return (usage & type) != 0;
            }

            public void IncReference() {
                ++referenceCount;
            }

            public void DecReference() {
                --referenceCount;
            }

            public static ReferenceCounter Alloc() {
                var result = ObjectPool<ReferenceCounter>.Alloc();

                result.referenceCount = 0;
                result.usage = ResourceUsage.UsageType.None;

                return result;
            }

            public void Dispose() {
                ObjectPool<ReferenceCounter>.Dealloc(this);
            }
        }
        
        public event Action<string, string> OnRemove;

        public void IncreaseReference(string bundle) {
            var counter = GetCounter(bundle);
            counter.IncReference();
            counter.AddUsage(ResourceUsage.CurUsage);

            if (ResReferenceCounterDebugger.EnableDebugging) {
                if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
                    LogMan.Warning("{0} {1}", bundle, "Solo RefCounter Add");
            }
        }

        /// <summary>
        /// Never removes the entry, even at zero; removal waits for ClearUnused.
        /// </summary>
        public void DecreaseReference(string bundle) {
            var counter = GetCounter(bundle);
            counter.DecReference();
        }

        public bool HasReference(string bundle) {
            return bundles.ContainsKey(bundle);
        }

        /// <summary>
        /// The mask is inverted, so an entry is removed when its count is not positive and none of
        /// its usage flags lies outside the given usage. Example: with usage Stage, an entry
        /// flagged only Stage is removed, while one flagged Stage plus another bit is kept.
        /// </summary>
        public void ClearUnused(ResourceUsage.UsageType usage) {
            usage = (ResourceUsage.UsageType)~(int)usage;

            // Keys are gathered first because removing from a Dictionary while enumerating it
            // throws.
            using (TempList<string> removeList = TempList<string>.Alloc()) {
                foreach (var pair in bundles) {
                    var counter = pair.Value;
                    if (counter.HasReference == false && counter.HasUsage(usage) == false)
                        removeList.Add(pair.Key);
                }

                for (int i = 0; i < removeList.Count; ++i)
                    RemoveCounter(removeList[i]);
            }
        }

        public void Clear() {
            foreach (var used in bundles) {
                used.Value.Dispose();

                OnRemove.Invoke(used.Key, "Solo RefCounter Rm2");
            }

            bundles.Clear();
        }

        /// <summary>
        /// The first lookup of a bundle registers a placeholder, and RemoveCounter unregisters it,
        /// so the marks stay paired with the entries.
        /// </summary>
        private ReferenceCounter GetCounter(string bundle) {
            if (!bundles.TryGetValue(bundle, out ReferenceCounter counter)) {
                counter = ReferenceCounter.Alloc();
                bundles[bundle] = counter;

                Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(bundle);
            }

            return counter;
        }

        private void RemoveCounter(string bundle) {
            // Called only for keys that ClearUnused found, so this lookup finds an existing entry
            // and does not add a new placeholder mark.
            ReferenceCounter counter = this.GetCounter(bundle);
            Singleton<ResourceManAsync>.Instance.UnmarkForPlaceholder(bundle);

            bundles.Remove(bundle);
            counter.Dispose();

            OnRemove.Invoke(bundle, "Solo RefCounter Rm1");
        }
    }

    public class ResourceReleaseMan {
        public static readonly ResourceReleaseMan Instance = new ResourceReleaseMan();
        
        public static bool DEBUG_enableUnloadUnused = true;

        /// <summary>
        /// True when no release pass was started or the last one has finished.
        /// </summary>
        public bool isDone => curUnloadOperation == null || curUnloadOperation.isDone;

        private bool resourceUnloadUnusedAllowed = true;

        private ResourceReleaseOperation curUnloadOperation;
        private bool _needAutoClear = false;
        private float _lastClearPoolTime = 0f;

        /// <summary>
        /// Drops a finished operation first, so that cleaning can run on the same tick. Example:
        /// with AutoCleanTime 30 and the last clean at 100, a tick at 130.5 cleans and stores
        /// 130.5.
        /// </summary>
        public void Tick() {
            if (curUnloadOperation != null && curUnloadOperation.isDone)
                curUnloadOperation = null;

            // 오토 클리어 중
            if (curUnloadOperation == null && _needAutoClear) { // 아무 일도 없음
                if (Time.time - _lastClearPoolTime > Unique.PrefabPoolMan.AutoCleanTime) {
                    // 주기에 맞춰 클리어
                    _TimeToClean();
                    _lastClearPoolTime = Time.time;
                }
            }
        }

        public void EnableResourceUnloadUnused() {
            resourceUnloadUnusedAllowed = true;
            LogMan.Info($"EnableResourceUnloadUnused");
        }
        
        public void DisableResourceUnloadUnused() {
            resourceUnloadUnusedAllowed = false;
            LogMan.Info($"DisableResourceUnloadUnused");
        }

        /// <summary>
        /// Resets the timer, so the first clean waits a full AutoCleanTime period.
        /// </summary>
        public void StartAutoClean() {
            _lastClearPoolTime = Time.time;
            _needAutoClear = true;
        }

        public void StopAutoClean() {
            _needAutoClear = false;
        }

        /// <summary>
        /// Clears prefab pools, then unused solo objects for all usages, then ResourceManAsync's
        /// unused bundles. This path does not start a Unity asset release pass.
        /// </summary>
        private void _TimeToClean() {
            Unique.PrefabPoolMan.TimeToCleanPool();
            Singleton<ResourceManAsync>.Instance.UnloadUnusedSoloObject(ResourceUsage.UsageType.All);
            
            Singleton<ResourceManAsync>.Instance.UnloadUnused();
        }

        /// <summary>
        /// Only a full-usage unload restarts the loading process. The Unity release pass runs only
        /// if UnloadUnusedReferencedAssets finds nothing running and unloading allowed.
        /// </summary>
        public void UnloadAll(ResourceUsage.UsageType usage) {
            bool isGlobal = usage == ResourceUsage.UsageType.All;

            Unique.PrefabPoolMan.ForceClearAll(usage);
            Singleton<ResourceManAsync>.Instance.UnloadUnusedSoloObject(usage);
            UnloadUnusedReferencedAssets();

            if (isGlobal)
                Bean<UIMan>.Instance.loadingMan.RestartLoadingProcess();
        }

        [Obsolete]
        public void DEBUG_UnloadAll() {
            ResourceUsage.UsageType usage = ResourceUsage.UsageType.All;
            
            bool isGlobal = usage == ResourceUsage.UsageType.All || usage == ResourceUsage.UsageType.Stage;

            Unique.PrefabPoolMan.ForceClearAll(usage);
            Singleton<ResourceManAsync>.Instance.UnloadUnusedSoloObject(usage);
            UnloadUnusedReferencedAssets();

            if (isGlobal)
                Bean<UIMan>.Instance.loadingMan.RestartLoadingProcess();
        }

        /// <summary>
        /// ResourceManAsync.UnloadUnused always runs. The Unity pass starts only when the last pass
        /// is done and both switches allow it; otherwise the request is skipped, not queued.
        /// </summary>
        public void UnloadUnusedReferencedAssets() {
            Singleton<ResourceManAsync>.Instance.UnloadUnused();
            if (isDone && resourceUnloadUnusedAllowed && DEBUG_enableUnloadUnused)
                curUnloadOperation = new ResourceReleaseOperation();
        }
    }

    public class ResourceReleaseOperation : IEnumerator {
        readonly AsyncOperation _unloadOperation;
        bool _isResourceUnloaded;

        /// <summary>
        /// The profiling scope covers only the call that starts the asynchronous unload, not the
        /// time it takes to finish.
        /// </summary>
        public static AsyncOperation Unity_Resources_UnloadUnusedAssets() {
            LogMan.Info("------ ResourceReleaseOperation({0}) ------", Time.frameCount);
            using (FrameProfiler.Profile(Problem.Type.UnloadUnused, null)) {
                return Resources.UnloadUnusedAssets();
            }
        }

        public ResourceReleaseOperation() {
            _unloadOperation = Unity_Resources_UnloadUnusedAssets();
        }

        public bool isDone => GetIsResourceUnloadDone();

        /// <summary>
        /// Caches completion once reached, and treats a missing operation as already done.
        /// </summary>
        bool GetIsResourceUnloadDone() {
            if (_isResourceUnloaded)
                return true;

            if ((object)_unloadOperation == null) {
                _isResourceUnloaded = true;
                return true;
            }

            _isResourceUnloaded = _unloadOperation.isDone;
            return _isResourceUnloaded;
        }

        #region IEnumerator 인터페이스 구현
        /// <summary>
        /// Keeps returning true while the unload is pending, so a coroutine that yields this object
        /// resumes only after it finishes; a null Current waits one frame per step.
        /// </summary>
        public bool MoveNext() {
            return !isDone;
        }

        public void Reset() {
        }

        public object Current => null;
        #endregion
    }
}
