/*
 * Parses the main dependency list file the same way BundleDependency parses its list, into forward
 * and reverse maps of interned names. It does no split-atlas renaming, and its platform filter
 * matches the other platform's marker anywhere in the name rather than only at the end.
 * GetReverseDepend retries with the original name from BundleRemapMan when the given name is not a
 * key.
 */
namespace CALTAVIA.Unity
{
  using LitJson;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using Unique;

  public class BundleDependencyForMain : Singleton<BundleDependencyForMain>
  {
    private readonly Dictionary<string, string[]> dependency = new Dictionary<string, string[]>(StringComparer.Ordinal);
    private Dictionary<string, string[]> reverseDependency = new Dictionary<string, string[]>(StringComparer.Ordinal);

    public void Clear()
    {
      this.dependency.Clear();
      this.reverseDependency.Clear();
    }

    public void Load(StringIntern intern)
    {
      this.LoadImpl(intern);
    }


    public void Reload(StringIntern intern)
    {
      this.Clear();
      this.Load(intern);
    }

    void LoadImpl(StringIntern intern)
    {
      var path = AppConfig.path.GetMainDependListFile();
      var lines = FileUtils.ReadAllLines(path, Encoding.UTF8);

      // The default string comparer is also ordinal, so these keys match the forward map's.
      var deps = new Dictionary<string, HashSet<string>>();
      foreach (var line in lines)
      {
        var splitted = line.Split(':');
        if (splitted.Length < 2)
        {
          continue;
        }

        var main = intern.Intern(splitted[0]);

        if (BundlePathMan.Instance.needFilterBundlePath)
        {
          // Substring match: e.g. "ui_ios_extra" is skipped as well as "ui_ios" under Android.
          if (BundlePathMan.Instance.editorResType == ConfEditorDebug.ResType.Android && main.Contains("_ios"))
          {
            continue;
          }
          else if (BundlePathMan.Instance.editorResType == ConfEditorDebug.ResType.iOS && main.Contains("_android"))
          {
            continue;
          }

          main = intern.Intern(main.TrimPlatformString());
        }

        var dependent = (BundlePathMan.Instance.needFilterBundlePath) ?
          splitted[1].Split(',').Select(x => intern.Intern(x.TrimPlatformString())).ToArray() :
          splitted[1].Split(',').Select(x => intern.Intern(x)).ToArray();

        this.dependency[main] = dependent;

        foreach (var dep in dependent)
        {
          if (!deps.ContainsKey(dep))
          {
            var set = new HashSet<string>();
            deps.Add(dep, set);
          }

          deps[dep].Add(main);
        }
      }

      // Rebuilt whole on each load, replacing any earlier reverse map.
      this.reverseDependency = deps.ToDictionary(
        x => x.Key,
        y => y.Value.ToArray());
    }


    public string[] GetDepend(string bundle)
    {
      if (this.dependency.ContainsKey(bundle))
        return this.dependency[bundle];
      else
        return null;
    }

    public string[] GetReverseDepend(string bundle)
    {
      if (this.reverseDependency.ContainsKey(bundle))
        return this.reverseDependency[bundle];
      else
      {
        // Second lookup under the name BundleRemapMan gives as original, for names that were
        // remapped.
        bundle = BundleRemapMan.Instance.GetOriginalBundle(bundle);
        if (this.reverseDependency.ContainsKey(bundle))
          return this.reverseDependency[bundle];
        else
          return null;
      }
    }
  }
}
