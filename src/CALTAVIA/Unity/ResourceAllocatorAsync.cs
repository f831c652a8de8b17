/*
 * Decides when asset bundles may be loaded and unloaded, on top of BundleLoaderAsync. Four holders
 * can keep a bundle alive: clone counts for instantiated GameObjects, placeholder marks, solo-load
 * counts and the queue of bundles marked for loading. Whenever any holder lets go of a bundle, it
 * is recorded as dirty. UnloadUnused checks only dirty bundles and unloads those that are loaded
 * and held by none. Loads are batched: callers mark bundles, then an UnloadUnusedAndLoad method
 * unloads first, builds one load operation from the queue in mark order and clears the queue.
 */
namespace CALTAVIA.Unity
{
  using CALTAVIA.Game;
  using LitJson;
  using System;
  using System.Collections.Generic;
  using UnityEngine;
  using Unique;

  public class ResourceAllocatorAsync
  {
    private readonly BundleLoaderAsync loader;

    private readonly CloneBundleReferenceCounter cloneReferenceCounter = new CloneBundleReferenceCounter();
    private readonly MarkBundleReferenceCounter markReferenceCounter = new MarkBundleReferenceCounter();
    private readonly SoloBundleReferenceCounter soloReferenceCounter = new SoloBundleReferenceCounter();
    private readonly ResourceQueue markForLoad = new ResourceQueue();
    /// <summary>
    /// Clones made with excludeMainReference, kept so the flag can be recovered when a clone is
    /// detached.
    /// </summary>
    private readonly HashSet<GameObject> clonesExcludingMain = new HashSet<GameObject>();
    /// <summary>
    /// Bundles released by any holder since the last UnloadUnused; the only ones it checks.
    /// </summary>
    private readonly HashSet<string> dirtyCheckForRemove = new HashSet<string>(StringComparer.Ordinal);

    public ResourceAllocatorAsync()
    {
      this.loader = BundleLoaderAsync.Instance;

      this.cloneReferenceCounter.Init();
      // All four holders report removals to the same handler.
      this.cloneReferenceCounter.OnRemove += this.OnAnyCounterRemoveItem;
      this.markReferenceCounter.OnRemove += this.OnAnyCounterRemoveItem;
      this.soloReferenceCounter.OnRemove += this.OnAnyCounterRemoveItem;
      this.markForLoad.OnRemove += this.OnAnyCounterRemoveItem;
    }

    void OnAnyCounterRemoveItem(string bundle, string reason)
    {
      if (ResReferenceCounterDebugger.EnableDebugging)
      {
        if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
          LogMan.Warning("{0} {1}", bundle, reason);
      }

      // Being a set, repeated releases of one bundle add a single entry.
      this.dirtyCheckForRemove.Add(bundle);
    }

    public void Update()
    {
      SmoothLoad.FrameBegin();
      this.loader.Update();
    }

    public void MarkMainAndDependentForPlaceholder(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      // The main bundle and each direct dependency from BundleDependency get one mark each;
      // dependencies of dependencies are not marked.
      this.markReferenceCounter.Inc(bundle);

      var deps = BundleDependency.Instance.GetDepend(bundle);
      if (deps == null)
        return;

      foreach (var dep in deps)
        this.markReferenceCounter.Inc(dep);
    }

    public void UnmarkMainAndDependentForPlaceholder(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      this.markReferenceCounter.Dec(bundle);

      var deps = BundleDependency.Instance.GetDepend(bundle);
      if (deps == null)
        return;

      foreach (var dep in deps)
        this.markReferenceCounter.Dec(dep);
    }

    public void MarkForPlaceholder(string bundle)
    {
      this.markReferenceCounter.Inc(bundle);
    }

    public void UnmarkForPlaceholder(string bundle)
    {
      this.markReferenceCounter.Dec(bundle);
    }

    public void MarkLoadGlobal(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      this.MarkLoad(bundle, ResourceType.Global);
    }

    public void MarkLoadMainAndDependent(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));

      // Dependencies are queued before the main bundle, so the ordered queue loads them first;
      // e.g. main A with deps B, C gives B, C, A unless some were already queued.
      this.MarkLoadDependent(bundle);
      this.MarkLoadMain(bundle);
    }

    void MarkLoadDependent(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));

      var deps = BundleDependency.Instance.GetDepend(bundle);
      if (deps != null && deps.Length != 0)
        foreach (var x in deps)
          this.MarkLoadAtom(x);
    }

    void MarkLoadMain(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      this.MarkLoad(bundle, ResourceType.Main);
    }

    public void MarkLoadAtom(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      this.MarkLoad(bundle, ResourceType.AtomDependent);
    }

    private void MarkLoad(string bundle, ResourceType type)
    {
      if (ExtendedString.IsNullOrEmpty(bundle))
        return;

      // A bundle BundlePathMan doesn't know is logged and not queued.
      if (!BundlePathMan.Instance.CheckIsBundleExists(bundle))
      {
        LogMan.Error("MarkAlloc failed! can't find resource:{0}", bundle);
        return;
      }

      this.markForLoad.AddBundle(bundle);
    }

    public IBundleLoadOperation LoadSolo(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      this.soloReferenceCounter.IncreaseReference(bundle);
      // The solo reference is counted before the load starts.
      return this.loader.LoadSolo(bundle);
    }

    public void UnloadSoloObject(string bundle)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      this.soloReferenceCounter.DecreaseReference(bundle);
    }

    public void UnloadUnusedSoloObject(ResourceUsage.UsageType type)
    {
      this.soloReferenceCounter.ClearUnused(type);
    }

    public GameObject CloneLoadedWithReference(string bundle, bool excludeMainReference = false)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));

      GameObject go;
      using (FrameProfiler.Profile(Problem.Type.AssetInstantiate, bundle))
        go = this.loader.CloneLoaded<GameObject>(bundle);

      if (go != null)
      {
        // Counted only when the clone was actually created.
        this.cloneReferenceCounter.MarkAllocInstance(bundle, excludeMainReference);
        if (excludeMainReference)
          this.clonesExcludingMain.Add(go);
        var o = go.AddComponent<GameObjectDestroyNotifier>();
        // Destroying the clone releases its reference and at once unloads whatever dirty bundles
        // are now free.
        o.OnObjectDestroy = (x) =>
        {
          this.clonesExcludingMain.Remove(go);
          this.cloneReferenceCounter.MarkDeallocInstance(bundle, excludeMainReference);
          this.UnloadUnused();
        };
      }
      return go;
    }

    public void DetechClonedWithReference(string bundle, GameObject go)
    {
      Global.Assert(!ExtendedString.IsNullOrEmpty(bundle));
      if (go == null)
        return;

      // Removing the notifier, with its callback cleared, stops a later destroy of go from
      // touching counts; the exclude flag comes from whether go was in clonesExcludingMain.
      var x = go.GetComponent<GameObjectDestroyNotifier>();
      x.OnObjectDestroy = null;
      UnityEngine.Object.DestroyImmediate(x);
      this.cloneReferenceCounter.MarkDeallocInstance(bundle, this.clonesExcludingMain.Remove(go));
    }

    public bool CanUnloadBundle(string bundle)
    {
      // The name is remapped first; a bundle is unloadable only if all four holders are clear.
      bundle = BundleRemapMan.Instance.Remap(bundle);
      return !this.cloneReferenceCounter.HasReference(bundle)
        && !this.markReferenceCounter.HasReference(bundle)
        && !this.soloReferenceCounter.HasReference(bundle)
        && !this.markForLoad.Contains(bundle);
    }

    public int UnloadUnused()
    {
      var count = 0;
      if (this.dirtyCheckForRemove.Count > 0)
      {
        var e = this.dirtyCheckForRemove.GetEnumerator();
        while (e.MoveNext())
        {
          var x = e.Current;
          // Only loaded bundles are unloaded; the dirty set is then cleared whole, so a bundle
          // still held drops out until another release marks it again.
          if (this.loader.IsLoaded(x) && this.CanUnloadBundle(x))
          {
            this.loader.UnloadAssets(x);
            ++count;
          }
        }

        this.dirtyCheckForRemove.Clear();
      }
      return count;
    }

    /// <summary>
    /// Debug check that every loaded, unloadable bundle is in the dirty set, i.e. that no release
    /// went unrecorded.
    /// </summary>
    void DEBUG_ValidateUnloadUnused()
    {
      var bundles = this.loader.GetLoadedBundles();
      foreach (var bundle in bundles)
      {
        if (CanUnloadBundle(bundle) && !this.dirtyCheckForRemove.Contains(bundle))
        {
          LogMan.Crash("{0}可以卸载，但是 dirtyCheckForRemove 中找不到他", bundle);
        }
      }
    }

    IBundleLoadOperation LoadMarkedParallel()
    {
      var ret = this.markForLoad.GetOrderedBundles();
      // Built before Clear because GetOrderedBundles returns the live list; Clear then reports
      // every queued bundle as removed, making each one dirty.
      var loadOp = BundleLoadOperation.GetCombinedLoadOperation(ret.ToArray());

      this.markForLoad.Clear();
      return loadOp;
    }

    IBundleLoadOperation LoadMarkedSequential()
    {
      var ret = this.markForLoad.GetOrderedBundles();
      var loadOp = BundleLoadOperation.GetSequentialLoadOperation(ret.ToArray());

      this.markForLoad.Clear();
      return loadOp;
    }

    /// <summary>
    /// Unloading first means bundles just queued still count as held by markForLoad and survive
    /// this pass.
    /// </summary>
    public IBundleLoadOperation UnloadUnusedAndLoadParallel()
    {
      this.UnloadUnused();
      return this.LoadMarkedParallel();
    }

    public IBundleLoadOperation UnloadUnusedAndLoadSequential()
    {
      this.UnloadUnused();
      return this.LoadMarkedSequential();
    }

    public bool IsBundleHasReference(string bundle)
    {
      // Checks placeholder marks only, not clones, solo loads or the queue.
      return this.markReferenceCounter.HasReference(bundle);
    }

    public void Release()
    {
      this.loader.Release();
      this.markForLoad.Clear();
      this.cloneReferenceCounter.Clear();
      this.markReferenceCounter.Clear();
      this.soloReferenceCounter.Clear();
      this.markReferenceCounter.Clear();
    }

    public void Remove(string bundle)
    {
      // Solo counts and the load queue are left as they are.
      this.cloneReferenceCounter.Remove(bundle);
      this.markReferenceCounter.Remove(bundle);
    }

    private class ResourceQueue
    {
      /// <summary>
      /// The set gives fast dedupe and lookup; the list keeps first-mark order.
      /// </summary>
      readonly HashSet<string> bundles = new HashSet<string>(StringComparer.Ordinal);
      readonly BetterList<string> orderedBundles = new BetterList<string>();

      public event Action<string, string> OnRemove;

      internal void AddBundle(string bundle)
      {
        if (this.bundles.Add(bundle))
        {
          if (ResReferenceCounterDebugger.EnableDebugging)
          {
            if (bundle == ResReferenceCounterDebugger.DebugTargetBundle)
              LogMan.Warning("{0} {1}", bundle, "MarkForLoad Add");
          }

          // Only the first add of a name is recorded; e.g. adding B, A, B gives order B, A.
          this.orderedBundles.Add(bundle);
        }
      }

      internal BetterList<string> GetOrderedBundles()
      {
        return this.orderedBundles;
      }

      internal bool Contains(string bundle)
      {
        return this.bundles.Contains(bundle);
      }

      internal void Clear()
      {
        var e = this.bundles.GetEnumerator();
        // Each queued bundle is reported before the collections are emptied; OnRemove is invoked
        // without a null check, so it relies on the subscription made in the allocator's
        // constructor.
        while (e.MoveNext())
          this.OnRemove(e.Current, "MarkForLoad Rm1");

        this.bundles.Clear();
        this.orderedBundles.Clear();
      }
    }
  }
}
