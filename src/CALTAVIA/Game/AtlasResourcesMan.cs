/*
 * Caches UIAtlas assets by bundle name and ties how long they stay cached to placeholder marks in
 * ResourceManAsync. LoadOrGetAtlas hands a cached atlas to the callback through the sequential
 * queue. Otherwise it queues the bundle for loading and caches the atlas once it arrives. IncRef
 * and DecRef count sprite users per atlas, and a count falling to zero drops the cached atlas and
 * its mark. UnloadUnused, at most once per frame, removes zero counts and any cached atlas that
 * has no count entry.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using System;
using System.Text;

using LogMan = CALTAVIA.LogMan;
using Global = CALTAVIA.Global;

namespace CALTAVIA.Game
{
  public class AtlasResourcesMan
  {
    /// <summary>
    /// Single shared instance, so the caches below are shared by every caller.
    /// </summary>
    public static readonly AtlasResourcesMan Instance = new AtlasResourcesMan();
    /// <summary>
    /// Atlas cache keyed by bundle name with ordinal comparison; each entry owns one placeholder
    /// mark, taken in SaveAtlas and released in RemoveAtlas.
    /// </summary>
    private readonly Dictionary<string, UIAtlas> loadedAtlas = new Dictionary<string, UIAtlas>(StringComparer.Ordinal);
    /// <summary>
    /// Sprite reference counts per atlas name; an entry can sit at zero until UnloadUnused removes
    /// it.
    /// </summary>
    private readonly Dictionary<string, int> atlasReferenceCount = new Dictionary<string, int>(StringComparer.Ordinal);
    /// <summary>
    /// Frame number of the last UnloadUnused pass, used to skip repeat calls within one frame.
    /// </summary>
    private int lastUnloadUnuse;

    public Dictionary<string, UIAtlas> DEBUG_Atlases { get { return this.loadedAtlas; } }

    public void LoadOrGetAtlas(string bundle, Action<UIAtlas> callback)
    {
      UIAtlas atlas;
      Action genCallback;

      if (this.loadedAtlas.TryGetValue(bundle, out atlas))
      {
        // Holds an extra placeholder mark on the bundle while the callback waits in the queue; the
        // wrapped callback releases it after the caller's callback has run.
        ResourceManAsync.Instance.MarkForPlaceholder(bundle);
        ResourceManAsync.Instance.PushLoadedSequential(genCallback = () => { if (callback != null) callback(atlas); ResourceManAsync.Instance.UnmarkForPlaceholder(bundle); }, 
          bundle);

        if (UIUnifiedIcon.PrintDebugInfo)
        LogMan.Log("LoadOrGetAtlas already loaded, bundle:{0}, generated callback:{1}", bundle, genCallback.GetHashCode());
        return;
      }

      // Queues only the atlas bundle itself, without expanding dependencies, before unused bundles
      // are unloaded and queued ones are loaded in order.
      ResourceManAsync.Instance.MarkLoadAtom(bundle);
      ResourceManAsync.Instance.UnloadUnusedAndLoadSequential(genCallback = () =>
      {
        // Pairs with the MarkLoadAtom call made before the load was queued.
        ResourceManAsync.Instance.MarkUnloadAtom(bundle);
        // The asset name equals the bundle name; a missing asset or one that is not a UIAtlas is
        // logged, and the caller's callback never runs.
        atlas = ResourceManAsync.Instance.GetLoadedAsset(bundle, bundle) as UIAtlas;

        if (atlas != null)
        {
          // SaveAtlas caches only the first atlas seen for a name, so two overlapping loads of one
          // bundle keep the first.
          this.SaveAtlas(bundle, atlas);

          if (callback != null)
            callback(atlas);
        }
        else
        {
          LogMan.Error("LoadOrGetAtlas not loaded and load failed, bundle:{0}", bundle);
        }
      });

      if (UIUnifiedIcon.PrintDebugInfo)
      LogMan.Log("LoadOrGetAtlas not loaded, bundle:{0}, generated callback:{1}", bundle, genCallback.GetHashCode());
    }

    public bool IsAtlasLoaded(string atlasName, out UIAtlas atlas)
    {
      // Goes through GetLoadedAtlas, so an atlas already loaded by ResourceManAsync is adopted
      // into the cache as a side effect.
      atlas = this.GetLoadedAtlas(atlasName);
      return atlas != null;
    }

    public UIAtlas GetLoadedAtlas(string atlasName)
    {
      UIAtlas atlas;
      if (!this.loadedAtlas.TryGetValue(atlasName, out atlas))
      {
        // On a cache miss, falls back to an asset ResourceManAsync already holds; if found, it is
        // cached, which also takes a placeholder mark.
        atlas = ResourceManAsync.Instance.GetLoadedAsset(atlasName, atlasName) as UIAtlas;

        if (atlas != null)
        {
          this.SaveAtlas(atlasName, atlas);
        }
      }
      return atlas;
    }

    public void IncRef(string atlas, UISprite sp)
    {
      // A missing entry and an entry at zero both restart at 1 with a new mark; e.g. after DecRef
      // took the count 1→0, the next IncRef marks again.
      if (!this.atlasReferenceCount.ContainsKey(atlas) || this.atlasReferenceCount[atlas] == 0)
      {
        this.atlasReferenceCount[atlas] = 1;
        ResourceManAsync.Instance.MarkForPlaceholder(atlas);
      }
      else
      {
        ++this.atlasReferenceCount[atlas];
      }
    }

    public void DecRef(string atlas, UISprite sp)
    {
      // Decrementing an atlas never counted is logged and ignored.
      if (!this.atlasReferenceCount.ContainsKey(atlas))
      {
        LogMan.Error("DecRef error:{0}", atlas);
        return;
      }

      // At zero the count entry stays with value 0 while the mark and the cached atlas are
      // released; UnloadUnused deletes the entry later.
      if (--this.atlasReferenceCount[atlas] == 0)
      {
        ResourceManAsync.Instance.UnmarkForPlaceholder(atlas);
        this.RemoveAtlas(atlas);
      }
    }

    public void UnloadUnused()
    {
      if (UnityEngine.Time.frameCount == this.lastUnloadUnuse)
        return;

      this.lastUnloadUnuse = UnityEngine.Time.frameCount;

      // Names are gathered into temporary lists first because a dictionary can't be changed while
      // it is enumerated.
      var e = this.atlasReferenceCount.GetEnumerator();
      var sb = new StringBuilder("UnloadUnused atlas:\n");
      var hasReportMessage = false;

      using (var atlasToRemove = TempList<string>.Alloc())
      {
        // unload atlas not referenced by UISprite
        while (e.MoveNext())
        {
          if (e.Current.Value == 0)
          {
            atlasToRemove.Add(e.Current.Key);
            if (UIUnifiedIcon.PrintDebugInfo)
              sb.AppendFormat("{0}\n", e.Current.Key);
            hasReportMessage = true;
          }
        }
        for (var i = 0; i < atlasToRemove.Count; ++i)
        {
          this.atlasReferenceCount.Remove(atlasToRemove[i]);
          this.RemoveAtlas(atlasToRemove[i]);
        }

        // unload atlas which atlasReferenceCount is zero or doesn't even exist
        using (var bundleToRemove = TempList<string>.Alloc())
        {
          var eAtlas = this.loadedAtlas.GetEnumerator();
          while (eAtlas.MoveNext())
          {
            // Second pass: a cached atlas with no count entry, e.g. one cached by GetLoadedAtlas
            // but never IncRef'd, is dropped with its mark.
            if (!this.atlasReferenceCount.ContainsKey(eAtlas.Current.Key))
            {
              bundleToRemove.Add(eAtlas.Current.Key);
              if (UIUnifiedIcon.PrintDebugInfo)
                sb.AppendFormat("{0}\n", eAtlas.Current.Key);
              hasReportMessage = true;
            }
          }

          for (var i = 0; i < bundleToRemove.Count; ++i)
          {
            this.RemoveAtlas(bundleToRemove[i]);
          }
        }
      }

      // Names are only appended when PrintDebugInfo is on, so the report is built just for
      // logging.
      if (UIUnifiedIcon.PrintDebugInfo && hasReportMessage)
        LogMan.Info(sb.ToString());
    }


    private void SaveAtlas(string bundle, UIAtlas atlas)
    {
      if (!this.loadedAtlas.ContainsKey(bundle))
      {
        this.loadedAtlas[bundle] = atlas;
        // Renames the loaded atlas object to its bundle name.
        atlas.name = bundle;
        Global.Assert(atlas.name == bundle);
        // This mark belongs to the cache entry and is released only by RemoveAtlas.
        ResourceManAsync.Instance.MarkForPlaceholder(bundle);
      }
    }

    void RemoveAtlas(string atlas)
    {
      // Names not cached are ignored, so each entry's mark is released at most once.
      if (this.loadedAtlas.ContainsKey(atlas))
      {
        this.loadedAtlas.Remove(atlas);
        ResourceManAsync.Instance.UnmarkForPlaceholder(atlas);
      }
    }
  }

}
