/*
 * Request with four int fields, shop_type, id, count and roleLevel, each written and read by name
 * through the stream's int overloads. MarshalField and UnmarshalField return true when they handle
 * a name and false otherwise. AppendTo prints all four after the type and serial.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BuyShopItem : Protocol
	{
		public new const int PROTOCOL_TYPE = 10154;

		public int shop_type = 0;
		public int id = 0;
		public int count = 0;
		public int roleLevel = 0;
		public BuyShopItem() : base(10154, 1024)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Each scalar branch writes exactly one int. The matching UnmarshalField branch must
			// read the same type, or the values after it are misread.
			if (fieldName == "shop_type")
			{
				__os__.marshal(shop_type);
				return true;
			}

			if (fieldName == "id")
			{
				__os__.marshal(id);
				return true;
			}

			if (fieldName == "count")
			{
				__os__.marshal(count);
				return true;
			}

			if (fieldName == "roleLevel")
			{
				__os__.marshal(roleLevel);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "shop_type")
			{
				shop_type = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "id")
			{
				id = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "count")
			{
				count = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "roleLevel")
			{
				roleLevel = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BuyShopItem:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",shop_type:").Append(shop_type);
			sb.Append(",id:").Append(id);
			sb.Append(",count:").Append(count);
			sb.Append(",roleLevel:").Append(roleLevel);

			sb.Append("}}");			
			return sb;
		}		
	}
}
