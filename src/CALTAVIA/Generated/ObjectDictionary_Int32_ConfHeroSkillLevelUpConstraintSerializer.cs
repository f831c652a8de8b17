/*
 * Serializes an integer-keyed dictionary of ConfHeroSkillLevelUpConstraint values in a fixed
 * binary layout: a bool saying whether the dictionary exists, an Int32 entry count, then key and
 * value pairs. Each value is delegated to ConfHeroSkillLevelUpConstraintSerializer. Read must
 * consume fields in exactly the order Write emits them, or every later field in the stream is
 * misread.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroSkillLevelUpConstraintSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfHeroSkillLevelUpConstraintSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHeroSkillLevelUpConstraintSerializer.Write(writer, (ObjectDictionary<int, ConfHeroSkillLevelUpConstraint>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroSkillLevelUpConstraint> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroSkillLevelUpConstraint> r = null;
			{
				int length = o.ReadInt32();
				// The count also presizes the dictionary; a count of zero yields an empty
				// dictionary, not null, so empty and absent stay distinct.
				r = new ObjectDictionary<int, ConfHeroSkillLevelUpConstraint>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHeroSkillLevelUpConstraint value;
		
					value = ConfHeroSkillLevelUpConstraintSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroSkillLevelUpConstraint> d)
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
	
					ConfHeroSkillLevelUpConstraintSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
