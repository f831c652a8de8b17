/*
 * Serializes the nested ConfNameValidate.CharWidth as a presence flag and two strings, end first
 * and then start, both through StringSerializer.
 */
namespace CALTAVIA.Generated
{
	public class ConfNameValidate_CharWidthSerializer : IConfigSerializer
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
			Write(writer,(ConfNameValidate.CharWidth)o);
		}

		public static ConfNameValidate.CharWidth Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfNameValidate.CharWidth d = new ConfNameValidate.CharWidth();
			// end is stored before start, so Read must keep that order; reversing only one side
			// would exchange the two values without any read error.
			d.end =  StringSerializer.Read (o);
			d.start =  StringSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfNameValidate.CharWidth d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 StringSerializer.Write (o, d.end );
			 StringSerializer.Write (o, d.start );		}
	}

}
