/*
 * Writes an int-keyed ObjectDictionary of ConfVIPInheritLevelAward as a presence flag, an Int32
 * count, and key/value pairs, with values from ConfVIPInheritLevelAwardSerializer.LuaWrite.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfVIPInheritLevelAwardSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfVIPInheritLevelAward> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// The key precedes each value; entries follow the order of d.Keys.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfVIPInheritLevelAwardSerializer.LuaWrite(o,d[_v_k]);
			}
		}
	}
}
