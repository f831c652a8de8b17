/*
 * Writes an int-keyed ObjectDictionary of ConfVIPInheritDirectlyAward as a presence flag, an Int32
 * count, and key/value pairs. Each value is encoded by
 * ConfVIPInheritDirectlyAwardSerializer.LuaWrite.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfVIPInheritDirectlyAwardSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfVIPInheritDirectlyAward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// A null dictionary yields only the false flag byte.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfVIPInheritDirectlyAwardSerializer.LuaWrite(o,d[_v_k]);
			}
		}
	}
}
