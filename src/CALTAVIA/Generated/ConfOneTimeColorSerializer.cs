/*
 * Serializes ConfOneTimeColor as a presence flag, a color string, an int id and a sprite_name
 * string, with Read following Write's order.
 */
namespace CALTAVIA.Generated
{
	public class ConfOneTimeColorSerializer : IConfigSerializer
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
			Write(writer,(ConfOneTimeColor)o);
		}

		public static ConfOneTimeColor Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfOneTimeColor d = new ConfOneTimeColor();
			d.color =  StringSerializer.Read (o);
			// The id sits between the two strings, so its four bytes are found only after
			// StringSerializer has consumed color.
			d.id = o.ReadInt32();
			d.sprite_name =  StringSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfOneTimeColor d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 StringSerializer.Write (o, d.color );
			o.Write(d.id);
			 StringSerializer.Write (o, d.sprite_name );		}
	}

}
