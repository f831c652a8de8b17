/*
 * Keeps a revision count for each bundle name in memory and stores it as "bundle,rev" lines in the
 * file given by AppConfig.path.GetResourceRevFile(). Each method does nothing unless
 * BundleLoaderAsync.Instance.UseWWW() is true; in that case GetRev returns 0. Load replaces the
 * counts from the file, IncRev raises them, and Save rewrites the whole file, so call Load before
 * Save or earlier saved counts are overwritten.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Unity
{
    //记录资源的版本
    public class ResourceRevisionMan
    {
        public static readonly ResourceRevisionMan Instance = new ResourceRevisionMan();

        private readonly Dictionary<string, int> revDict = new Dictionary<string, int>();

        private ResourceRevisionMan()
        {
        }

        public void Load()
        {
            if(BundleLoaderAsync.Instance.UseWWW())
            {
                revDict.Clear();
                string revFile = AppConfig.path.GetResourceRevFile();
                // If the file is missing, the counts stay cleared and every bundle reads as 0.
                if(File.Exists(revFile))
                {
                    string[] lines = File.ReadAllLines(revFile);
                    foreach(string line in lines)
                    {
                        string[] words = line.Split(',');
                        string bundle = words[0];
                        // A line with no comma throws on words[1], and a non-integer count makes
                        // int.Parse throw, which stops the load partway.
                        int rev = int.Parse(words[1]);
                        // If a bundle name appears twice, the count from its last line wins.
                        revDict[bundle] = rev;
                    }
                }
            }
        }

        public void Save()
        {
            if(BundleLoaderAsync.Instance.UseWWW())
            {
                StringBuilder sb = new StringBuilder();
                var enumerator = revDict.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    string bundle = enumerator.Current.Key;
                    int rev = enumerator.Current.Value;
                    sb.AppendLine(string.Format("{0},{1}", bundle, rev));
                }

                string revFile = AppConfig.path.GetResourceRevFile();

                File.WriteAllText(revFile, sb.ToString());
            }
        }

        public int GetRev(string bundle)
        {
            if(BundleLoaderAsync.Instance.UseWWW())
            {
                if(revDict.ContainsKey(bundle))
                    return revDict[bundle];
            }
            // Unknown bundles read as 0, and so does every bundle when UseWWW() is false.
            return 0;
        }

        public void IncRev(string bundle)
        {
            if(BundleLoaderAsync.Instance.UseWWW())
            {
                if(revDict.ContainsKey(bundle))
                {
                    revDict[bundle]++;
                }
                else
                {
                    // The first increment takes a bundle from the implicit 0 to 1, and a second
                    // call makes it 2.
                    revDict[bundle] = 1;
                }
            }
        }
    }
}
