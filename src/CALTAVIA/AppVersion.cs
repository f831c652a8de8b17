using System;
using System.Collections.Generic;
using System.Text;
using LitJson;

namespace CALTAVIA
{
    /// <summary>
    /// The app version file the update server serves (update.app.txt, a JSON object): the newest
    /// and the oldest client versions it serves, where to get the newest app, the big resource
    /// zip, the hash of the current resources, and per-version folders for clients newer than
    /// the server.
    /// </summary>
    public class AppVersion
    {
        public string maxVersion;
        public string minVersion;
        public string downloadUrl;
        public string bigZipMd5;
        public int bigZipLen;
        public string autoUpdateMd5;
        public Dictionary<string, string> redirectFolder;

        /// <summary>
        /// Null when the content is not a version object (e.g. an html page after a redirect) or
        /// names no maxVersion.
        /// </summary>
        public static AppVersion ReadFromBytes(byte[] content)
        {
            if (content == null || content.Length == 0)
                return null;
            try
            {
                var text = Encoding.UTF8.GetString(content).Trim().TrimStart('\uFEFF');
                var version = JsonMapper.ToObject<AppVersion>(text);
                if (version == null || string.IsNullOrEmpty(version.maxVersion))
                    return null;
                return version;
            }
            catch (Exception e)
            {
                LogMan.Warning("AppVersion.ReadFromBytes: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Compares dotted versions part by part ("1.10.0" &gt; "1.9"); a missing part counts as 0, a
        /// part that is not a number is compared as text. Returns -1, 0 or 1.
        /// </summary>
        public static int VersionCompare(string a, string b)
        {
            var pa = (a ?? string.Empty).Trim().Split('.');
            var pb = (b ?? string.Empty).Trim().Split('.');
            int count = Math.Max(pa.Length, pb.Length);
            for (int i = 0; i < count; ++i)
            {
                var sa = i < pa.Length ? pa[i] : "0";
                var sb = i < pb.Length ? pb[i] : "0";
                int ia, ib;
                int c;
                if (int.TryParse(sa, out ia) && int.TryParse(sb, out ib))
                    c = ia.CompareTo(ib);
                else
                    c = string.CompareOrdinal(sa, sb);
                if (c != 0)
                    return c < 0 ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// Places the client against the versions the server serves: result is 1 when the client
        /// is older than minVersion (it must get the new app), -1 when it is newer than maxVersion,
        /// else 0. False when a version is not dotted numbers; an empty minVersion is maxVersion.
        /// </summary>
        public static bool ClientVersionCompare(string maxVersion, string clientVersion, string minVersion, out int result)
        {
            result = 0;
            if (string.IsNullOrEmpty(minVersion))
                minVersion = maxVersion;
            if (!IsWellFormed(maxVersion) || !IsWellFormed(clientVersion) || !IsWellFormed(minVersion))
                return false;
            if (VersionCompare(clientVersion, minVersion) < 0)
                result = 1;
            else if (VersionCompare(clientVersion, maxVersion) > 0)
                result = -1;
            return true;
        }

        static bool IsWellFormed(string version)
        {
            if (string.IsNullOrEmpty(version))
                return false;
            foreach (var part in version.Trim().Split('.'))
            {
                int n;
                if (!int.TryParse(part, out n) || n < 0)
                    return false;
            }
            return true;
        }
    }
}
