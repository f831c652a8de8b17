/*
 * Record pairing an id with a module id and a module kind. The kind's named values start at 1, so
 * zero matches none of them.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("appstoreaudit")]
    [Serializable]
    public class ConfAppStoreAudit
    {
        [ID] public int id;		
        public int moduleId;		
        public ModuleType type;		
        public enum ModuleType
        {
            System = 1,
            Forture = 2,
            Achievement = 3,
            FakeFortune = 4,
        }
    }
}
