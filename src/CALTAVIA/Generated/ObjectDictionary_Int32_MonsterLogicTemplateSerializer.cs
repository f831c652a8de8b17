/*
 * Converts an int-keyed ObjectDictionary of Metadata.MonsterLogicTemplate to and from binary. The
 * stream carries a presence flag, an Int32 count, then key/value pairs, with each value handled by
 * MonsterLogicTemplateSerializer. The interface members forward to the static Read and Write,
 * which must stay symmetric.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_MonsterLogicTemplateSerializer:IConfigSerializer
    {
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// No per-field metadata is exposed for this dictionary.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    Write(writer, (ObjectDictionary<int, Metadata.MonsterLogicTemplate>) o);
		}
        
		public static ObjectDictionary<int, Metadata.MonsterLogicTemplate> Read(System.IO.BinaryReader o)
		{
			// A false flag returns null without consuming a count.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, Metadata.MonsterLogicTemplate> v = null ;
			int v_count = o.ReadInt32();
			// Presized to the stored count; count 0 returns an empty dictionary rather than null.
			v = new ObjectDictionary<int, Metadata.MonsterLogicTemplate>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					Metadata.MonsterLogicTemplate _v_val;
					_v_key = o.ReadInt32();
					_v_val = MonsterLogicTemplateSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, Metadata.MonsterLogicTemplate> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Key first, then value, in d.Keys order.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				MonsterLogicTemplateSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
