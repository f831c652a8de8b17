/*
 * Serializes a ConfMultiGroupDrop as a presence flag, a drops array handled by
 * ArrayConfMultiGroupDrop_DropSerializer and a final int id, and Read consumes the same sequence.
 */
namespace CALTAVIA.Generated
{
	public class ConfMultiGroupDropSerializer : IConfigSerializer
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
			Write(writer,(ConfMultiGroupDrop)o);
		}

		public static ConfMultiGroupDrop Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMultiGroupDrop d = new ConfMultiGroupDrop();
			d.drops =  ArrayConfMultiGroupDrop_DropSerializer.Read (o);
			d.id = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMultiGroupDrop d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 // The array comes first and the id last, and Read follows the same order, so moving
			 // one step in only one method misaligns the stream.
			 ArrayConfMultiGroupDrop_DropSerializer.Write (o, d.drops );
			o.Write(d.id);		}
	}

}
