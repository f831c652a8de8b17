/*
 * Wraps the single table array behind a presence flag and leaves the element encoding to
 * ArrayConfDataMonsterAttributeMatchSerializer in both directions.
 */
namespace CALTAVIA.Generated
{
	public class ConfMonsterAttributeMatchingTableSerializer : IConfigSerializer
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
			Write(writer,(ConfMonsterAttributeMatchingTable)o);
		}

		public static ConfMonsterAttributeMatchingTable Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfMonsterAttributeMatchingTable d = new ConfMonsterAttributeMatchingTable();
			d.table =  ArrayConfDataMonsterAttributeMatchSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfMonsterAttributeMatchingTable d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 // After the flag, the only payload is whatever the array helper emits, so Read must
			 // call that same helper's Read to stay aligned.
			 ArrayConfDataMonsterAttributeMatchSerializer.Write (o, d.table );		}
	}

}
