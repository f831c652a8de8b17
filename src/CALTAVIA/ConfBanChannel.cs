/*
 * Ban window for one channel, with start and end stored as doubles, plus the kind of ban.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("banchannel")]
    [Serializable]
    public class ConfBanChannel
    {
        public int channelId;		
        public double startBanDate;	
        public double endBanDate;	
        public BanType banType;		    
    }
}
