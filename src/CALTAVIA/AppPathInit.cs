/*
 * Resolves the writable external resource folder and the folder holding the packaged initial data,
 * choosing each from the editor flags and PlatformInfo.Platform.
 */
using System.IO;

namespace CALTAVIA
{
    public class AppPathInit
    {
        public const string externalResourceFolder = "com.lorderex.ff";

        public const string externalEditorTrunk = "../../ff_resource/com.lorderex.ff";

        public const string externalStandaloneWindows = "../com.lorderex.ff";

        public const string kAndroidAssetPostfix = "_android";

        public const string kIOSAssetPostfix = "_ios";

        /// <summary>
        /// ios和android的路径
        /// </summary>
        public static string ExternalFolder
        {
            get
            {
                // Checked before IsEditor, so when both are true the standalone relative path
                // wins; relative paths are made absolute by FileUtils.GetFullPath.
                if (PlatformInfo.IsEditorInResource)
                {
                    return FileUtils.GetFullPath(externalStandaloneWindows);
                }
                else if (PlatformInfo.IsEditor)
                {
                    return FileUtils.GetFullPath(externalEditorTrunk);
                }
                else
                {
                    switch (PlatformInfo.Platform)
                    {
                        case Platform.StandaloneWindows:
                        case Platform.OSX:
                            return FileUtils.GetFullPath(externalStandaloneWindows);
                        case Platform.Android:
                            return PlatformInfo.persistentDataPath;
                        case Platform.iPhone:
                            return Path.Combine(PlatformInfo.temporaryCachePath, externalResourceFolder);
                        case Platform.WindowsPhone:
                            return PlatformInfo.temporaryCachePath;
                    }
                    // Platforms not listed in the switch fall through to null.
                    return null;
                }
            }
        }

        public static string InitDataFolder
        {
            get
            {
                // On a device the initial data sits in streaming assets, under
                // externalResourceFolder on iPhone and under originalBundleIdentifier on Android;
                // in the editor and on other platforms it is the same as ExternalFolder.
                if (PlatformInfo.Platform == Platform.iPhone && !PlatformInfo.IsEditor)
                {
                    return Path.Combine(PlatformInfo.streamingAssetsPath, externalResourceFolder);
                }
                else if (PlatformInfo.Platform == Platform.Android && !PlatformInfo.IsEditor)
                {
                    return Path.Combine(PlatformInfo.streamingAssetsPath, PlatformInfo.originalBundleIdentifier);
                }
                return ExternalFolder;
            }
        }
    }
}
