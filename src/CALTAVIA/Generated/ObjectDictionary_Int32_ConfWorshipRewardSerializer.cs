/*
 * Serializes an int-keyed ObjectDictionary of ConfWorshipReward with a shared framing: presence
 * flag, Int32 count, then key/value pairs. LuaWrite encodes values via
 * ConfWorshipRewardSerializer.LuaWrite, while Write uses ConfWorshipRewardSerializer.Write. Read
 * reverses only Write, and the explicit IConfigSerializer members cast and forward to these
 * statics.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWorshipRewardSerializer:IConfigSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorshipReward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// Returns once the false flag is written; counting a null dictionary would throw.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorshipRewardSerializer.LuaWrite(o,d[_v_k]);
			}
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// Returns null; this serializer lists no fields.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    Write(writer, (ObjectDictionary<int, ConfWorshipReward>) o);
		}
        
		public static ObjectDictionary<int, ConfWorshipReward> Read(System.IO.BinaryReader o)
		{
			// A false flag yields null and reads nothing further.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfWorshipReward> v = null ;
			int v_count = o.ReadInt32();
			// Capacity follows the stored count; count 0 gives an empty dictionary.
			v = new ObjectDictionary<int, ConfWorshipReward>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfWorshipReward _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfWorshipRewardSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorshipReward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Key, then value, for every entry. Any drift between the element Read and Write would
			// misplace all later keys.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorshipRewardSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
