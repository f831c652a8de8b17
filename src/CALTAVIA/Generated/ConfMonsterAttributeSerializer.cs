/*
 * Serializes a ConfMonsterAttribute as a presence flag, its int id and a level_attrs array that
 * ArrayConfDataMonsterAttOfLevelSerializer encodes, with Read following Write's order.
 */
namespace CALTAVIA.Generated
{
	public class ConfMonsterAttributeSerializer : IConfigSerializer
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
			Write(writer,(ConfMonsterAttribute)o);
		}

		public static ConfMonsterAttribute Read(System.IO.BinaryReader o)
		{
            // A null record travels as a single false byte, and this check turns it back into null
            // without touching the id or the array.
            if (!o.ReadBoolean())
				return null;
            ConfMonsterAttribute d = new ConfMonsterAttribute();
			d.id = o.ReadInt32();
			d.level_attrs =  ArrayConfDataMonsterAttOfLevelSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMonsterAttribute d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.id);
			 ArrayConfDataMonsterAttOfLevelSerializer.Write (o, d.level_attrs );		}
	}

}
