/*
 * Reads and writes one announcement entry. Write emits a presence flag, then content, date, the
 * hot flag and title, and Read must consume them in exactly that order, because fields are located
 * only by their position.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Announcement.announcements的序列化
	
	public class ConfAnnouncementSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAnnouncement)o);}
		public static ConfAnnouncement Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAnnouncement a = new ConfAnnouncement();
			a.content = StringSerializer.Read(o);
			a.date = StringSerializer.Read(o);
			// is_hot is a single boolean byte between two strings, so moving it shifts every later
			// field.
			a.is_hot = o.ReadBoolean();
			a.title = StringSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAnnouncement d)
		{
			o.Write(d != null );
	if( d == null ) return;
			StringSerializer.Write(o, d.content);
			StringSerializer.Write(o, d.date);
			o.Write(d.is_hot);
			StringSerializer.Write(o, d.title);
		}
	}
	
}
