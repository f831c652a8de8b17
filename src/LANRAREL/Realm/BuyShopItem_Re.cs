/*
 * Response holding a single GCostOrBonusResult, item_bonus. MarshalField writes it as one nested
 * record, and UnmarshalField reads it back through the stream and casts the result.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BuyShopItem_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10155;

		public GCostOrBonusResult item_bonus = new GCostOrBonusResult();
		public BuyShopItem_Re() : base(10155, 1024)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "item_bonus")
			{
				__os__.marshal(item_bonus);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "item_bonus")
			{
				// The current item_bonus object is passed to unmarshal, and the returned value,
				// cast to GCostOrBonusResult, replaces the field.
				item_bonus = (GCostOrBonusResult)__os__.unmarshal(item_bonus);
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BuyShopItem_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			
			sb.Append(",item_bonus:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, item_bonus);


			sb.Append("}}");			
			return sb;
		}		
	}
}
