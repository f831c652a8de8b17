/*
 * Scans the running Unity scene for textures, meshes and animation clips, records which
 * GameObjects and scripts point at each one, and reports those not covered by a whitelist built
 * from UI, camera and pool objects. CheckLeakedResource drives the sequence: Dump fills the shared
 * static resources map, GetWhiteList fills WhiteList, the difference is copied out, and Clear then
 * empties both so the next check starts fresh. SaveDump writes one GetDescription line per entry
 * in resources, so it has content only between a Dump and a Clear. FFZipper builds a zip archive
 * in memory from files, streams or byte arrays and returns its bytes.
 */
using UnityEngine;
using CALTAVIA;
using System.Collections.Generic;
using System;
using Unique;
using System.Text;
using System.Linq;
using System.Threading;
using Thread = System.Threading.Thread;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace CALTAVIA
{
  public static class ResourceChecker
  {
    /// <summary>
    /// Keyed by the resource object itself. Each value collects the GameObjects and scripts seen
    /// referencing that object; entries are created by the Add methods during Dump and removed by
    /// Clear.
    /// </summary>
    public static Dictionary<object, ResourceReference> resources = new Dictionary<object, ResourceReference>();
    /// <summary>
    /// Objects that are expected to be loaded. It is filled by GetWhiteList and holds meaningful
    /// data only while a check is running.
    /// </summary>
    private static HashSet<object> WhiteList = new HashSet<object>();

    /// <summary>
    /// Returns a new dictionary of the dumped resources that are absent from WhiteList, keeping
    /// their reference info. Both static collections are cleared before returning, so a SaveDump
    /// call made afterwards writes an empty file.
    /// </summary>
    public static Dictionary<object, ResourceReference> CheckLeakedResource()
    {
      Dictionary<object, ResourceReference> leaked = new Dictionary<object, ResourceReference>();
      Dump();
      GetWhiteList();

      foreach (var pair in resources)
      {
        if (!WhiteList.Contains(pair.Key))
        {
          var key = pair.Key;
          if (key == null)
          {
            continue;
          }
          leaked.Add(key, pair.Value);
        }
      }
      Clear();
      return leaked;
    }

    /// <summary>
    /// Builds one line: the type name left-aligned in 15 columns, the name right-aligned in 30
    /// columns, the hash code as eight uppercase hex digits in parentheses (a hash of 255 prints as
    /// 000000FF), then the reference list or nothing. Textures, meshes and clips use their Unity
    /// name, and any other object falls back to ToString().
    /// </summary>
    public static string GetDescription(object res, ResourceReference reference = null)
    {
      if (res is Texture)
      {
        Texture texture = res as Texture;
        return string.Format("{0,-15}, {1,30}({2:X08}), {3}", texture.GetType().Name, texture.name, texture.GetHashCode(), reference == null ? string.Empty : reference.ToString());
      }
      else if (res is Mesh)
      {
        Mesh mesh = res as Mesh;
        return string.Format("{0,-15}, {1,30}({2:X08}), {3}", mesh.GetType().Name, mesh.name, mesh.GetHashCode(), reference == null ? string.Empty : reference.ToString());
      }
      else if (res is AnimationClip)
      {
        AnimationClip clip = res as AnimationClip;
        return string.Format("{0,-15}, {1,30}({2:X08}), {3}", clip.GetType().Name, clip.name, clip.GetHashCode(), reference == null ? string.Empty : reference.ToString());
      }
      else
      {
        return string.Format("{0,-15}, {1,30}({2:X08}), {3}", res.GetType().Name, res.ToString(), res.GetHashCode(), reference == null ? string.Empty : reference.ToString());
      }
    }

    /// <summary>
    /// 获取不该存在的资源的白名单
    /// </summary>
    static void GetWhiteList()
    {
      // Every asset currently loaded from the "gfx_textures" bundle is whitelisted, whatever its
      // type.
      var ui = CALTAVIA.Unity.BundleLoaderAsync.Instance.DEBUG_GetLoadedAssets("gfx_textures");
      foreach (var item in ui)
      {
        WhiteList.Add(item);
      }
      // From the "font" bundle, only textures, animation clips and meshes are taken.
      var font = CALTAVIA.Unity.BundleLoaderAsync.Instance.DEBUG_GetLoadedAssets("font");
      foreach (var item in font)
      {
        if (item is Texture || item is AnimationClip || item is Mesh) WhiteList.Add(item);
      }
      var root = Bean<CALTAVIA.Unity.UIMan>.Instance.GetRoot();
      // The returned list is disposed by the using block once its items are copied into WhiteList;
      // the same pattern repeats for each scanned root below.
      using (var list = GetResourcesOnGameObject(root.darkenBack.gameObject))
      {
        foreach (var item in list)
        {
          WhiteList.Add(item);
        }
      }
      // The splash, the emoticon pool root, the camera pool root and the main camera can each be
      // missing, so each is null-checked before it is scanned.
      var splash = App.Instance.Splash;
      if (splash != null)
      {
        using (var list = GetResourcesOnGameObject(splash.gameObject))
        {
          foreach (var item in list)
          {
            WhiteList.Add(item);
          }
        }
      }
      var chatEmoticonPoolRoot = Bean<CALTAVIA.Unity.EmoticonSymbolMan>.Instance.DEBUG_GetChatEmoticonPoolRoot();
      if (chatEmoticonPoolRoot != null)
      {
        using (var list = GetResourcesOnGameObject(chatEmoticonPoolRoot.gameObject))
        {
          foreach (var item in list)
          {
            WhiteList.Add(item);
          }
        }
      }
      var cameraPoolRoot = CALTAVIA.Game.FFAnimResourceFactory.DEBUG_CameraPoolRoot;
      if (cameraPoolRoot != null)
      {
        using (var list = GetResourcesOnGameObject(cameraPoolRoot.gameObject))
        {
          foreach (var item in list)
          {
            WhiteList.Add(item);
          }
        }
      }
      var cam = Unique.Cameras.SmartCamera.Instance.GetCamera();
      if (cam != null)
      {
        using (var listCam = GetResourcesOnGameObject(cam.gameObject))
        {
          foreach (var item in listCam)
          {
            WhiteList.Add(item);
          }
        }
      }
      // Meshes held by UIDrawCall instances are whitelisted from both the active and the inactive
      // list.
      foreach (var active in UIDrawCall.activeList)
      {
        WhiteList.Add(active.DEBUG_Mesh);
      }
      foreach (var inactive in UIDrawCall.inactiveList)
      {
        WhiteList.Add(inactive.DEBUG_Mesh);
      }
      // Only windows listed in WindowWhiteList that GetWindow currently returns are scanned.
      foreach (var window in WindowWhiteList)
      {
        var activeWindow = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow(window);

        if (activeWindow != null)
        {
          using (var list = GetResourcesOnGameObject(activeWindow.gameObject))
          {
            foreach (var item in list)
            {
              WhiteList.Add(item);
            }
          }
        }
      }
    }

    /// <summary>
    /// Collects from the GameObject and all its children, inactive ones included: sprite, texture
    /// and label main textures, each sprite material's "_AlphaMask" texture, filter and skinned
    /// meshes, the clip of every animation state, and any texture, mesh or clip held in a field of
    /// any MonoBehaviour. Null values can be added. The caller must dispose the returned list.
    /// </summary>
    private static TempList<object> GetResourcesOnGameObject(GameObject go)
    {
      var ret = TempList<object>.Alloc();

      foreach (var item in go.GetComponentsInChildren<UISprite>(true))
      {
        ret.Add(item.mainTexture);
        ret.Add(item.material.GetTexture("_AlphaMask"));
      }

      foreach (var item in go.GetComponentsInChildren<UITexture>(true))
      {
        ret.Add(item.mainTexture);
      }

      foreach (var item in go.GetComponentsInChildren<UILabel>(true))
      {
        ret.Add(item.mainTexture);
      }

      foreach (var item in go.GetComponentsInChildren<MeshFilter>(true))
      {
        ret.Add(item.sharedMesh);
      }

      foreach (var item in go.GetComponentsInChildren<SkinnedMeshRenderer>(true))
      {
        ret.Add(item.sharedMesh);
      }

      foreach (var anim in go.GetComponentsInChildren<Animation>(true))
      {
        foreach (AnimationState state in anim)
        {
          ret.Add(state.clip);
        }
      }

      foreach (var item in go.GetComponentsInChildren<MonoBehaviour>(true))
      {
        using (var result = GetResourcesOnScript(item))
        {
          foreach (var res in result)
          {
            ret.Add(res);
          }
        }
      }
      return ret;
    }

    public static void Clear()
    {
      resources.Clear();
      WhiteList.Clear();
    }

    /// <summary>
    /// Fills resources in several passes. Renderer meshes and animation clips are recorded with
    /// their GameObject, and script-held resources are recorded with their script. Then every
    /// loaded Texture, Mesh and AnimationClip is added with no reference, so unreferenced assets
    /// also appear. FindObjectsOfTypeAll includes inactive objects and assets outside any scene.
    /// Repeated additions merge into the existing entry.
    /// </summary>
    public static void Dump()
    {
      var meshFilters = Resources.FindObjectsOfTypeAll<MeshFilter>();

      foreach (var item in meshFilters)
      {
        Mesh mesh = item.sharedMesh;
        if (mesh != null)
        {
          AddMesh(mesh, item.gameObject);
        }
      }

      var skinnedMeshRenderers = Resources.FindObjectsOfTypeAll<SkinnedMeshRenderer>();
      foreach (var item in skinnedMeshRenderers)
      {
        Mesh mesh = item.sharedMesh;
        if (mesh != null)
        {
          AddMesh(mesh, item.gameObject);
        }
      }

      var anims = Resources.FindObjectsOfTypeAll<Animation>();
      foreach (var item in anims)
      {
        foreach (AnimationState state in item)
        {
          AddClip(state.clip, item.gameObject);
        }
      }

      var behaviours = Resources.FindObjectsOfTypeAll<MonoBehaviour>();
      foreach (var item in behaviours)
      {
        using (var result = GetResourcesOnScript(item))
        {
          foreach (var res in result)
          {
            // Only the script is passed here, so these entries show up under "ref by Script" and
            // not under a GameObject.
            AddResource(res, null, item);
          }
        }
      }

      // ResourceCache没必要，这些也有，并且很方便标出来
      var textures = Resources.FindObjectsOfTypeAll<Texture>();
      foreach (var item in textures)
      {
        AddTexture(item, null);
      }

      var meshes = Resources.FindObjectsOfTypeAll<Mesh>();
      foreach (var item in meshes)
      {
        AddMesh(item, null);
      }

      var animClips = Resources.FindObjectsOfTypeAll<AnimationClip>();
      foreach (var item in animClips)
      {
        AddClip(item, null);
      }
    }

    /// <summary>
    /// 保存dump的信息到指定的文本中
    /// </summary>
    /// <param name="filePath"></param>
    public static void SaveDump(string filePath)
    {
      // The StreamWriter creates or overwrites the file at filePath and writes one line per
      // resource.
      using (var writter = new StreamWriter(filePath))
      {
        foreach (var item in resources)
        {
          writter.WriteLine(GetDescription(item.Key, item.Value));
        }
      }
    }

    /// <summary>
    /// Uses sets, so the same GameObject or script seen many times is listed once.
    /// </summary>
    public class ResourceReference
    {
      public HashSet<GameObject> refGameObjects = new HashSet<GameObject>();
      public HashSet<MonoBehaviour> refScripts = new HashSet<MonoBehaviour>();

      public override string ToString()
      {
        // An unreferenced resource yields an empty string. Otherwise the result looks like "ref by
        // GameObject: A/B,ref by Script: Foo on A/B," where every item is followed by a comma,
        // including the last one.
        if (refGameObjects.Count == 0 && refScripts.Count == 0) return string.Empty;
        var sb = new StringBuilder();
        if (refGameObjects.Count > 0)
        {
          sb.Append("ref by GameObject: ");
          foreach (var item in refGameObjects)
          {
            sb.Append(NGUITools.GetHierarchy(item));
            sb.Append(",");
          }
        }

        if (refScripts.Count > 0)
        {
          sb.Append("ref by Script: ");
          foreach (var item in refScripts)
          {
            sb.Append(string.Format("{0} on {1}", item.GetType(), NGUITools.GetHierarchy(item.gameObject)));
            sb.Append(",");
          }
        }
        return sb.ToString();
      }
    }

    /// <summary>
    /// Windows whose resources are whitelisted when the window is currently open.
    /// </summary>
    private static WindowID[] WindowWhiteList = new[] { WindowID.WinWaiting, WindowID.WinRecordGame };

    /// <summary>
    /// Creates an entry the first time an object is seen, and later calls only add to its reference
    /// sets. Unlike the typed variants, it does not check hideFlags.
    /// </summary>
    static void AddResource(object t, GameObject reference, MonoBehaviour script = null)
    {
      if (t == null) return;
      var anything = resources.GetEx(t);
      if (anything == null)
      {
        anything = new ResourceReference();
        resources.Add(t, anything);
      }

      if (reference != null) anything.refGameObjects.Add(reference);
      if (script != null) anything.refScripts.Add(script);
    }

    static void AddTexture(Texture t, GameObject reference, MonoBehaviour script = null)
    {
      // Skips an object only when all of HideAndDontSave's bits are set; an object with just
      // DontSave, for example, is still recorded.
      if (t == null || (t.hideFlags & HideFlags.HideAndDontSave) == HideFlags.HideAndDontSave) return;
      var anything = resources.GetEx(t);
      if (anything == null)
      {
        anything = new ResourceReference();
        resources.Add(t, anything);
      }

      if (reference != null) anything.refGameObjects.Add(reference);
      if (script != null) anything.refScripts.Add(script);
    }

    static void AddMesh(Mesh m, GameObject reference, MonoBehaviour script = null)
    {
      // Same filtering and merging as AddTexture, applied to meshes.
      if (m == null || (m.hideFlags & HideFlags.HideAndDontSave) == HideFlags.HideAndDontSave) return;
      var mesh = resources.GetEx(m);
      if (mesh == null)
      {
        mesh = new ResourceReference();
        resources.Add(m, mesh);
      }

      if (reference != null) mesh.refGameObjects.Add(reference);
      if (script != null) mesh.refScripts.Add(script);
    }

    static void AddClip(AnimationClip clip, GameObject reference, MonoBehaviour script = null)
    {
      // Same filtering and merging as AddTexture, applied to animation clips.
      if (clip == null || (clip.hideFlags & HideFlags.HideAndDontSave) == HideFlags.HideAndDontSave) return;
      var anyClip = resources.GetEx(clip);
      if (anyClip == null)
      {
        anyClip = new ResourceReference();
        resources.Add(clip, anyClip);
      }

      if (reference != null) anyClip.refGameObjects.Add(reference);
      if (script != null) anyClip.refScripts.Add(script);
    }

    /// <summary>
    /// Reads, through reflection, each field that EnumerateAllFields yields. It keeps values that
    /// are a Texture, Mesh or AnimationClip. The comparison uses UnityEngine.Object's == operator,
    /// so destroyed objects are treated as null and skipped. A null script gives an empty list.
    /// </summary>
    private static TempList<object> GetResourcesOnScript(MonoBehaviour script)
    {
      var ret = TempList<object>.Alloc();
      if (script == null)
        return ret;
      var fields = script.GetType().EnumerateAllFields();
      foreach (var item in fields)
      {
        var res = item.GetValue(script) as UnityEngine.Object;
        if (res == null)
        {
          continue;
        }

        if (res is Texture || res is Mesh || res is AnimationClip)
        {
          ret.Add(res);
        }
      }
      return ret;
    }
  }

  /// <summary>
  /// Call Append any number of times, then call Finish once to get the archive bytes. The stream
  /// stack is not reusable after Finish or Dispose.
  /// </summary>
  public class FFZipper : IDisposable
  {
    private ZipOutputStream zip;
    private MemoryStream mem;
    /// <summary>
    /// A 4096-byte copy buffer reused by every Append call.
    /// </summary>
    private byte[] buffer = new byte[4096];

    public FFZipper()
    {
      mem = new MemoryStream();
      zip = new ZipOutputStream(mem);
    }

    /// <summary>
    /// Stamps the entry with the file's last write time, and IsUnicodeText marks the entry name as
    /// UTF-8. FileShare.ReadWrite allows the file to be read while another handle has it open for
    /// writing.
    /// </summary>
    public void Append(string name, string file)
    {
      var entry = new ZipEntry(name);
      var info = new FileInfo(file);
      entry.DateTime = info.LastWriteTime;
      entry.IsUnicodeText = true;
      zip.PutNextEntry(entry);
      using (var stream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      {
        StreamUtils.Copy(stream, zip, buffer);
      }
      zip.CloseEntry();
    }

    /// <summary>
    /// Copies from the stream's current position to its end and stamps the entry with the current
    /// time. The caller's stream is not closed here.
    /// </summary>
    public void Append(string name, Stream stream)
    {
      var entry = new ZipEntry(name)
      {
        DateTime = DateTime.Now,
        IsUnicodeText = true
      };
      zip.PutNextEntry(entry);
      StreamUtils.Copy(stream, zip, buffer);
      zip.CloseEntry();
    }

    public void Append(string name, byte[] data)
    {
      var stream = new MemoryStream(data);
      Append(name, stream);
    }

    /// <summary>
    /// Setting IsStreamOwner makes Close write the zip's central directory and also close mem.
    /// MemoryStream.ToArray still returns the data after the stream is closed.
    /// </summary>
    public byte[] Finish()
    {
      zip.IsStreamOwner = true;
      zip.Close();
      var result = mem.ToArray();
      mem.Close();
      return result;
    }

    public void Dispose()
    {
      zip.Dispose();
      mem.Dispose();
      buffer = null;
    }
  }
}
