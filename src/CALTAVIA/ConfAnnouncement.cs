/*
 * Describes announcement data read from XML: single announcements, per-language groups of them,
 * and a container that returns a list for a language. ConfAnnouncementData prefers the
 * per-language groups when there are any and otherwise falls back to the flat list.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CALTAVIA{
	[Serializable]
	[XmlType("announcement")]
	public class ConfAnnouncement {
		public string title;
		public string content;
		public bool is_hot;
		public string date;
	}
	
	[Serializable]
	[XmlType("multiannouncement")]
	public class ConfMultiAnnouncement {
		public string language;
		public List<ConfAnnouncement> announcements;
	}

	
	[Serializable]
	[XmlType("announcementdata")]
	public class ConfAnnouncementData{

		public bool loginPop;
		public bool IsAnnouncementLoad(){
			return Count > 0;
		}
		public int Count {
			get {
				// Counts flat announcements when there are some, otherwise the number of language
				// groups. With an empty flat list and groups for two languages, Count is 2.
				if (announcements != null && announcements.Count > 0)
					return announcements.Count;
				else if (multiannouncements!=null)
					return multiannouncements.Count;
				else
					return 0;
			}
		}
		public List<ConfAnnouncement> GetAnnouncementList (string luaguage)
		{
			// Languages must match as exact strings; a missing language yields null, not the flat
			// list.
			if (multiannouncements != null && multiannouncements.Count > 0) {
                var info = multiannouncements.Find(x => x.language == luaguage);
                return info != null ? info.announcements : null;
            }
			else
				return announcements;
		}

        public List<CALTAVIA.ConfAnnouncement> announcements = new List<ConfAnnouncement>();
        public List<ConfMultiAnnouncement> multiannouncements;
    }

}
