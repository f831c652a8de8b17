/*
 * Reads and writes an integer-keyed dictionary of ConfHeroSkillLevelUp values as a bool presence
 * flag, an Int32 count, and that many key-then-value pairs, delegating each value to
 * ConfHeroSkillLevelUpSerializer. The interface members wrap the static pair so the dictionary can
 * be handled through an untyped IConfigSerializer.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroSkillLevelUpSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfHeroSkillLevelUpSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// A null argument survives the cast and is written as a lone false flag; an object of
			// another type throws InvalidCastException.
			ObjectDictionary_Int32_ConfHeroSkillLevelUpSerializer.Write(writer, (ObjectDictionary<int, ConfHeroSkillLevelUp>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroSkillLevelUp> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroSkillLevelUp> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHeroSkillLevelUp>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHeroSkillLevelUp value;
		
					// Each value is read right after its key, matching the order Write emits.
					value = ConfHeroSkillLevelUpSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroSkillLevelUp> d)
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
	
					ConfHeroSkillLevelUpSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
