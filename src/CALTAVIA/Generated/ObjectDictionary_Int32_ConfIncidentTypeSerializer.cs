/*
 * Encodes an integer-keyed dictionary of ConfIncidentType values as a bool presence flag, an Int32
 * count and key-then-value pairs, each value delegated to ConfIncidentTypeSerializer, and decodes
 * the same layout in Read. An empty dictionary is written as true and 0, and reads back as an
 * empty dictionary rather than null.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfIncidentTypeSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfIncidentTypeSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// A null object casts to a null dictionary and is written as a single false flag.
			ObjectDictionary_Int32_ConfIncidentTypeSerializer.Write(writer, (ObjectDictionary<int, ConfIncidentType>)o);
		}
		
		public static ObjectDictionary<int, ConfIncidentType> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfIncidentType> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfIncidentType>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfIncidentType value;
		
					value = ConfIncidentTypeSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfIncidentType> d)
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
	
					ConfIncidentTypeSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
