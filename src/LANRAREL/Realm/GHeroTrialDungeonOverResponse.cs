/*
 * Wraps a single bool, critical, for transport through a stream by field name. AppendTo prints it
 * through StringBuilder.Append, which renders True or False.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GHeroTrialDungeonOverResponse : LANRAREL.Common.MarshalData
	{

		public bool critical = false;

		public GHeroTrialDungeonOverResponse()
		{
		}


		public override int GetDataType()
		{
			return 212;
		}

		/// <summary>
		/// Only the name critical is handled; any other name returns false and writes nothing.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "critical")
			{
				__os__.marshal(critical);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "critical")
			{
				critical = __os__.unmarshal_bool();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GHeroTrialDungeonOverResponse:{") ;
			sb.Append("critical:").Append(critical);
			sb.Append("}}");
		
			return sb;
		}
	}
}
