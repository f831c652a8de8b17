/*
 * Describes a shop: an int type, two 64-bit times, an int refresh_count, and a list of GShopItem.
 * Each value is serialized by field name through an OctetsStream. The list is written as a compact
 * count followed by each item through the object overload, and read back into a new list of fresh
 * items. AppendTo renders scalars directly and the items in brackets, or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{

namespace Realm
{
	public class GShop : LANRAREL.Common.MarshalData
	{
		public int type = 0;
		/// <summary>
		/// Both time fields are long and are read with unmarshal_long, while type and refresh_count
		/// use the int encoding.
		/// </summary>
		public long refresh_time = 0;
		public long reset_refresh_count_time = 0;
		public int refresh_count = 0;
		/// <summary>
		/// Starts empty, and UnmarshalField replaces it with a new list on each read.
		/// </summary>
		public List<GShopItem> items = new List<GShopItem>();
		public GShop()
		{
		}

		public override int GetDataType() { return 35; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "type")
			{
				__os__.marshal(type);
				return true;
			}
			else if (fieldName == "refresh_time")
			{
				__os__.marshal(refresh_time);
				return true;
			}
			else if (fieldName == "reset_refresh_count_time")
			{
				__os__.marshal(reset_refresh_count_time);
				return true;
			}
			else if (fieldName == "refresh_count")
			{
				__os__.marshal(refresh_count);
				return true;
			}
			else if (fieldName == "items")
			{
				// A null list is written as count 0, the same as an empty one, so it returns as an
				// empty list after a round trip.
				if (items != null)
				{
					// The count prefix tells UnmarshalField how many items to read back.
					__os__.compact_uint32((uint)items.Count);
					for (int i = 0; i < items.Count; i++)
					{
						__os__.marshal(items[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "type")
			{
				type = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "refresh_time")
			{
				refresh_time = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "reset_refresh_count_time")
			{
				reset_refresh_count_time = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "refresh_count")
			{
				refresh_count = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "items")
			{
				// Reads the compact count, then that many items in order. A count of 0 leaves an
				// empty list.
				uint _sz_ = __os__.uncompact_uint32();
				items = new List<GShopItem>((int)_sz_);
				GShopItem _v_ = new GShopItem();
				for (uint _i_ = 0; _i_ < _sz_; _i_++)
				{
					// A new GShopItem is made for every entry, so no two list slots share one
					// object.
					_v_ = new GShopItem();
					_v_ = (LANRAREL.Realm.GShopItem)__os__.unmarshal(_v_);
					items.Add(_v_);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GShop:{");
			sb.Append("type:").Append(type);
			sb.Append(",refresh_time:").Append(refresh_time);
			sb.Append(",reset_refresh_count_time:").Append(reset_refresh_count_time);
			sb.Append(",refresh_count:").Append(refresh_count);
			sb.Append(",items:");
			// A null list prints null and an empty one prints [], with items separated by commas,
			// such as [x,y] for two items.
			if (items != null)
			{
				sb.Append('[');
				for (int i = 0; i < items.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(items[i]);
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
}
