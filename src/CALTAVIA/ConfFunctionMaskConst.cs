/*
 * Settings record of boolean disable switches and arrays of task ids, activity ids, modules, stage
 * and wormhole pairs, and daily play types. Nothing here reads them, and the task ids are tagged
 * as ConfTask references.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("accessfunctionmaskconst")]
    [Serializable]
    public class ConfFunctionMaskConst 
    {
        [XmlType("wormhole")] [Serializable]
	    public class StageWormHole
	    {
		    public int stage;	///<章节
		    public int wormhole;	///<虫洞
	    }
	    public bool disable_eidolon_couple;	
	    public bool disable_chat_speech;	
	    public bool disable_chat_report;
	    public bool disable_roleinfo_about;
	    public bool disable_summon_coin;
	    [RefID(dict = typeof(ConfTask))]
	    public int[] tasks;
	    public int[] activities;
	    public ModuleName[] modules;
	    public StageWormHole[] wormholes;
	    public DailyPlayType[] dailyplaytypes;
    }
}
