/*
 * Keeps one registry of every model made through its factory methods, so the models can be ticked
 * and destroyed together. Each CreateModel variant builds a Model, or a MorpherObject when the
 * info names morph data. It loads the model through the pool or directly, then adds it to the
 * shared list. Tick runs rebuild checks and frame updates over that list. MorpherObject reshapes a
 * skinned mesh from 29 blend weights read off a face-animation component. It works on a private
 * copy of the mesh and hands the original back on Destroy.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

namespace Unique
{
  public class ModelManager
  {
    /// <summary>
    /// Singleton; the private constructor keeps every model in this one list.
    /// </summary>
    public static readonly ModelManager Instance = new ModelManager ();

    /// <summary>
    /// Returns the live list, not a copy, and Tick and DestroyAllModel walk these same entries.
    /// </summary>
    public List<Model> Models
    {
      get
      {
        return _models;
      }
    }

    private List<Model> _models = new List<Model> ();

    private ModelManager ()
    {
    }

    /// <summary>
    /// Wraps the path and scale in a fresh ModelInfo and passes it to the info-based overload, so
    /// usePool, callback and cloneMaterial behave the same there.
    /// </summary>
    public Model CreateModel (ResourceGameObjectTag tag, string path, float scale = 1, bool usePool = true, Action<Model> callback = null, bool cloneMaterial = true)
    {
      CALTAVIA.ModelInfo info = CALTAVIA.ModelInfo.Create ();
      info.Model = path;
      info.Scale = scale;
      return CreateModel (tag, info, usePool, callback, cloneMaterial);
    }

    public Model CreateModel (ResourceGameObjectTag tag, CALTAVIA.ModelInfo info, bool usePool = true, Action<Model> callback = null, bool cloneMaterial = true)
    {
      Model model = null;
      // A non-empty morph data path turns the model into a MorpherObject. The data is read here,
      // before loading, so it is already set whenever _OnRebuild checks for it.
      if (info.MorpherDataPath.IsNullOrEmpty ())
      {
        model = new Model (tag);
      }
      else
      {
        model = new MorpherObject (tag);
        MorpherObject mObject = model as MorpherObject;
        mObject.LoadMorpherData (info.MorpherDataPath);
      }

      if (callback != null)
      {
        model.OnRebuild = callback;
      }

      // The pool is used only when the caller asks for it and the info has no material ID. For
      // example, MaterialID 3 goes through LoadWithoutCreatePool even when usePool is true.
      if (usePool && info.MaterialID == 0)
      {
        model.Load (info, cloneMaterial);
      }
      else
      {
        model.LoadWithoutCreatePool (info, cloneMaterial);
      }

      _models.Add (model);
      return model;
    }

    /// <summary>
    /// Wraps an existing GameObject instead of loading one from a bundle.
    /// </summary>
    public Model CreateModel (ResourceGameObjectTag tag, GameObject go)
    {
      Model model = new Model (tag);
      model.Load (go);
      _models.Add (model);
      return model;
    }

    public Model CreateCapsule (ResourceGameObjectTag tag)
    {
      Model model = new Model (tag);
      GameObject go = GameObject.CreatePrimitive (PrimitiveType.Capsule);
      // The primitive's collider is removed, so the capsule only gives visuals.
      go.GetComponent<Collider> ().DestroyEx ();
      model.AttachChild (go.transform);
      _models.Add (model);
      return model;
    }

    /// <summary>
    /// Null is ignored; the model is destroyed before it is dropped from the list.
    /// </summary>
    public void DestroyModel (Model model)
    {
      if (model != null)
      {
        model.Destroy ();
        _models.Remove (model);
      }
    }

    public void DestroyAllModel ()
    {
      // Destroys every model first and clears the list afterwards, so no entry is removed while
      // the loop is still indexing.
      for (int i = 0; i < _models.Count; ++i)
      {
        _models[i].Destroy ();
      }

      _models.Clear ();
    }

    /// <summary>
    /// TickReubild runs for every model even while paused; only the per-frame Tick is skipped.
    /// </summary>
    public void Tick (float deltaTime, bool isPause = false)
    {
      for (int i = 0; i < _models.Count; ++i)
      {
        Model model = _models[i];
        model.TickReubild ();
        if (!isPause)
        {
          model.Tick (deltaTime);
        }
      }
    }
  }

  public class MorpherObject : Model
  {
    /// <summary>
    /// Number of blend weights; it matches the d01 to d29 fields copied into _morpherParam on each
    /// morph update.
    /// </summary>
    public const int MorpherCount = 29;

    public MorpherObject (ResourceGameObjectTag tag) : base (tag)
    {
    }

    public string DefaultAnim
    {
      get;
      protected set;
    }

    public void PlayDefaultAnim ()
    {
      PlayAnimationClip (this.DefaultAnim);
    }

    /// <summary>
    /// A missing file leaves _morpherData null, which turns morphing off in both Tick and
    /// _OnRebuild.
    /// </summary>
    public void LoadMorpherData (string path)
    {
      if (System.IO.File.Exists (path))
      {
        using (System.IO.FileStream f = new System.IO.FileStream (path, System.IO.FileMode.Open))
        {
          using (System.IO.BinaryReader reader = new System.IO.BinaryReader (f))
          {
            this._morpherData = new MorpherData (reader);
          }
        }
      }
    }

    private SkinnedMeshRenderer _renderer;
    private Mesh _orgMesh;
    private Mesh _mesh;
    private int _vertexCount;
    private Vector3[] _currentFrame;
    private float _elapsedTime = 0.0f;
    private Vector3[] _modelVertices;
    private MBFaceAnimation _aniamtionScript;
    private MorpherData _morpherData;

    /// <summary>
    /// Reused buffer that is refilled on each morph update instead of being reallocated.
    /// </summary>
    private float[] _morpherParam = new float[MorpherCount];
    /// <summary>
    /// Seconds left before the default clip is replayed while nothing plays; it is reset to 5 after
    /// each replay and on rebuild.
    /// </summary>
    private float _playDefaultAnimtionTimer;

    public override void Tick (float deltaTime)
    {
      // Morphing needs the loaded data and the mesh state set by _OnRebuild; without them only the
      // base tick runs.
      if (this._morpherData != null && !this.IsDestroyed && this._modelVertices != null && this._aniamtionScript != null)
      {
        bool isPlayingAnimation = this.IsPlayingAnimationClip ();
        // While no clip plays, the base tick is skipped entirely and the default clip restarts
        // once the timer drops below zero, which is just over 5 seconds of idle time.
        if (!isPlayingAnimation)
        {
          this._playDefaultAnimtionTimer -= deltaTime;
          if (this._playDefaultAnimtionTimer < 0)
          {
            this.PlayDefaultAnim ();
            this._playDefaultAnimtionTimer = 5f;
          }
          return;
        }

        // Vertices are rebuilt at most once per 0.04 s, about 25 times a second, and frames in
        // between only run the base tick.
        _elapsedTime += deltaTime;
        if (_elapsedTime < 0.04f)
        {
          base.Tick (deltaTime);
          return;
        }

        _morpherParam[0] = _aniamtionScript.d01;
        _morpherParam[1] = _aniamtionScript.d02;
        _morpherParam[2] = _aniamtionScript.d03;
        _morpherParam[3] = _aniamtionScript.d04;
        _morpherParam[4] = _aniamtionScript.d05;
        _morpherParam[5] = _aniamtionScript.d06;
        _morpherParam[6] = _aniamtionScript.d07;
        _morpherParam[7] = _aniamtionScript.d08;
        _morpherParam[8] = _aniamtionScript.d09;
        _morpherParam[9] = _aniamtionScript.d10;
        _morpherParam[10] = _aniamtionScript.d11;
        _morpherParam[11] = _aniamtionScript.d12;
        _morpherParam[12] = _aniamtionScript.d13;
        _morpherParam[13] = _aniamtionScript.d14;
        _morpherParam[14] = _aniamtionScript.d15;
        _morpherParam[15] = _aniamtionScript.d16;
        _morpherParam[16] = _aniamtionScript.d17;
        _morpherParam[17] = _aniamtionScript.d18;
        _morpherParam[18] = _aniamtionScript.d19;
        _morpherParam[19] = _aniamtionScript.d20;
        _morpherParam[20] = _aniamtionScript.d21;
        _morpherParam[21] = _aniamtionScript.d22;
        _morpherParam[22] = _aniamtionScript.d23;
        _morpherParam[23] = _aniamtionScript.d24;
        _morpherParam[24] = _aniamtionScript.d25;
        _morpherParam[25] = _aniamtionScript.d26;
        _morpherParam[26] = _aniamtionScript.d27;
        _morpherParam[27] = _aniamtionScript.d28;
        _morpherParam[28] = _aniamtionScript.d29;

        // Each update starts from the original vertices, so offsets never pile up from frame to
        // frame.
        _modelVertices.CopyTo (_currentFrame, 0);
        for (int i = 0; i != _morpherData.data.Length; ++i)
        {
          float param = _morpherParam[i];
          // Weights within 0.001 of zero are skipped. With weight 0.5 and a delta of (0, 0.2, 0),
          // each listed vertex moves up by 0.1.
          if (param > 0.001 || param < -0.001)
          {
            foreach (MorpherData.Data d in _morpherData.data[i])
            {
              _currentFrame[d.index] += param * d.dif;
            }
          }
        }

        // Assigning the array writes every vertex into the private mesh copy.
        _mesh.vertices = _currentFrame;
        _elapsedTime = 0.0f;
      }

      base.Tick (deltaTime);
    }

    public override void Destroy ()
    {
      // Gives the renderer its original shared mesh back before the copy is destroyed, so it is
      // not left referencing a destroyed mesh.
      if (this._orgMesh != null && this._renderer != null)
      {
        this._renderer.sharedMesh = this._orgMesh;
      }

      if (this._mesh != null) GameObjectUtil.Destroy (this._mesh);
      base.Destroy ();
    }

    protected override void _OnRebuild (GameObject go)
    {
      if (this._morpherData != null)
      {
        go.SetDefaultComponentEx<Animation> ();
        this._renderer = go.GetComponent<SkinnedMeshRenderer> ();
        this._orgMesh = this._renderer.sharedMesh;
        // The shared mesh is copied and the copy is assigned, so vertex writes reach only this
        // instance. The original vertices stay as the base pose that Tick starts from.
        this._mesh = GameObject.Instantiate (this._renderer.sharedMesh);
        this._renderer.sharedMesh = this._mesh;
        this._vertexCount = this._mesh.vertexCount;
        this._modelVertices = this._orgMesh.vertices;
        this._aniamtionScript = go.SetDefaultComponentEx<MBFaceAnimation> ();
        this._currentFrame = new Vector3[_vertexCount];
        this._playDefaultAnimtionTimer = 5f;
      }

      base._OnRebuild (go);
    }
  }
}
