/*
 * Request that carries the list of shop types to refresh. The list is encoded as a compact
 * unsigned count followed by each int. A null list is sent as count zero, and decoding always
 * produces a new list.
 */
namespace LANRAREL.Realm
{

using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RefreshShopItemCount : Protocol
{
	public const int PROTOCOL_TYPE = 10156;

	
	//客户端申请刷新的商店类型列表
	public List<int> shop_types = new List<int>();

	public RefreshShopItemCount() : base(PROTOCOL_TYPE, 1024)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shop_types")
		{
			// A null list still writes a count (zero), so the reader's layout stays the same.
			if (shop_types != null)
			{
				// Example: shop_types [1, 4] is written as count 2, then int 1, then int 4.
				__os__.compact_uint32((uint)shop_types.Count);
				for (int i = 0; i < shop_types.Count; ++i)
					__os__.marshal(shop_types[i]);
			}
			else
			{
				__os__.compact_uint32((uint)0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shop_types")
		{
			uint __len__ = __os__.uncompact_uint32();
			// The decoded count sizes a new list that replaces the current one. Zero gives an
			// empty list, never null.
			shop_types = new List<int>((int)__len__);
			for (uint i = 0; i < __len__; ++i)
			{
				int __v__ = 0;
				__v__ = __os__.unmarshal_int();
				shop_types.Add(__v__);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RefreshShopItemCount:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",shop_types:");
		// Ints are printed directly inside brackets, e.g. "[1,4]". A null list prints "null".
		if (shop_types != null)
		{
			sb.Append('[');
			for (int __i__ = 0; __i__ < shop_types.Count; ++__i__)
			{
				if (__i__ != 0)
					sb.Append(',');
				sb.Append(shop_types[__i__]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
}
}
