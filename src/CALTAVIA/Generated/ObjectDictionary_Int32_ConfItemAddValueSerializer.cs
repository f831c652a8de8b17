/*
 * Reads and writes an integer-keyed dictionary of ConfItemAddValue values in the layout flag,
 * Int32 count, then Int32 key and ConfItemAddValueSerializer bytes per entry. The
 * IConfigSerializer members forward to the static pair, so untyped and typed callers produce the
 * same bytes.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfItemAddValueSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfItemAddValueSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfItemAddValueSerializer.Write(writer, (ObjectDictionary<int, ConfItemAddValue>)o);
		}
		
		public static ObjectDictionary<int, ConfItemAddValue> Read(System.IO.BinaryReader o)
        {
			// A false flag returns null without reading a count.
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfItemAddValue> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfItemAddValue>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfItemAddValue value;
		
					value = ConfItemAddValueSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemAddValue> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				// Each key is written before its value, the order Read expects.
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfItemAddValueSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
