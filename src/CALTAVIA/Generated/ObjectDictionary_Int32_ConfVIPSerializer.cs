/*
 * Serializes an int-keyed ObjectDictionary of ConfVIP in two layouts that share the same framing:
 * presence flag, Int32 count, then key/value pairs. LuaWrite and Write differ only in which
 * ConfVIPSerializer method encodes each value. Read undoes Write alone, and the interface members
 * route through Write and Read.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfVIPSerializer:IConfigSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfVIP> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// Without this return, d.Count would be dereferenced on null after the false flag is
			// written.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfVIPSerializer.LuaWrite(o,d[_v_k]);
			}
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// No field metadata is exposed for the dictionary itself.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    Write(writer, (ObjectDictionary<int, ConfVIP>) o);
		}
        
		public static ObjectDictionary<int, ConfVIP> Read(System.IO.BinaryReader o)
		{
			// Reads the one-byte flag; false means the dictionary was null.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfVIP> v = null ;
			int v_count = o.ReadInt32();
			// An empty dictionary is stored as true then 0, so this yields an empty dictionary,
			// not null.
			v = new ObjectDictionary<int, ConfVIP>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfVIP _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfVIPSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfVIP> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Keys and values interleave. A mismatch between ConfVIPSerializer.Read and Write
			// would misalign every later key.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfVIPSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
