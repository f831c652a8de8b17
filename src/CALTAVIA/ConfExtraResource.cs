/*
 * Holds extra music package entries, each with two names and a voice flag, plus one integer tagged
 * as a reference into ConfDungeon records.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("extraresources")]
    [Serializable]
    public class ConfExtraResource
    {
	    [XmlType("extramusicpackage")]
	    [Serializable]
	    public class extraMusicPackage
	    {
		    public string musicpckname;
		    public string musicbnkname;
		    public bool ifvoice;
	    }
	    public extraMusicPackage[] extramusicpackages;

        [RefID(dict = typeof(ConfDungeon))]
        public int auto_patch_download_trig_dungeon_id;
    }
}
