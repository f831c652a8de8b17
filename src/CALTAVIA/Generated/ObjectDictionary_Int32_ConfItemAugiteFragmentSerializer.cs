/*
 * Converts an integer-keyed dictionary of ConfItemAugiteFragment values to a bool presence flag,
 * an Int32 count and key-then-value pairs, and back with Read. Write and LuaWrite share the header
 * and key order but call ConfItemAugiteFragmentSerializer's Write or LuaWrite respectively for
 * each value. Read follows Write's order field by field.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfItemAugiteFragmentSerializer : IConfigSerializer
    {
		     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemAugiteFragment> d)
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
	
					ConfItemAugiteFragmentSerializer.LuaWrite (o, d[key]);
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
			return ObjectDictionary_Int32_ConfItemAugiteFragmentSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// A null object passes the cast and is written as a lone false flag; another type
			// throws InvalidCastException.
			ObjectDictionary_Int32_ConfItemAugiteFragmentSerializer.Write(writer, (ObjectDictionary<int, ConfItemAugiteFragment>)o);
		}
		
		public static ObjectDictionary<int, ConfItemAugiteFragment> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfItemAugiteFragment> r = null;
			{
				int length = o.ReadInt32();
				// The count presizes the dictionary; zero gives an empty dictionary rather than
				// null.
				r = new ObjectDictionary<int, ConfItemAugiteFragment>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfItemAugiteFragment value;
		
					value = ConfItemAugiteFragmentSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemAugiteFragment> d)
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
	
					ConfItemAugiteFragmentSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
