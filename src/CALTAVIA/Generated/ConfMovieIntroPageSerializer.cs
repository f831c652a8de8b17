/*
 * Serializes one intro page as a presence flag, a fade-in float, the lines string array and two
 * more floats, with Read and Write sharing that order.
 */
namespace CALTAVIA.Generated
{
	public class ConfMovieIntroPageSerializer : IConfigSerializer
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
			Write(writer,(ConfMovieIntroPage)o);
		}

		public static ConfMovieIntroPage Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMovieIntroPage d = new ConfMovieIntroPage();
			d.lineFadeInTime = o.ReadSingle();
			// The string array sits between floats, so the number of bytes ArrayStringSerializer
			// consumes decides where linesStayOnPageTime begins.
			d.lines =  ArrayStringSerializer.Read (o);
			d.linesStayOnPageTime = o.ReadSingle();
			d.pageFadeOutTime = o.ReadSingle();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMovieIntroPage d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.lineFadeInTime);
			 ArrayStringSerializer.Write (o, d.lines );
			o.Write(d.linesStayOnPageTime);
			o.Write(d.pageFadeOutTime);		}
	}

}
