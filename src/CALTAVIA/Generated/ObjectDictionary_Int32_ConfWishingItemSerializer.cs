/*
 * Writes an int-keyed ObjectDictionary of ConfWishingItem: a presence flag, an Int32 count, then
 * key/value pairs. Values are encoded by ConfWishingItemSerializer.LuaWrite.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWishingItemSerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWishingItem> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			// A null dictionary stops after the false flag.
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWishingItemSerializer.LuaWrite(o,d[_v_k]);
			}
		}
	}
}
