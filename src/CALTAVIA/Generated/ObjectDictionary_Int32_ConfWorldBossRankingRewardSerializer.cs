/*
 * Converts an int-keyed ObjectDictionary of ConfWorldBossRankingReward to and from bytes. The
 * layout is a presence flag, an Int32 count, then key/value pairs. LuaWrite and Write share this
 * framing but hand values to different ConfWorldBossRankingRewardSerializer methods. Only Write
 * has a matching Read, and IConfigSerializer callers reach both through the explicit members.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWorldBossRankingRewardSerializer:IConfigSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorldBossRankingReward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// A null dictionary produces one false byte and nothing else.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorldBossRankingRewardSerializer.LuaWrite(o,d[_v_k]);
			}
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// No field metadata is supplied here.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    // A wrong runtime type fails at this cast with InvalidCastException.
		    Write(writer, (ObjectDictionary<int, ConfWorldBossRankingReward>) o);
		}
        
		public static ObjectDictionary<int, ConfWorldBossRankingReward> Read(System.IO.BinaryReader o)
		{
			// Returns null when the flag byte is false, without reading a count.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfWorldBossRankingReward> v = null ;
			int v_count = o.ReadInt32();
			// The capacity comes from the stored count; an empty dictionary arrives as count 0 and
			// returns empty, not null.
			v = new ObjectDictionary<int, ConfWorldBossRankingReward>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfWorldBossRankingReward _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfWorldBossRankingRewardSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorldBossRankingReward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Keys precede values so that Read can take an Int32 and then call the element reader.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorldBossRankingRewardSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
