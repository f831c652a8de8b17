/*
 * Converts an integer-keyed dictionary of ConfHeroSkillLeveUpCost values to and from a binary
 * stream. The layout is a presence flag, an Int32 count, then each Int32 key immediately followed
 * by the bytes ConfHeroSkillLeveUpCostSerializer produces for its value. The static Read and Write
 * do the work and mirror each other step for step. The IConfigSerializer members only forward to
 * them.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroSkillLeveUpCostSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfHeroSkillLeveUpCostSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHeroSkillLeveUpCostSerializer.Write(writer, (ObjectDictionary<int, ConfHeroSkillLeveUpCost>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroSkillLeveUpCost> Read(System.IO.BinaryReader o)
        {
			// A false flag stands for a null dictionary, so null is returned and no count or
			// entries are consumed.
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroSkillLeveUpCost> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHeroSkillLeveUpCost>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHeroSkillLeveUpCost value;
		
					value = ConfHeroSkillLeveUpCostSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroSkillLeveUpCost> d)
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
	
					ConfHeroSkillLeveUpCostSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
