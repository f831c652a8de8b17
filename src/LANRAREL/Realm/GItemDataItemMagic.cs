/*
 * Wraps one int, level, which is written and read by field name through an OctetsStream and
 * printed by AppendTo.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GItemDataItemMagic : LANRAREL.Common.MarshalData
	{

		public int level = 0;

		public GItemDataItemMagic()
		{
		}


		public override int GetDataType()
		{
			return 18;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Handles only level; any other name returns false without touching the stream.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemDataItemMagic:{") ;
			sb.Append("level:").Append(level);
			sb.Append("}}");
		
			return sb;
		}
	}
}
