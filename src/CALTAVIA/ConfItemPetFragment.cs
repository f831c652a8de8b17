/*
 * Extends ConfItem with a ConfPet reference, a compose count and an array of decompose bonuses.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("itempetfragment")]
    [Serializable]
    public class ConfItemPetFragment : ConfItem {
	    [RefID(dict = typeof(ConfPet))] public int pet_id;
	    public int compose_count;
	    public ConfBonus[] decompose_bonus;		
    }
}
