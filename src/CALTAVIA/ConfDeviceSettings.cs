/*
 * Device, graphics and media player lists, each with a lookup that scans its array in order. Four
 * of the lookups compare the whole string for equality. The media player check instead returns
 * true when the given value contains any list entry. Every lookup returns false when its list is
 * null or empty, so an absent list never matches.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
    [XmlType("devicesettings")]
    [Serializable]
    public class ConfDeviceSettings
    {
	    public string[] device_white_list;
	    public string[] device_black_list;
	    public string[] graphics_white_list;
	    public string[] graphics_black_list;
	    public string[] media_player_black_list;

	    public bool IsInDeviceWhiteList(string val)
	    {
		    if(device_white_list == null || device_white_list.Length == 0)
			    return false;

		    for(int i = 0; i < device_white_list.Length; ++i)
		    {
			    string tmpVal = device_white_list[i];
			    // String == compares by value, ordinally and case-sensitively, so "abc" does not
			    // match "ABC".
			    if(tmpVal == val)
				    return true;
		    }
		    return false;
	    }

	    public bool IsInDeviceBlackList(string val)
	    {
		    if(device_black_list == null || device_black_list.Length == 0)
			    return false;

		    for(int i = 0; i < device_black_list.Length; ++i)
		    {
			    string tmpVal = device_black_list[i];
			    if(tmpVal == val)
				    return true;
		    }
		    return false;
	    }

	    public bool IsInGraphicsWhiteList(string val)
	    {
		    if(graphics_white_list == null || graphics_white_list.Length == 0)
			    return false;

		    for(int i = 0; i < graphics_white_list.Length; ++i)
		    {
			    string tmpVal = graphics_white_list[i];
			    if(tmpVal == val)
				    return true;
		    }
		    return false;
	    }

	    public bool IsInGraphicsBlackList(string val)
	    {
		    if(graphics_black_list == null || graphics_black_list.Length == 0)
			    return false;

		    for(int i = 0; i < graphics_black_list.Length; ++i)
		    {
			    string tmpVal = graphics_black_list[i];
			    if(tmpVal == val)
				    return true;
		    }
		    return false;
	    }

	    public bool IsInMediaPlayerBlackList(string val)
	    {
		    if(media_player_black_list == null || media_player_black_list.Length == 0)
			    return false;

		    for(int i = 0; i < media_player_black_list.Length; ++i)
		    {
			    string tmpVal = media_player_black_list[i];
			    // Unlike the other four lookups this tests containment, so entry "abc" matches
			    // value "xabcx". The order of entries changes only which match is found first, not
			    // the result.
			    if(val.Contains(tmpVal))
				    return true;
		    }
		    return false;
	    }
	    
    }

}
