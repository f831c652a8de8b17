/*
 * Builds announcement host addresses by picking a URL array for the update mode and filling the
 * announcements_url format string once for each entry.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA{
	[Serializable]
	[XmlType("announcementpath")]
	public class ConfAnnouncementPath {
	    
		public string announcements_url;
		
        public string[] announcement_urls;
        public string[] announcement_home_urls;
        public string[] announcement_dist_urls;
		
		public string[] GetAnnouncementUrls (int update_mode)
		{
			// Modes 0, 1 and 2 each pick their own array; any other mode falls back to
			// announcement_urls.
			switch (update_mode) {
				//有线
			case 0:
				return announcement_urls;
				//分布式
			case 1:
				return announcement_dist_urls;
				//回去版
			case 2:
				return announcement_home_urls;
			}
			return announcement_urls;
		}
		public string[] GetAnnouncementHosts(int channel,string os,int update_mode){
			
			var urls = GetAnnouncementUrls (update_mode);
			var hosts=new string[urls.Length];
			for (int i = 0; i < urls.Length; i++) {
				// The format arguments are {0} the base URL, {1} os and {2} channel. The selected
				// array must be non-null, since its length sizes the result.
				hosts[i]=string.Format(announcements_url,urls[i],os,channel).ToRandStr();
			}
			return hosts;
		}
    }
}
