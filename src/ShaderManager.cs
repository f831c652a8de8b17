using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;
using UnityEngine;

/// <summary>
/// Finds shaders by name. The "shaderdata" bundle carries the shaders and a ShaderMetadata that
/// maps each shader name to its asset path in the bundle; LoadMetadata reads that map and
/// LoadAllShaders keeps every listed shader while the bundle is loaded. A name the bundle does not
/// hold is looked up with Shader.Find.
/// </summary>
public static class ShaderManager
{
    private const string ShaderBundle = "shaderdata";

    private static readonly Dictionary<string, string> namePaths = new Dictionary<string, string>();
    private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

    public static void LoadMetadata()
    {
        var meta = Singleton<ResourceManAsync>.Instance.GetLoadedMainAsset<ShaderMetadata>(ShaderBundle);
        if (meta == null || meta.shaderNames == null || meta.shaderPaths == null)
        {
            LogMan.Error("ShaderManager: no shader metadata in " + ShaderBundle);
            return;
        }
        namePaths.Clear();
        shaders.Clear();
        int count = System.Math.Min(meta.shaderNames.Length, meta.shaderPaths.Length);
        for (int i = 0; i < count; ++i)
        {
            namePaths[meta.shaderNames[i]] = meta.shaderPaths[i];
        }
    }

    public static void LoadAllShaders()
    {
        foreach (var name in new List<string>(namePaths.Keys))
        {
            Find(name, true);
        }
    }

    /// <summary>
    /// The shader of this name; keep: remember it for later calls.
    /// </summary>
    public static Shader Find(string name, bool keep = false)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        Shader shader;
        if (shaders.TryGetValue(name, out shader) && shader != null)
        {
            return shader;
        }
        string path;
        if (namePaths.TryGetValue(name, out path))
        {
            shader = Singleton<ResourceManAsync>.Instance.GetLoadedAsset(ShaderBundle, path) as Shader;
        }
        if (shader == null)
        {
            shader = Shader.Find(name);
        }
        if (shader != null && keep)
        {
            shaders[name] = shader;
        }
        return shader;
    }
}
