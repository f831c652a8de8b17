/*
 * Moves an integer-keyed dictionary of ConfHeroTrialLevel values through a binary stream as a
 * presence flag, an Int32 count and that many key-then-value pairs, each value handled by
 * ConfHeroTrialLevelSerializer. Write and Read walk the layout in the same order, so a change to
 * one needs the same change to the other.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroTrialLevelSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfHeroTrialLevelSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHeroTrialLevelSerializer.Write(writer, (ObjectDictionary<int, ConfHeroTrialLevel>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroTrialLevel> Read(System.IO.BinaryReader o)
        {
			// If the stream ends early, the reader throws EndOfStreamException and no partial
			// dictionary is returned.
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroTrialLevel> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHeroTrialLevel>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHeroTrialLevel value;
		
					value = ConfHeroTrialLevelSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroTrialLevel> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				// The count is written before any entry so Read knows how many pairs to take.
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHeroTrialLevelSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
