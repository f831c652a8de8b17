/*
 * Three boolean package flags plus a debug_district string, read from a packagesettings element.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("packagesettings")]
    [Serializable]
    public class ConfPackageSettings
    {
        public bool force_hd_device;	
        public bool small_package;		
        public bool naked_package;		
        public string debug_district;	//强制客户端使用某个大区的服务器
    }
}
