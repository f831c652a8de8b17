using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// The writable folder on Android. The engine reports no persistent data path when the
    /// external storage is not mounted; the app's cache folder is used then, and
    /// isUsingFallbackPath tells the loaders that the usual external layout is not there.
    /// </summary>
    public static class AndroidPathHelper
    {
        static string path;
        static bool fallback;

        public static string persistentDataPath
        {
            get
            {
                if (path == null)
                {
                    var external = Application.persistentDataPath;
                    fallback = string.IsNullOrEmpty(external);
                    path = fallback ? Application.temporaryCachePath : external;
                    if (fallback)
                        LogMan.Warning("AndroidPathHelper: no persistent data path, using {0}", path);
                }
                return path;
            }
        }

        public static bool isUsingFallbackPath
        {
            get
            {
                var unused = persistentDataPath;
                return fallback;
            }
        }
    }
}
