/*
 * Reply that carries a list of GShop structures. It uses the same layout as the request: a compact
 * count, then each shop marshalled as a nested structure. A null list goes out as count zero and
 * is read back as an empty list.
 */
namespace LANRAREL.Realm
{

using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RefreshShopItemCount_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10157;

	
	public List<GShop> shops = new List<GShop>(); 

	public RefreshShopItemCount_Re() : base(PROTOCOL_TYPE, 10240)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shops")
		{
			if (shops != null)
			{
				// The count written here is what the reader loops on, so it must equal the number
				// of shops written after it.
				__os__.compact_uint32((uint)shops.Count);
				for (int i = 0; i < shops.Count; ++i)
					__os__.marshal(shops[i]);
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
		if (fieldName == "shops")
		{
			uint __len__ = __os__.uncompact_uint32();
			// The existing list is replaced, not added to. Its capacity comes from the decoded
			// count.
			shops = new List<GShop>((int)__len__);
			for (uint i = 0; i < __len__; ++i)
			{
				GShop __v__ = new GShop();
				// Each element starts as a new GShop that unmarshal fills in. The returned object
				// is cast and added.
				__v__ = (GShop)__os__.unmarshal(__v__);
				shops.Add(__v__);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RefreshShopItemCount_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",shops:");
		// A null list prints "null" and an empty one prints "[]". Each shop is printed through
		// AppendEx.
		if (shops != null)
		{
			sb.Append('[');
			for (int __i__ = 0; __i__ < shops.Count; ++__i__)
			{
				if (__i__ != 0)
					sb.Append(',');
				ProtocolExtension.AppendEx(sb, (MarshalData)shops[__i__]);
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
