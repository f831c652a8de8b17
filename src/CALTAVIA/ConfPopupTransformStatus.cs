/*
 * Maps an id to a status string, read from transformstatus elements.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("transformstatus")]
    [Serializable]
    public class ConfPopupTransformStatus
    {
        [ID] public int id;			
        public string status;			
    }
}
