/*
 * Serializes a ConfMultiDrop as a presence flag, a drops array whose entries
 * ArrayConfMultiDrop_DropSerializer encodes, and a trailing int id. Read restores the same order.
 */
namespace CALTAVIA.Generated
{
	public class ConfMultiDropSerializer : IConfigSerializer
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
			Write(writer,(ConfMultiDrop)o);
		}

		public static ConfMultiDrop Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMultiDrop d = new ConfMultiDrop();
			d.drops =  ArrayConfMultiDrop_DropSerializer.Read (o);
			// The id is read after the array, matching Write, which puts it last.
			d.id = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMultiDrop d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ArrayConfMultiDrop_DropSerializer.Write (o, d.drops );
			o.Write(d.id);		}
	}

}
