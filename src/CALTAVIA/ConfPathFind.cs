/*
 * Path-finding record: a type that starts as PATH_FIND_NONE, an optional integer key and value,
 * and an optional description.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("pathfind")]
    [Serializable]
    public class ConfPathFind
    {
        public PathFindType path_type = PathFindType.PATH_FIND_NONE;	
        [Optional] public int key;		
        [Optional] public int value;		
        [Optional] public string desc;		
    }
}
