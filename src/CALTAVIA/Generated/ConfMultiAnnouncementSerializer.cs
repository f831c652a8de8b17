/*
 * Serializes ConfMultiAnnouncement as a presence flag, an announcements list encoded by
 * ListConfAnnouncementSerializer and a language string, reading both back in the order they were
 * written.
 */
namespace CALTAVIA.Generated
{
	public class ConfMultiAnnouncementSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o)
		{
			Write(writer,(ConfMultiAnnouncement)o);
		}

		public static ConfMultiAnnouncement Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMultiAnnouncement d = new ConfMultiAnnouncement();
			d.announcements =  ListConfAnnouncementSerializer.Read (o);
			// The language string comes after the list, so it can only be found once the list
			// helper has consumed all of its bytes.
			d.language =  StringSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMultiAnnouncement d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ListConfAnnouncementSerializer.Write (o, d.announcements );
			 StringSerializer.Write (o, d.language );		}
	}

}
