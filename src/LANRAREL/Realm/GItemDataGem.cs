/*
 * Holds an int level and a long exp, moves them by name through an OctetsStream, and prints both
 * with AppendTo.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GItemDataGem : LANRAREL.Common.MarshalData
	{

		public int level = 0;
		public long exp = 0;	

		public GItemDataGem()
		{
		}


		public override int GetDataType()
		{
			return 22;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			if (fieldName == "exp")
			{
				__os__.marshal(exp);
				return true;
			}
			return false;
		}

		/// <summary>
		/// level is read as an int and exp as a long, the same widths used when writing; any other
		/// name returns false.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "exp")
			{
				exp = __os__.unmarshal_long();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemDataGem:{") ;
			sb.Append("level:").Append(level);
			sb.Append(",exp:").Append(exp);
			sb.Append("}}");
		
			return sb;
		}
	}
}
