/*
 * Wraps a loaded prefab instance inside a TransformObject. Load spawns the instance through
 * PrefabPoolMan, LoadWithoutCreatePool clones it directly, and Load(GameObject) takes an existing
 * object. Each path ends in _Rebuild, which attaches the instance, applies the stored active
 * state, records its layer, and calls the _OnRebuild hook and OnPostProcess. IsLoading and
 * IsLoaded block a second load until Unload, which returns pooled instances to their pool and
 * destroys the rest. The sound helpers post events on the wrapper's own game object and hold back
 * the "FP" RTPC value until the first sound plays.
 */
using System;
using CALTAVIA;
using CALTAVIA.Unity;
using Unique.Audio;
using UL = UnityEngine;

namespace Unique
{
  public class ResourceGameObject : TransformObject
  {
    /// <summary>
    /// Runs after every rebuild that attached an instance.
    /// </summary>
    public static Action<ResourceGameObject> OnPostProcess;

    public bool IsLoaded
    {
      get;
      private set;
    }

    public bool IsLoading
    {
      get;
      private set;
    }

    public string Bundle
    {
      get;
      set;
    }

    public IBundleLoadOperation BundleLoadOperation
    {
      get
      {
        return _bundleLoadOperation;
      }
    }

    public ResourceGameObjectTag Tag;

    private IBundleLoadOperation _bundleLoadOperation;

    protected UL::GameObject _resourceGameObject;

    private bool _resourceGameObjectActive = true;

    private int _originLayer = 0;
    /// <summary>
    /// Tells Unload whether to recycle the instance through PrefabPoolMan or destroy it.
    /// </summary>
    private bool _fromPool = false;

    /// <summary>
    /// An RTPC value set before any sound has played is stored and applied on the next PlaySFX. A
    /// value set after a sound has played marks that Destroy must reset it to 1.
    /// </summary>
    private bool _needResetSFXRTPCValue = false;
    private bool _needRefreshSFXRTPCValue = false;
    private double _SFXRTPCValue = 1.0f;
    private bool _HasPlayedSFX = false;

    public ResourceGameObject (ResourceGameObjectTag tag) : base (null)
    {
      _resourceGameObject = null;
      Bundle = null;
      IsLoaded = false;
      IsLoading = false;
      this.Tag = tag;
    }

    public override void Destroy ()
    {
      if (_needResetSFXRTPCValue)
      {
        _ResetSFXRTPCValue ();
      }
      StopSFX ();
      Unload ();
      base.Destroy ();
    }

    public bool PlaySFX (string sfx)
    {
      if (_gameObject != null && !sfx.IsNullOrEmpty ())
      {
        _HasPlayedSFX = true;
        if (_needRefreshSFXRTPCValue)
        {
          Unique.Audio.AudioEngine.SetRTPCValue ("FP", _SFXRTPCValue, _gameObject);
          _needRefreshSFXRTPCValue = false;
        }
        // The sound plays unless a settings instance exists and has effects turned off; the method
        // returns true in both cases.
        if (CALTAVIA.Bean<CALTAVIA.SettingsMan>.Instance == null || CALTAVIA.Bean<CALTAVIA.SettingsMan>.Instance.SoundEffectEnabled)
        {
          Unique.Audio.AudioEngine.PostEvent (sfx, _gameObject);
        }

        return true;
      }
      else
        return false;
    }

    public void StopSFX ()
    {
      if (_HasPlayedSFX)
      {
        // Sent only if a sound was played through PlaySFX.
        Unique.Audio.AudioEngine.PostEvent ("StopAll", _gameObject);
      }
    }

    public void SetSFXRTPCValue (double RTPCValue)
    {
      if (_HasPlayedSFX)
      {
        Unique.Audio.AudioEngine.SetRTPCValue ("FP", RTPCValue, _gameObject);
        _needResetSFXRTPCValue = true;
      }
      else
      {
        _needRefreshSFXRTPCValue = true;
        _SFXRTPCValue            = RTPCValue;
      }
    }

    public virtual void Load (string path, PrefabQuality quality = PrefabQuality.High)
    {
      if (path.IsNullOrEmpty())
        return;
      // Ignored while loading, loaded or destroyed, so Unload must come first to switch bundles.
      if (!IsDestroyed && !IsLoading && !IsLoaded)
      {
        IsLoading = true;
        Bundle = path;
        _bundleLoadOperation = PrefabPoolMan.Spawn (path, _OnLoadedFromPool, quality);
      }
    }

    private void _OnLoadedFromPool (UL::GameObject go)
    {
      if (go == null)
        return;

      // A result that arrives after destruction, after Unload, or when a load has already finished
      // is destroyed instead of attached.
      if (!IsDestroyed && IsLoading && !IsLoaded)
      {
        IsLoading = false;
        // Kept inactive until _Rebuild applies the stored active state.
        go.SetActive (false);
        _resourceGameObject = go;
        _fromPool = true;
        _Rebuild ();
        _bundleLoadOperation = null;
      }
      else
      {
        go.Destroy ();
      }
    }

    private void _OnLoaded (UL::GameObject go)
    {
      if (go == null)
        return;

      if (!IsDestroyed && IsLoading && !IsLoaded)
      {
        IsLoading = false;
        go.transform.parent = null;
        go.SetActive (false);
        _resourceGameObject = go;
        _fromPool = false;
        _Rebuild ();
      }
      else
      {
        go.Destroy ();
      }
    }

    public virtual void LoadWithoutCreatePool (string bundle)
    {
      if (bundle.IsNullOrEmpty())
        return;
      if (!IsDestroyed && !IsLoading && !IsLoaded)
      {
        IsLoading = true;
        Bundle = bundle;
        ResourceManAsync.Instance.CloneWithReference (bundle, _OnLoaded);
      }
    }

    /// <summary>
    /// Does not set IsLoading; _Rebuild sets IsLoaded only when go is not null.
    /// </summary>
    public void Load (UL::GameObject go)
    {
      if (!IsDestroyed && !IsLoading && !IsLoaded)
      {
        _resourceGameObject = go;
        _fromPool = false;
        _Rebuild ();
      }
    }

    public void Unload ()
    {
      if (!IsDestroyed && IsLoaded)
      {
        if (_resourceGameObject != null)
        {
          DetachChild (_resourceGameObject.transform);
          
          // Pooled instances go back under the same bundle key, and PrefabPoolMan.Recycle destroys
          // them if that pool no longer exists.
          if (_fromPool)
            PrefabPoolMan.Recycle (Bundle, _resourceGameObject);
          else
            _resourceGameObject.Destroy ();

          _resourceGameObject = null;
          _fromPool = false;
          // A rebuild with no instance calls _OnRebuild(null) and resets the recorded layer to 0.
          _Rebuild ();
        }
        // Because of this, the next loaded instance stays inactive until
        // SetResourceGameObjectActive(true) is called.
        _resourceGameObjectActive = false;
        Bundle = null;
        IsLoading = false;
        IsLoaded = false;
      }

      // The loading flag and operation are always cleared, so a pooled spawn still pending is
      // destroyed when it arrives.
      IsLoading = false;
      _bundleLoadOperation = null;
    }

    public void SetResourceGameObjectActive (bool active)
    {
      _resourceGameObjectActive = active;

      if (_resourceGameObject != null)
      {
        _resourceGameObject.SetActive (_resourceGameObjectActive);
      }
    }

    public bool IsResourceGameObjectActive ()
    {
      return _resourceGameObjectActive;
    }

    protected virtual void _OnRebuild (UL::GameObject go)
    {
    }

    private void _Rebuild ()
    {
      if (!IsDestroyed)
      {
        if (_resourceGameObject != null)
        {
          AttachChild (_resourceGameObject.transform);
          SetResourceGameObjectActive (IsResourceGameObjectActive ());
          IsLoaded = true;
          // Remembered so that ResetLayer can undo SetLayer.
          _originLayer = _resourceGameObject.layer;
        }
        else
        {
          _originLayer = 0;
        }

        _OnRebuild (_resourceGameObject);

        if (_resourceGameObject != null && OnPostProcess != null)
        {
          OnPostProcess (this);
        }
      }
    }

    public UL::Transform GetChildTransform (string name)
    {
      if (_resourceGameObject != null)
      {
        return _resourceGameObject.transform.FindChild (name);
      }
      else
        return null;
    }

    /// <summary>
    /// Recurses through every child, so the whole hierarchy gets the layer.
    /// </summary>
    private static void _SetLayer (UL::GameObject go, int layer)
    {
      go.layer = layer;
      UL::Transform trans = go.transform;
      int childCount = trans.childCount;
      for (int i = 0; i < childCount; i++)
      {
        UL::Transform child = trans.GetChild (i);
        _SetLayer (child.gameObject, layer);
      }
    }

    public void SetLayer (int layer)
    {
      if (_resourceGameObject != null)
      {
        _SetLayer (_resourceGameObject, layer);
      }
    }

    public int GetLayer ()
    {
      // -1 means nothing is loaded.
      if (_resourceGameObject == null)
        return -1;
      else
        return _resourceGameObject.layer;
    }

    public void ResetLayer ()
    {
      if (_resourceGameObject != null)
      {
        _SetLayer (_resourceGameObject, _originLayer);
      }
    }
    
    private void _ResetSFXRTPCValue ()
    {
      if (this._gameObject != null)
      {
        this.SetSFXRTPCValue(1.0f);
      }
    }
  }
}
