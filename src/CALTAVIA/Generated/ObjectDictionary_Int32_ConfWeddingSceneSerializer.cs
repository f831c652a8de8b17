/*
 * Reads and writes int-keyed ObjectDictionary collections of ConfWeddingScene. Every form starts
 * with a presence flag and an Int32 count, followed by key/value pairs. LuaWrite encodes values
 * through ConfWeddingSceneSerializer.LuaWrite, while Write encodes them through
 * ConfWeddingSceneSerializer.Write. Read parses only the Write form, and the explicit
 * IConfigSerializer members cast and forward to Write and Read.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWeddingSceneSerializer:IConfigSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWeddingScene> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// Debug.Assert only reports the null; this check is what keeps the loop from running.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWeddingSceneSerializer.LuaWrite(o,d[_v_k]);
			}
		}
		
		public ConfigFieldInfo[] Fields
		{
			get
			{
				// Returns null for this dictionary serializer.
				return null;
			}
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
		    // The cast throws InvalidCastException if o is not this dictionary type; a null o
		    // passes through.
		    Write(writer, (ObjectDictionary<int, ConfWeddingScene>) o);
		}
        
		public static ObjectDictionary<int, ConfWeddingScene> Read(System.IO.BinaryReader o)
		{
			// A false flag ends the read here, consuming one byte.
			if(!o.ReadBoolean()) return null ;
			ObjectDictionary<int, ConfWeddingScene> v = null ;
			int v_count = o.ReadInt32();
			// The count from the stream sets the initial capacity; keys use the singleton Int32
			// comparer.
			v = new ObjectDictionary<int, ConfWeddingScene>(v_count, Singleton<Int32EqualityComparer>.Instance);
			for(int i = 0; i < v_count; i++)
			{
				
					int _v_key;
					ConfWeddingScene _v_val;
					_v_key = o.ReadInt32();
					_v_val = ConfWeddingSceneSerializer.Read(o);
				v.Add(_v_key, _v_val);
			}
			return v;
		}

		public static void Write(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWeddingScene> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// With three entries, the stream is 1 + 4 bytes of header, then three 4-byte keys,
			// each followed by its encoded value.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWeddingSceneSerializer.Write(o,d[_v_k]);
			}
		}
	}
}
