/*
 * Moves an integer-keyed dictionary of ConfItemCaptain values through a binary stream as a
 * presence flag, an Int32 count and key-then-value pairs, with ConfItemCaptainSerializer handling
 * each value. Read rebuilds the dictionary by consuming fields in exactly the order Write produced
 * them.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfItemCaptainSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Returns null, so no field metadata is exposed.
                return null;
            }
        }
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return ObjectDictionary_Int32_ConfItemCaptainSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfItemCaptainSerializer.Write(writer, (ObjectDictionary<int, ConfItemCaptain>)o);
		}
		
		public static ObjectDictionary<int, ConfItemCaptain> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfItemCaptain> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfItemCaptain>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfItemCaptain value;
		
					value = ConfItemCaptainSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfItemCaptain> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					// Entries follow d.Keys enumeration order, and each value is looked up again
					// by key.
					o.Write (key);
	
					ConfItemCaptainSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
