/*
 * Converts an announcement path record to and from a binary stream: Read and Write handle three
 * string arrays then one string, in the same order, behind a leading presence flag.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Announcement.announcement_path的序列化
		
	public class ConfAnnouncementPathSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		/// <summary>
		/// A non-null object of another type makes the cast throw InvalidCastException; null passes
		/// the cast and is written as an absent record.
		/// </summary>
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAnnouncementPath)o);}
		public static ConfAnnouncementPath Read(BinaryReader o)
		{
		// A false presence flag yields null, and no further bytes are read for this record.
		if(!o.ReadBoolean()) return null;
			ConfAnnouncementPath a = new ConfAnnouncementPath();
			a.announcement_dist_urls = ArrayStringSerializer.Read(o);
			a.announcement_home_urls = ArrayStringSerializer.Read(o);
			a.announcement_urls = ArrayStringSerializer.Read(o);
			a.announcements_url = StringSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAnnouncementPath d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayStringSerializer.Write(o, d.announcement_dist_urls);
			ArrayStringSerializer.Write(o, d.announcement_home_urls);
			ArrayStringSerializer.Write(o, d.announcement_urls);
			StringSerializer.Write(o, d.announcements_url);
		}
	}
	
}
