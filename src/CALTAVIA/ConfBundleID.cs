/*
 * Holds one bundle identifier string, and sets no XML type name.
 */
using System.Xml.Serialization;



namespace CALTAVIA {
    public class ConfBundleID
    {
        public string bundleIdentifier;		
    }
}
