/*
 * Server and client constant records. ConfServer keeps candidate addresses. Its AssetValid asserts
 * that the list is non-empty and that each address has an ip. GetRandomServer hands a non-null
 * list to Rand.RandomSelect and returns null otherwise. ConfServerConst holds log server and
 * timing values, ConfSystemConst lays out module buttons as trees of Module entries, and
 * ConfProtocols wraps LANRAREL.Common protocol definitions.
 */
using System;	
using System.Reflection;		
using System.Xml.Serialization;
using System.Xml;



namespace CALTAVIA {
    [XmlType("fakecharge")]
    [Serializable]
    public class ConfFakeCharge {
	    [ID] public int serverid;
	    public string ipportstr;
	    
	    public string serverName;
	    
    }

    [XmlType("protocols")]
    [Serializable]
    public class ConfProtocols 
    {
	    /// <summary>
	    /// On an array, XmlElement makes each repeated protocol element one entry, with no wrapper
	    /// element around them.
	    /// </summary>
	    [XmlElement("protocol")]
	    public LANRAREL.Common.ConfProtocol[] protocol;
	    
	    [XmlElement("protocol.data")]
	    public LANRAREL.Common.ConfProtocolData[] protocoldata;
    }

    [XmlType("address")]
    [Serializable]
    public class ConfRandomServer {
        public string ip;		
        public int port;		

	    public void AssetValid() {
		    Global.Assert(ip != null);
	    }	

    }
    [XmlType("server")]
    [Serializable]
    public class ConfServer {
        public string name;		
        public int serverid;		
        public string status;		
        public string info;		
        [Optional] public bool test;		
        public int zoneid;		
        public string zonename;		
        /// <summary>
        /// Starts empty rather than null, so AssetValid's Length check and foreach run as written.
        /// An empty list fails the assert.
        /// </summary>
        public ConfRandomServer[] addresses = new ConfRandomServer[0];		
        /// <summary>
        /// Stays int.MaxValue unless something assigns an index.
        /// </summary>
        public int index = int.MaxValue;		
	    public void AssetValid()
	    {
		    Global.Assert(addresses.Length != 0);
		    foreach (var e in addresses)
		    {
			    e.AssetValid();
		    }
	    }
	    public ConfRandomServer GetRandomServer()
	    {
		    // Checks only for null; an empty array still goes to RandomSelect.
		    if (addresses != null)
		    {
			    return Rand.RandomSelect(addresses);
		    }
		    return null;
	    }
    }
    [XmlType("serverconst")]
    [Serializable]
    public class ConfServerConst {
		public static readonly string FailDefaultLogServerURL = "http://bugreport.example/game_ff/fileuploadservlet";

        public string log_server_url = FailDefaultLogServerURL;		
        public string voice_server_url;		
        public long downloadLastLoginServerCD;		
        public string overrideProtocolVersion;		
        public long ntpSyncTimeout;
	    /// <summary>
	    /// The Min attribute declares that server_zone_length is at least 2.
	    /// </summary>
	    [Min(2)]
	    public int server_zone_length;	// ROS N2-18958 自动排序不能导致服务器重叠 服务器最后两位是服值，为了不产生服务器重叠需要限制服务器的叠值
	    [Sprite]
	    public string defaultLastLoginServerIcon;
    }

    [XmlType("systemconst")]
    [Serializable]
    public class ConfSystemConst
    {
        public int show_console;		
        public Module[] verticalBtns;			
        public Module[] horizontalBtns;			
        public Module[] topBtns;			
        public Module[] topLeftBtns;			
        public Module[] homelandHorizontalBtns;		
        public Module[] homelandOtherHorizontalBtns;	
        public float module_open_idle_time;		
        public float module_open_fly_time;		
        public int[] main_fobbiden_pages; // dun forbiden in town scene
        public string default_anim_bgm;
        public float anim_dialogue_visible_distance = 25;					
        /// <summary>
        /// Recursive: sub_modules holds more Module entries, so each button entry can form a tree
        /// of any depth.
        /// </summary>
        public class Module
        {
            public ModuleName name;			
            [Optional] public Module[] sub_modules;			
        }
    }
}
