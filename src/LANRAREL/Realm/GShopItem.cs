/*
 * Carries one shop item entry: an id, a count and a limit flag. MarshalField and UnmarshalField
 * take a field name, match it against the same three names, and write or read only that one field
 * on the stream. Both return false for any other name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GShopItem : MarshalData
	{
		public int shop_item_id = 0;
		public int shop_item_count = 0;
		public bool item_count_limit = false;

		public GShopItem() {}


		public override int GetDataType()
		{
			// Fixed type code for this record. Each record type in this namespace returns a
			// different number.
			return 36;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "shop_item_id")
			{
				__os__.marshal(shop_item_id);
				return true;
			}
			else if (fieldName == "shop_item_count")
			{
				__os__.marshal(shop_item_count);
				return true;
			}
			else if (fieldName == "item_count_limit")
			{
				__os__.marshal(item_count_limit);
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "shop_item_id")
			{
				shop_item_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "shop_item_count")
			{
				shop_item_count = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "item_count_limit")
			{
				item_count_limit = __os__.unmarshal_bool();
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// For example, id 5, count 2 and flag true give
		/// "{GShopItem:{shop_item_id:5,shop_item_count:2,item_count_limit:True}}". The closing "}}"
		/// balances both opening braces.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GShopItem:");
			sb.Append("{");
			sb.Append("shop_item_id:").Append(shop_item_id);
			sb.Append(",");
			sb.Append("shop_item_count:").Append(shop_item_count);
			sb.Append(",");
			sb.Append("item_count_limit:").Append(item_count_limit);
			sb.Append("}}");
			return sb;
		}
	}
}
