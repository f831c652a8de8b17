/*
 * Serializes Metadata.LootItem arrays as a presence bool, an Int32 count and each element via
 * LootItemSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayLootItemSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields{
			get { return null; }
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer,(Metadata.LootItem[]) o);
		}
		public static Metadata.LootItem[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Metadata.LootItem[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.LootItem[count];
			for(int i=0;i<count;i++)
			{
				result[i]=LootItemSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.LootItem[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				// Elements are written in index order, which is the order Read assigns them back
				// into the new array.
				LootItemSerializer.Write(o,d[i]);
			}
		}
	}
}
