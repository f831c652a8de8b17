/*
 * Holds instances of one prefab bundle for reuse. The constructor resolves the quality-specific
 * key and marks it for placeholders. Load starts the bundle load once and queues callbacks until
 * _OnMainAssetLoad sets isLoaded. Spawn then hands out a queued instance or a fresh clone, and
 * Recycle deactivates an instance and queues it. Dispose destroys the queued instances and
 * releases the placeholder mark. lastUsedTime and the usage flags let PrefabPoolMan decide when a
 * pool can be dropped.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

namespace Unique
{
  public class PrefabPool : IDisposable
  {
    /// <summary>
    /// When set from config, Preload does nothing and Recycle destroys instances instead of
    /// queueing them.
    /// </summary>
    public static bool NoPool = false;

    private static Transform _Root;

    public bool isLoaded
    {
      get;
      private set;
    }

    public float lastUsedTime
    {
      get;
      private set;
    }

    public readonly bool isTemporaryPool;

    /// <summary>
    /// Key as the caller gave it; PrefabPoolMan's dictionary uses this one.
    /// </summary>
    private readonly string _resourceKey;

    /// <summary>
    /// Key remapped by quality, used for every actual load, clone and placeholder mark.
    /// </summary>
    private readonly string _classifiedRresourceKey;

    private Queue<GameObject> _queue;

    private CALTAVIA.Unity.IBundleLoadOperation _bundleLoadOperation;

    private Action<PrefabPool> _onLoaded;

    private bool _disposed;

    /// <summary>
    /// Subscribes to config reloads and also applies the current config at once if it has already
    /// loaded, so NoPool is set either way.
    /// </summary>
    static PrefabPool ()
    {
      Config.OnConfigLoadOrReload += _OnConfigLoaded;
      if (Config.IsLoaded())
        _OnConfigLoaded (true);
    }

    private static void _OnConfigLoaded (bool isFirstLoad)
    {
      NoPool = AppConfig.boot.dont_cache_object_in_pool_android;
    }

    private ResourceUsage.UsageType _usage = ResourceUsage.UsageType.None;

    public PrefabPool (string bundle, PrefabQuality quality, bool isTempPool = false)
    {
      _resourceKey = bundle;
      _classifiedRresourceKey = BundleRemapMan.Instance.Remap (bundle, quality);
      ResourceManAsync.Instance.MarkMainAndDependentForPlaceholder (_classifiedRresourceKey);
      isTemporaryPool = isTempPool;
      _SetLastUsedTime ();
    }

    public IBundleLoadOperation Load (Action<PrefabPool> callback)
    {
      if (_disposed)
        LogMan.Error (string.Format ("_Load failed:{0} Pool has been disposed.", _classifiedRresourceKey));
      // The bundle load starts only on the first call; later calls return the same operation.
      if (_bundleLoadOperation == null)
        _bundleLoadOperation = ResourceManAsync.Instance.LoadMainAndDepend (_classifiedRresourceKey, _OnMainAssetLoad);
      if (callback != null)
      {
        // A pool that is already loaded runs the callback at once; otherwise the callback is
        // queued and run once by _OnMainAssetLoad.
        if (isLoaded)
          callback (this);
        else
          _onLoaded += callback;
      }
      return _bundleLoadOperation;
    }

    public void ClearQueue ()
    {
      if (_queue != null && _queue.Count > 0)
      {
        var qe = _queue.GetEnumerator ();
        while (qe.MoveNext ())
          qe.Current.Destroy ();
        _queue.Clear ();
      }
    }

    public void Dispose ()
    {
      if (!_disposed)
      {
        _onLoaded = null;
        ClearQueue ();
        ResourceManAsync.Instance.UnmarkMainAndDependentForPlaceholder (_classifiedRresourceKey);
        _disposed = true;
        GC.SuppressFinalize (this);
      }
    }

    void IDisposable.Dispose ()
    {
      Dispose ();
    }

    /// <summary>
    /// A pool can be dropped only after its load has finished and no callbacks are still waiting.
    /// </summary>
    public bool CanDestory ()
    {
      if (isLoaded && _onLoaded == null)
        return true;
      return false;
    }

    public void Preload (int count)
    {
      if (NoPool)
        return;
      // Tops the queue up to count rather than adding count: with 2 queued and count 5, three
      // clones are made. Clones that come back null are not retried.
      int needCount = count - (_queue == null ? 0 : _queue.Count);

      for (int i = 0; i < needCount; ++i)
      {
        var prefab = _CloneOne ();
        if (prefab != null)
          Recycle (prefab);
      }
      _SetLastUsedTime ();
    }

    public GameObject Spawn (bool isActivate = true)
    {
      if (_disposed || !isLoaded)
      {
        LogMan.WarningOnce (string.Format ("Spawn failed:{0} Pool has been disposed or is loading.", _classifiedRresourceKey));
        return null;
      }
      else
      {
        GameObject go;
        // Queued instances are used first; a new clone is made only when the queue is empty.
        if (_queue != null && _queue.Count > 0)
          go = _queue.Dequeue ();
        else
          go = _CloneOne ();
        if (go != null)
        {
          // The instance is detached from the pool root and given the requested active state
          // before it is handed out.
          go.transform.parent = null;
          go.SetActive (isActivate);
          _SetLastUsedTime ();
        }
        return go;
      }
    }

    public void Recycle (GameObject go)
    {
      if (_disposed)
        LogMan.Error (string.Format ("Recycle failed:{0} Pool has been disposed.", _classifiedRresourceKey));
      if (NoPool && go != null)
      {
        go.DestroyEx ();
      }
      else if (go != null && !App.IsExiting)
      {
        _CheckCreateQueue ();
        go.SetActive (false);
        AddToInstanceRoot (go);
        _queue.Enqueue (go);
      }
    }

    public override string ToString ()
    {
      return string.Format ("[PrefabPool: resourceKey= {0}]", _resourceKey);
    }

    private void _OnMainAssetLoad (UnityEngine.Object asset)
    {
      // A load that finishes after Dispose is ignored, and isLoaded stays false.
      if (_disposed)
        return;
      isLoaded = true;
      if (_onLoaded != null)
      {
        _onLoaded (this);
        // Callbacks are cleared after they run, which lets CanDestory report true.
        _onLoaded = null;
      }
    }

    private void _SetLastUsedTime ()
    {
      lastUsedTime = Time.time;
    }

    private GameObject _CloneOne ()
    {
      var go = ResourceManAsync.Instance.CloneLoadedWithReference (_classifiedRresourceKey);
      if (go != null)
      {
        // Appends the instance hash as 8 hex digits, so clones can be told apart in the hierarchy.
        go.name = string.Format ("{0}[{1:x8}]", go.name, go.GetHashCode ());
      }
      else
      {
        LogMan.Warning ("疑似不存在的资源：{0}", _classifiedRresourceKey);
      }
      return go;
    }

    private Queue<GameObject> _CheckCreateQueue ()
    {
      if (_queue == null)
      {
        _queue = new Queue<GameObject> (8);
      }
      return _queue;
    }

    public string GetResourceKey ()
    {
      return _resourceKey;
    }

    /// <summary>
    /// Usage values are bit flags, and a pool can carry several at once.
    /// </summary>
    public bool HasUsage (ResourceUsage.UsageType type)
    {
      return ((_usage & type) != 0);
    }

    public void AddUsage (ResourceUsage.UsageType type)
    {
      _usage |= type;
    }

    private static void AddToInstanceRoot (GameObject o)
    {
      if (App.IsExiting)
        return;
      Transform poolRoot = GetPoolRoot ();
      o.transform.parent = poolRoot;
    }

    private static Transform GetPoolRoot ()
    {
      return _Root;
    }
  }
}
