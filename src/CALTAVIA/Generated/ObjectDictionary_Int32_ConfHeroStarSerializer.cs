/*
 * Turns an integer-keyed dictionary of ConfHeroStar values into a bool flag, an Int32 count and a
 * sequence of Int32 keys, each followed by its ConfHeroStarSerializer value. Read rebuilds the
 * dictionary from the same layout. Write and Read must stay symmetric, since nothing in the stream
 * marks where one entry ends.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroStarSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Always null, so this serializer supplies no per-field metadata.
                return null;
            }
        }
		
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return ObjectDictionary_Int32_ConfHeroStarSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHeroStarSerializer.Write(writer, (ObjectDictionary<int, ConfHeroStar>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroStar> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroStar> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHeroStar>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					// The key precedes its value in the stream, so it is read first.
					key = o.ReadInt32();
					
					ConfHeroStar value;
		
					value = ConfHeroStarSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroStar> d)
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
	
					ConfHeroStarSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
