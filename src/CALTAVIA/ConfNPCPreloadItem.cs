/*
 * Record keyed by id, holding integer lists of buffs and anims and a list of gfx action names.
 */
using System;	
using System.Xml.Serialization;
using System.Collections.Generic;




namespace CALTAVIA {
    [XmlType("npcpreloaditem")]
    [Serializable]
    public class ConfNPCPreloadItem 
    {
	    public int id;
	    
	    public List<int> buffs;
	    public List<int> anims;
	    
	    public List<string> gfxActions;
    }

}
