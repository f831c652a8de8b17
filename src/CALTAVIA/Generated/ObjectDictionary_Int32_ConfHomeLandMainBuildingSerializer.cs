/*
 * Stores an integer-keyed dictionary of ConfHomeLandMainBuilding values as a bool presence flag,
 * an Int32 count and key-then-value pairs, and restores it with Read. For example, {3: m} written
 * by Write becomes true, 1, 3 and m's bytes, while a null dictionary is one false byte. LuaWrite
 * keeps the same header and key order but writes values through
 * ConfHomeLandMainBuildingSerializer.LuaWrite.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandMainBuildingSerializer : IConfigSerializer
    {
		     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandMainBuilding> d)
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
	
					ConfHomeLandMainBuildingSerializer.LuaWrite (o, d[key]);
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
			return ObjectDictionary_Int32_ConfHomeLandMainBuildingSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHomeLandMainBuildingSerializer.Write(writer, (ObjectDictionary<int, ConfHomeLandMainBuilding>)o);
		}
		
		public static ObjectDictionary<int, ConfHomeLandMainBuilding> Read(System.IO.BinaryReader o)
        {
			// False means the dictionary was null when written, so nothing more is read for it.
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHomeLandMainBuilding> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHomeLandMainBuilding>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHomeLandMainBuilding value;
		
					value = ConfHomeLandMainBuildingSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandMainBuilding> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				// The count comes before the entries so Read knows how many pairs follow.
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHomeLandMainBuildingSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
