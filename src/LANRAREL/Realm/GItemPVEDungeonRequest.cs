/*
 * Carries a single int, itemId, which is written and read by field name through an OctetsStream
 * and printed by AppendTo.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GItemPVEDungeonRequest : LANRAREL.Common.MarshalData
	{

		public int itemId = 0;

		public GItemPVEDungeonRequest()
		{
		}


		public override int GetDataType()
		{
			return 237;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "itemId")
			{
				__os__.marshal(itemId);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads an int into itemId only for that exact name; any other name returns false and
		/// leaves the stream untouched.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "itemId")
			{
				itemId = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemPVEDungeonRequest:{") ;
			sb.Append("itemId:").Append(itemId);
			sb.Append("}}");
		
			return sb;
		}
	}
}
