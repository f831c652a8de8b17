/*
 * Encodes an integer-keyed dictionary of ConfHeroTrialChapter values as a presence flag, an Int32
 * count and key-then-value pairs, delegating each value to ConfHeroTrialChapterSerializer, and
 * decodes it back in the same order. The IConfigSerializer members forward to the static Read and
 * Write, which can also be called directly with the typed dictionary.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroTrialChapterSerializer : IConfigSerializer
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
			return ObjectDictionary_Int32_ConfHeroTrialChapterSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			ObjectDictionary_Int32_ConfHeroTrialChapterSerializer.Write(writer, (ObjectDictionary<int, ConfHeroTrialChapter>)o);
		}
		
		public static ObjectDictionary<int, ConfHeroTrialChapter> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHeroTrialChapter> r = null;
			{
				int length = o.ReadInt32();
				// Int32 keys are compared with the shared Int32EqualityComparer instance, and the
				// count read above presizes the table.
				r = new ObjectDictionary<int, ConfHeroTrialChapter>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHeroTrialChapter value;
		
					value = ConfHeroTrialChapterSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHeroTrialChapter> d)
        {
			// For a null dictionary, this flag is the only thing written.
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHeroTrialChapterSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
