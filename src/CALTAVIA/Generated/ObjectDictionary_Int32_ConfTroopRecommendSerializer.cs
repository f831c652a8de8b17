/*
 * Converts an int-keyed ObjectDictionary of ConfTroopRecommend to and from a binary stream. The
 * stream holds a presence flag, an Int32 count, and then each key followed by its value as encoded
 * by ConfTroopRecommendSerializer. The IConfigSerializer members forward to the static Read and
 * Write, so those two must stay mirror images.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfTroopRecommendSerializer:IConfigSerializer
    {
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// Returns null: no per-field descriptions are offered for this dictionary type.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    Write(writer, (ObjectDictionary<int, ConfTroopRecommend>) o);
		}
        
		public static ObjectDictionary<int, ConfTroopRecommend> Read(System.IO.BinaryReader o)
		{
			// A false flag, which Write emits for a null dictionary, returns null without reading
			// a count.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfTroopRecommend> v = null ;
			int v_count = o.ReadInt32();
			// The stored count presizes the dictionary, and the loop reads exactly that many
			// pairs.
			v = new ObjectDictionary<int, ConfTroopRecommend>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfTroopRecommend _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfTroopRecommendSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfTroopRecommend> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Each key goes before its value, the order Read expects. Two entries give: true, 2,
			// key, value, key, value.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfTroopRecommendSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
