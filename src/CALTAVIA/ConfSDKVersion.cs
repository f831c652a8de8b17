/*
 * Holds one integer SDK version, and sets no XML type name.
 */
using System.Xml.Serialization;



namespace CALTAVIA {
    public class ConfSDKVersion
    {
        public int sdkVersion;		
    }
}
