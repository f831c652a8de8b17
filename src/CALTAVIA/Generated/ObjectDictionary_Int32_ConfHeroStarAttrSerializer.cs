/*
 * Stores an integer-keyed dictionary of ConfHeroStarAttr values as a presence flag, an Int32 count
 * and key-then-value pairs, with ConfHeroStarAttrSerializer handling each value; Read undoes
 * Write. For example, entries {7: a, 9: b} become true, 2, 7, a's bytes, 9, b's bytes. A null
 * dictionary becomes a single false byte, and an empty one becomes true then 0.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroStarAttrSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfHeroStarAttrSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHeroStarAttrSerializer.Write(writer, (ObjectDictionary<int, ConfHeroStarAttr>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroStarAttr> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroStarAttr> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHeroStarAttr>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHeroStarAttr value;
		
					value = ConfHeroStarAttrSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroStarAttr> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				// Stream order follows the order d.Keys enumerates, and each value costs a second
				// lookup by key.
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHeroStarAttrSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
