/*
 * Serializes a ConfMonsterAttributeRatio as a presence flag, a four-byte id and a ratios array
 * encoded by ArrayAttributeRatioSerializer. Read consumes the same three parts in the same order.
 */
namespace CALTAVIA.Generated
{
	public class ConfMonsterAttributeRatioSerializer : IConfigSerializer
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
			Write(writer,(ConfMonsterAttributeRatio)o);
		}

		public static ConfMonsterAttributeRatio Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMonsterAttributeRatio d = new ConfMonsterAttributeRatio();
			d.id = o.ReadInt32();
			// The id is read before the array because Write emits it first; swapping them would
			// read the start of the array's bytes as the id.
			d.ratios =  ArrayAttributeRatioSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMonsterAttributeRatio d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.id);
			 ArrayAttributeRatioSerializer.Write (o, d.ratios );		}
	}

}
