/*
 * Serializes an int-keyed ObjectDictionary of ConfWorldBossLevelReward. Two writers share one
 * framing: a boolean presence flag, an Int32 count, then each key followed by its value. LuaWrite
 * delegates each value to ConfWorldBossLevelRewardSerializer.LuaWrite, and Write delegates to
 * ConfWorldBossLevelRewardSerializer.Write. Read consumes the Write layout, and the interface
 * members forward to Write and Read.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWorldBossLevelRewardSerializer:IConfigSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorldBossLevelReward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// Stops after the false flag; the later d.Count would otherwise throw on null.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorldBossLevelRewardSerializer.LuaWrite(o,d[_v_k]);
			}
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// Returns null: no field list is described for this dictionary.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    // Casts the untyped value; any other type raises InvalidCastException.
		    Write(writer, (ObjectDictionary<int, ConfWorldBossLevelReward>) o);
		}
        
		public static ObjectDictionary<int, ConfWorldBossLevelReward> Read(System.IO.BinaryReader o)
		{
			// Mirrors the flag from Write: false returns null, true continues to the count.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfWorldBossLevelReward> v = null ;
			int v_count = o.ReadInt32();
			// A zero count produces an empty dictionary, which stays distinct from the null case.
			v = new ObjectDictionary<int, ConfWorldBossLevelReward>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfWorldBossLevelReward _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfWorldBossLevelRewardSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWorldBossLevelReward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Each key is written just before its value. Two entries take 5 header bytes plus two
			// 4-byte keys and their encoded values.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWorldBossLevelRewardSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
