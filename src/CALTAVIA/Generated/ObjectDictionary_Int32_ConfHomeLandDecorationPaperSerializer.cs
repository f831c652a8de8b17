/*
 * Writes and reads an integer-keyed dictionary of ConfHomeLandDecorationPaper values in one
 * layout: a bool presence flag, an Int32 count, then each Int32 key followed by its value.
 * LuaWrite and Write produce the same header and key order, differing only in calling the element
 * serializer's LuaWrite or Write for values. The interface members forward to the static Read and
 * Write.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandDecorationPaperSerializer : IConfigSerializer
    {
		     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandDecorationPaper> d)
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
	
					ConfHomeLandDecorationPaperSerializer.LuaWrite (o, d[key]);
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
			return ObjectDictionary_Int32_ConfHomeLandDecorationPaperSerializer.Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// The cast passes a null object through as a null dictionary, which is written as one
			// false flag; a mismatched type throws InvalidCastException.
			ObjectDictionary_Int32_ConfHomeLandDecorationPaperSerializer.Write(writer, (ObjectDictionary<int, ConfHomeLandDecorationPaper>)o);
		}
		
		public static ObjectDictionary<int, ConfHomeLandDecorationPaper> Read(System.IO.BinaryReader o)
        {
			if (o.ReadBoolean() == false)
				return null;
	
			ObjectDictionary<int, ConfHomeLandDecorationPaper> r = null;
			{
				int length = o.ReadInt32();
				r = new ObjectDictionary<int, ConfHomeLandDecorationPaper>(length, Singleton<Int32EqualityComparer>.Instance);
				for (int i = 0; i < length; ++i)
				{
					int key;
		
					key = o.ReadInt32();
					
					ConfHomeLandDecorationPaper value;
		
					// Each value is decoded right after its key, matching Write.
					value = ConfHomeLandDecorationPaperSerializer.Read(o);
					r.Add(key, value);
				}
			}
			return r;
        }
		
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandDecorationPaper> d)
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
	
					ConfHomeLandDecorationPaperSerializer.Write (o, d[key]);
				}
			}
        }
    }

}
