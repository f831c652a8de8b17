/*
 * Adds nothing to ConfItemEXPMedicine except its own XML type name.
 */
using System;	
using System.Xml.Serialization;


namespace CALTAVIA {
    [XmlType("itempetexpmedicine")]
    [Serializable]
    public class ConfItemPetExpMedicine : ConfItemEXPMedicine {
    }
}
