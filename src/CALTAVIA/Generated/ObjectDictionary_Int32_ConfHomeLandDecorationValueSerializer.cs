/*
 * Converts an integer-keyed dictionary of ConfHomeLandDecorationValue values to a flag, an Int32
 * count and key-then-value pairs, and back through Read. LuaWrite shares this header and key order
 * with Write but hands each value to ConfHomeLandDecorationValueSerializer.LuaWrite instead of
 * Write. Read and Write must keep identical field order because the stream carries no entry
 * boundaries.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandDecorationValueSerializer : IConfigSerializer
    {
		     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandDecorationValue> d)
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
	
					ConfHomeLandDecorationValueSerializer.LuaWrite (o, d[key]);
				}
			}
        }
		
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Always null, so no field list is offered for the dictionary itself.
                return null;
            }
        }
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return ObjectDictionary_Int32_ConfHomeLandDecorationValueSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHomeLandDecorationValueSerializer.Write(writer, (ObjectDictionary<int, ConfHomeLandDecorationValue>)o);
		}
		
		public static ObjectDictionary<int, ConfHomeLandDecorationValue> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHomeLandDecorationValue> r = null;
			{
				int length = o.ReadInt32();
				// The count presizes the dictionary, whose int keys use the shared
				// Int32EqualityComparer instance.
				r = new ObjectDictionary<int, ConfHomeLandDecorationValue>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHomeLandDecorationValue value;
		
					value = ConfHomeLandDecorationValueSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandDecorationValue> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				// Entries go out in d.Keys order, and each value is fetched again by key.
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHomeLandDecorationValueSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
