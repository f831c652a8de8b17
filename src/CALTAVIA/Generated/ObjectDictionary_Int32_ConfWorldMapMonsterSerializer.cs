/*
 * Converts an int-keyed ObjectDictionary of ConfWorldMapMonster to and from a binary stream. The
 * stream holds a presence flag, an Int32 count, then each key and its value as encoded by
 * ConfWorldMapMonsterSerializer. The interface members delegate to the static Read and Write,
 * which must remain symmetric.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWorldMapMonsterSerializer:IConfigSerializer
    {
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// No per-field descriptions are offered for this dictionary.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    Write(writer, (ObjectDictionary<int, ConfWorldMapMonster>) o);
		}
        
		public static ObjectDictionary<int, ConfWorldMapMonster> Read(System.IO.BinaryReader o)
		{
			// A false flag means Write saw null; one byte is consumed and null is returned.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfWorldMapMonster> v = null ;
			int v_count = o.ReadInt32();
			// The dictionary is presized to the stored count.
			v = new ObjectDictionary<int, ConfWorldMapMonster>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfWorldMapMonster _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfWorldMapMonsterSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorldMapMonster> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// For one entry, the stream is true, 1, the key, then its encoded value.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorldMapMonsterSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
