/*
 * Serializes the nested ConfMultiDrop.Drop entry as a presence flag and five four-byte integers;
 * the last of these is the EGoodsType enum cast to Int32.
 */
namespace CALTAVIA.Generated
{
	public class ConfMultiDrop_DropSerializer : IConfigSerializer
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
			Write(writer,(ConfMultiDrop.Drop)o);
		}

		public static ConfMultiDrop.Drop Read(System.IO.BinaryReader o)
		{
            // Example: a non-null entry takes 1 + 5 × 4 = 21 bytes, while a null one takes only
            // the 1-byte false flag.
            if (!o.ReadBoolean())
				return null;
            ConfMultiDrop.Drop d = new ConfMultiDrop.Drop();
			d.count_max = o.ReadInt32();
			d.count_min = o.ReadInt32();
			d.id = o.ReadInt32();
			d.probability = o.ReadInt32();
			d.type = (EGoodsType)o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMultiDrop.Drop d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.count_max);
			o.Write(d.count_min);
			o.Write(d.id);
			o.Write(d.probability);
			o.Write((int)d.type);		}
	}

}
