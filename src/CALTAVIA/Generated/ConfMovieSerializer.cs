/*
 * Serializes ConfMovie as a presence flag followed by the firstEnterCG and noRoleCG strings, each
 * encoded by StringSerializer, and reads them back in that order.
 */
namespace CALTAVIA.Generated
{
	public class ConfMovieSerializer : IConfigSerializer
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
			// The cast throws InvalidCastException for any non-null object that is not a
			// ConfMovie. Null passes through and is written as a false flag.
			Write(writer,(ConfMovie)o);
		}

		public static ConfMovie Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMovie d = new ConfMovie();
			d.firstEnterCG =  StringSerializer.Read (o);
			d.noRoleCG =  StringSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMovie d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 StringSerializer.Write (o, d.firstEnterCG );
			 StringSerializer.Write (o, d.noRoleCG );		}
	}

}
