/*
 * Serializes ConfMovieIntroConst, whose only field is a pages array passed to
 * ArrayConfMovieIntroPageSerializer, behind the same one-byte presence flag the other serializers
 * here use.
 */
namespace CALTAVIA.Generated
{
	public class ConfMovieIntroConstSerializer : IConfigSerializer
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
			Write(writer,(ConfMovieIntroConst)o);
		}

		public static ConfMovieIntroConst Read(System.IO.BinaryReader o)
		{
            // A false flag returns null before the array helper is consulted.
            if (!o.ReadBoolean())
				return null;
            ConfMovieIntroConst d = new ConfMovieIntroConst();
			d.pages =  ArrayConfMovieIntroPageSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMovieIntroConst d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ArrayConfMovieIntroPageSerializer.Write (o, d.pages );		}
	}

}
