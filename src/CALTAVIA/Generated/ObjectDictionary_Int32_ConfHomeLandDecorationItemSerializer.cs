/*
 * Serializes an integer-keyed dictionary of ConfHomeLandDecorationItem values as a presence flag,
 * an Int32 count and key-then-value pairs, and rebuilds it with Read. Write and LuaWrite emit the
 * same flag, count and key order. They differ only in which ConfHomeLandDecorationItemSerializer
 * method writes each value. Read takes values with that serializer's Read and is laid out to
 * reverse Write.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandDecorationItemSerializer : IConfigSerializer
    {
		     
		/// <summary>
		/// As in Write, null yields only a false flag, and an empty dictionary yields true followed
		/// by a zero count.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandDecorationItem> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHomeLandDecorationItemSerializer.LuaWrite (o, d[key]);
				}
			}
        }
		
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return ObjectDictionary_Int32_ConfHomeLandDecorationItemSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHomeLandDecorationItemSerializer.Write(writer, (ObjectDictionary<int, ConfHomeLandDecorationItem>)o);
		}
		
		public static ObjectDictionary<int, ConfHomeLandDecorationItem> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHomeLandDecorationItem> r = null;
			{
				int length = o.ReadInt32();
				// A count of zero skips the loop and returns an empty dictionary.
				r = new ObjectDictionary<int, ConfHomeLandDecorationItem>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHomeLandDecorationItem value;
		
					value = ConfHomeLandDecorationItemSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandDecorationItem> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHomeLandDecorationItemSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
