/*
 * Keeps one PrefabPool per requested bundle name and routes spawning, preloading, recycling and
 * cleanup through those pools. Spawn and Preload both go through _CreatePool, which reuses an
 * existing pool and tags it with the current usage. Spawn creates pools as temporary and Preload
 * as permanent. _CheckAndDestoryPool runs at most once a second and disposes pools that have been
 * idle longer than AutoCleanTime. The ForceClearAll overloads dispose all pools, or only those
 * limited to the given usages. Config values, chosen by memory class, set the cleanup timing and
 * switches.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;

using UL = UnityEngine;

namespace Unique
{
  public static class PrefabPoolMan
  {
    public static float AutoCleanTime { get; private set; }

    public static bool CleanWhenCreateTemporyPool = false;
    public static bool CleanPreloadPool = false;

    /// <summary>
    /// Keyed by the bundle name as passed in, not the remapped key. The same bundle asked for at
    /// two qualities therefore shares whichever pool was created first.
    /// </summary>
    public static readonly Dictionary<string, PrefabPool> _pools = new Dictionary<string, PrefabPool> (64);

    private static float LastCleanPoolTime = 0.0f;

    static PrefabPoolMan ()
    {
      AutoCleanTime = 10f;
      Config.OnConfigLoadOrReload += _OnConfigLoaded;
      if (Config.IsLoaded())
        _OnConfigLoaded (true);
    }

    private static void _OnConfigLoaded (bool isFirstLoad)
    {
      LogMan.Log ("Os.IsLimitedSystemMemory: {0}", Os.IsLimitedSystemMemory);

      // Editor runs also use the low-memory settings.
      if (Os.IsLimitedSystemMemory || PlatformInfo.IsEditor)
      {
        AutoCleanTime = AppConfig.boot.pool_clean_time_low_memory;
        CleanPreloadPool = AppConfig.boot.clean_preload_pool_low_memory;
        CleanWhenCreateTemporyPool = AppConfig.boot.clean_when_create_temp_pool_low_memory;
      }
      else
      {
        AutoCleanTime = AppConfig.boot.pool_clean_time;
        CleanPreloadPool = AppConfig.boot.clean_preload_pool;
        CleanWhenCreateTemporyPool = AppConfig.boot.clean_when_create_temp_pool;
      }

      LogMan.Info ("清理时间:{0}, 清理预加载资源:{1}, 创建资源时清理:{2}", AutoCleanTime, CleanPreloadPool, CleanWhenCreateTemporyPool);
    }

    public static void ForceClearAll ()
    {
      var pe = _pools.GetEnumerator ();
      while (pe.MoveNext ())
      {
        var pool = pe.Current.Value;
        _DestroyPool (pool);
      }

      _pools.Clear ();
    }

    public static void ForceClearAll (ResourceUsage.UsageType uage)
    {
      // Removes pools whose usage has no bits outside uage. For example, uage A|B removes pools
      // tagged A, B, A|B or nothing, but keeps a pool tagged A|C.
      ResourceUsage.UsageType InvertedType = (ResourceUsage.UsageType)~(int)uage;

      // Keys are collected first and removed afterwards, since changing a dictionary while
      // enumerating it throws.
      using (var keys = TempList<string>.Alloc ())
      {
        var pe = _pools.GetEnumerator ();
        PrefabPool pool;
        while (pe.MoveNext ())
        {
          pool = pe.Current.Value;
          if (!pool.HasUsage (InvertedType))
          {
            keys.Add (pe.Current.Key);
          }
        }

        PrefabPool p;
        for (int i = 0; i < keys.Count; i++)
        {
          p = _pools[keys[i]];
          _DestroyPool (p);
          _pools.Remove (keys[i]);
        }
      }
    }

    public static IBundleLoadOperation Spawn (string bundle, System.Action<UL::GameObject> callback, PrefabQuality quality = PrefabQuality.High)
    {
      // An empty bundle still gets an answer through the callback, with null, and no operation is
      // returned.
      if (bundle.IsNullOrEmpty ())
      {
        callback (null);
        return null;
      }

      if (CleanWhenCreateTemporyPool)
        _CheckAndDestoryPool (false);
      // A pool first created by Preload keeps its non-temporary flag; the temporary flag applies
      // only when the pool is created.
      PrefabPool pool = _CreatePool (bundle, true, quality);
      // A loaded pool spawns at once and returns the empty operation; otherwise the spawn waits
      // for the load callback.
      if (pool.isLoaded)
      {
        callback (pool.Spawn ());
        return BundleLoadOperation.Empty;
      }
      else
        return pool.Load (p => callback (p.Spawn ()));
    }

    public static int GetPoolCount ()
    {
      return _pools.Count;
    }

    private static PrefabPool _CreatePool (string bundle, bool isTemporary, PrefabQuality quality)
    {
      var pool = _pools.GetEx (bundle);
      if (pool == null)
      {
        pool = new PrefabPool (bundle, quality, isTemporary);
        _pools.AddEx (bundle, pool);
      }

      pool.AddUsage (ResourceUsage.CurUsage);
      return pool;
    }

    public static void TimeToCleanPool ()
    {
      _CheckAndDestoryPool (true);
    }

    private static void _CheckAndDestoryPool (bool cleanPreloadPool)
    {
      float curTime = UL::Time.time;
      // Runs at most once a second. If the last run was at 10.0, a call at 10.5 returns, while a
      // call at 11.2 goes ahead.
      if (curTime - LastCleanPoolTime > 1)
        LastCleanPoolTime = curTime;
      else
        return;

      // Non-temporary pools are cleaned only when both the caller and the config allow it, so
      // checks started from Spawn touch only temporary pools.
      cleanPreloadPool &= CleanPreloadPool;

      using (var keys = TempList<string>.Alloc ())
      {
        var pe = _pools.GetEnumerator ();
        PrefabPool pool;
        while (pe.MoveNext ())
        {
          pool = pe.Current.Value;
          if (pool.isTemporaryPool || cleanPreloadPool)
          {
            // With AutoCleanTime 10, a destroyable pool last used at 30 is removed by any check
            // after 40.
            if (pool.CanDestory () && curTime - pool.lastUsedTime > AutoCleanTime)
            {
              keys.Add (pe.Current.Key);
            }
          }
        }

        PrefabPool p;
        for (int i = 0; i < keys.Count; i++)
        {
          p = _pools[keys[i]];
          _DestroyPool (p);
          _pools.Remove (keys[i]);
        }
      }
    }

    public static IBundleLoadOperation Preload (string bundle, int count, PrefabQuality quality)
    {
      if (bundle.IsNullOrEmpty ())
        return null;

      PrefabPool pool = _CreatePool (bundle, false, quality);

      return pool.Load (p => p.Preload (count));
    }

    /// <summary>
    /// Clones outside any pool, and the result is not tracked by this class.
    /// </summary>
    public static UL::GameObject CloneOnly (string name, UL::GameObject asset, bool isActivate = true)
    {
      var go = asset.CloneEx ();
      if (go != null)
      {
        go.name = string.Format ("{0}[{1:x8}]", go.name, go.GetHashCode ());
        go.transform.parent = null;
        go.SetActive (isActivate);
      }

      return go;
    }

    public static void Recycle (string resourceKey, UL::GameObject go)
    {
      // Objects with an empty key, or with no matching pool, are destroyed instead of being kept.
      if (go == null || App.IsExiting)
        return;
      if (!string.IsNullOrEmpty (resourceKey))
      {
        var pool = _pools.GetEx (resourceKey);
        if (pool != null)
        {
          pool.Recycle (go);
          return;
        }
      }
      go.Destroy ();
    }

    private static void _DestroyPool (PrefabPool pool)
    {
      pool.Dispose ();
    }

    public static void Unload (string bundle)
    {
      if (_pools.ContainsKey (bundle))
      {
        _pools[bundle].Dispose ();
        _pools.Remove (bundle);
      }
    }
  }
}
