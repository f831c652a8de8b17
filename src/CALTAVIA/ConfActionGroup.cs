/*
 * Plain data record of optional action-name strings, one per character state, with separate stand
 * and move entries for town. Nothing here reads them, and ConfCharacterView creates one by
 * default.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
    [XmlType("action_group")]
    [Serializable]
    public class ConfActionGroup {
	    [Optional]
	    public string born_action;
	    [Optional]
	    public string stand_action;
	    [Optional]
	    public string move_action;
	    [Optional]
	    public string town_stand_action;
	    [Optional]
	    public string town_move_action;
	    [Optional]
	    public string dead_action;
	    [Optional]
	    public string damaged_action;
	    [Optional]
	    public string fly_action;
	    [Optional]
	    public string getup_action;
	    [Optional]
	    public string dizzy_action;
    }

}
