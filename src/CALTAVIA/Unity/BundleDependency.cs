/*
 * Reads the bundle dependency list file and builds forward and reverse dependency maps keyed by
 * interned bundle names. Each line reads main:dep1,dep2,…, and lines without a colon are skipped.
 * When bundle paths need filtering, lines for the other platform are dropped and platform suffixes
 * are trimmed. Dependencies that belong to a split atlas are renamed to their split bundle name.
 * Reload empties both maps first; Load alone overwrites forward entries and replaces the reverse
 * map whole.
 */
namespace CALTAVIA.Unity
{
  using LitJson;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using Unique;

  public class BundleDependency : Singleton<BundleDependency>, IDebugBundle
  {
    /// <summary>
    /// Main bundle → its direct dependencies as listed in the file.
    /// </summary>
    private readonly Dictionary<string, string[]> dependency = new Dictionary<string, string[]>(StringComparer.Ordinal);
    /// <summary>
    /// Dependency → every main bundle that lists it; rebuilt whole by Load, hence not readonly.
    /// </summary>
    private Dictionary<string, string[]> reverseDependency = new Dictionary<string, string[]>(StringComparer.Ordinal);

    public void Clear()
    {
      this.dependency.Clear();
      this.reverseDependency.Clear();
    }

    public void Reload(StringIntern intern)
    {
      this.Clear();
      this.Load(intern);
    }

    public void Load(StringIntern intern)
    {
      var path = AppConfig.path.GetDependListFile();
      var lines = FileUtils.ReadAllLines(path, Encoding.UTF8);

      var deps = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
      foreach (var line in lines)
      {
        var splitted = line.Split(':');
        // A blank line, or one with no colon, splits into a single field.
        if (splitted.Length < 2)
        {
          continue;
        }

        // Interning makes names that appear many times share one string instance.
        var main = intern.Intern(splitted[0]);

        if (BundlePathMan.Instance.needFilterBundlePath)
        {
          // E.g. with editor resource type Android, a main named "ui_ios" is skipped; the mains
          // that are kept then lose their platform suffix.
          if (BundlePathMan.Instance.editorResType == ConfEditorDebug.ResType.Android && main.EndsWith("_ios", StringComparison.Ordinal))
          {
            continue;
          }
          else if (BundlePathMan.Instance.editorResType == ConfEditorDebug.ResType.iOS && main.EndsWith("_android", StringComparison.Ordinal))
          {
            continue;
          }

          main = intern.Intern(main.TrimPlatformString());
        }

        var dependent = (BundlePathMan.Instance.needFilterBundlePath) ?
          splitted[1].Split(',').Select(x => intern.Intern(ReplaceBreakedBundle(x, true))).ToArray() :
          splitted[1].Split(',').Select(x => intern.Intern(ReplaceBreakedBundle(x, false))).ToArray();

        // A later line for the same main replaces the earlier dependency list.
        this.dependency[main] = dependent;

        foreach (var dep in dependent)
        {
          if (!deps.ContainsKey(dep))
          {
            var set = new HashSet<string>(StringComparer.Ordinal);
            deps.Add(dep, set);
          }

          // The set keeps a main only once even if it lists the same dependency twice.
          deps[dep].Add(main);
        }
      }

      this.reverseDependency = deps.ToDictionary(
        x => x.Key,
        y => y.Value.ToArray(), StringComparer.Ordinal);
    }

    private string ReplaceBreakedBundle(string bundle, bool trimPlatformString)
    {
      // A split-atlas bundle is mapped to its split bundle name and is never platform-trimmed.
      if (AtlasSplitMan.Instance.IsBelongToBreakedBundle(bundle))
        return AtlasSplitMan.Instance.GetBreakedBundleName(bundle);
      else
      {
        if (trimPlatformString)
          return bundle.TrimPlatformString();
        else
          return bundle;
      }
    }

    /// <summary>
    /// Unknown bundles give null rather than an empty array.
    /// </summary>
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
        return null;
    }

    /// <summary>
    /// Unlike Load, returns the raw first field of every line, including lines with no colon and
    /// names still carrying platform suffixes.
    /// </summary>
    string[] IDebugBundle.GetMainBundles()
    {
      var path = AppConfig.path.GetDependListFile();
      var lines = FileUtils.ReadAllLines(path, Encoding.UTF8);

      var set = new HashSet<string>(StringComparer.Ordinal);
      foreach (var line in lines)
      {
        var splitted = line.Split(':');
        set.Add(splitted[0]);
      }

      return set.ToArray();
    }
  }
}
