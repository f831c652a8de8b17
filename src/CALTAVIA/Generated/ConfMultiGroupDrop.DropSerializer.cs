/*
 * Serializes the nested ConfMultiGroupDrop.Drop entry as a presence flag followed by count,
 * drop_id and probability as four-byte integers.
 */
namespace CALTAVIA.Generated
{
	public class ConfMultiGroupDrop_DropSerializer : IConfigSerializer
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
			Write(writer,(ConfMultiGroupDrop.Drop)o);
		}

		public static ConfMultiGroupDrop.Drop Read(System.IO.BinaryReader o)
		{
            // Example: a non-null entry occupies 1 + 3 × 4 = 13 bytes, and a null entry occupies 1
            // byte.
            if (!o.ReadBoolean())
				return null;
            ConfMultiGroupDrop.Drop d = new ConfMultiGroupDrop.Drop();
			d.count = o.ReadInt32();
			d.drop_id = o.ReadInt32();
			d.probability = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMultiGroupDrop.Drop d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.count);
			o.Write(d.drop_id);
			o.Write(d.probability);		}
	}

}
