/*
 * Describes one patch package, kept by string key in the global save's patch_package_info. It
 * records download status, package type, size, file name, path and two MD5 values. Binary
 * serialization stores the hidden backing fields of these auto-properties, so renaming a property
 * changes the stored field name.
 */
using System;

namespace CALTAVIA
{
    [Serializable] 
    public class DataSavePatchInfo
    {
        public PatchDownloadStatus status
        {
            get;
            set;
        }

        public PackageType package
        {
            get;
            set;
        }

        public long packageSize
        {
            get;
            set;
        }

        public string packagefile
        {
            get;
            set;
        }

        public string filepath
        {
            get;
            set;
        }

        public string md5
        {
            get;
            set;
        }

        public string innerfilemd5
        {
            get;
            set;
        }
    }
}
