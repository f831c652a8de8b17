/*
 * Writes an int-keyed ObjectDictionary of ConfWishingBottleLottery as a flag, an Int32 count, and
 * key/value pairs. Values go through ConfWishingBottleLotterySerializer.LuaWrite.
 */
using System.Collections.Generic;
using CALTAVIA.Generated;
using Metadata;
using Debug = UnityEngine.Debug;


namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfWishingBottleLotterySerializer
    {
    
		public static void LuaWrite(System.IO.BinaryWriter o,ObjectDictionary<int, ConfWishingBottleLottery> d)
		{
			Debug.Assert(d!= null, "Dictionary can't be null, should configured as decorator null");
			o.Write(d != null);
			if(d == null) return;
			int v_count = d.Count;
			o.Write(v_count);
			// Each 4-byte key is written immediately before its value.
			foreach(int _v_k in d.Keys)
			{
				o.Write(_v_k);
				ConfWishingBottleLotterySerializer.LuaWrite(o,d[_v_k]);
			}
		}
	}
}
