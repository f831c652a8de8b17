/*
 * Holds a long role_uuid and two ints, assist_status and level_id, and moves each to and from an
 * OctetsStream by exact field name. AppendTo produces a readable dump of all three, and each field
 * is read with the same width it is written with.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GHeroTrialAssistInfo : LANRAREL.Common.MarshalData
	{

		public long role_uuid = 0;
		public int assist_status = 0;
		public int level_id = 0;

		public GHeroTrialAssistInfo()
		{
		}


		public override int GetDataType()
		{
			return 11624;
		}

		/// <summary>
		/// Returns true after writing a known field and false for any other name.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "role_uuid")
			{
				__os__.marshal(role_uuid);
				return true;
			}
			if (fieldName == "assist_status")
			{
				__os__.marshal(assist_status);
				return true;
			}
			if (fieldName == "level_id")
			{
				__os__.marshal(level_id);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each read must match the width used when writing: a long for role_uuid and ints for the
		/// other two.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "role_uuid")
			{
				role_uuid = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "assist_status")
			{
				assist_status = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "level_id")
			{
				level_id = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GHeroTrialAssistInfo:{") ;
			sb.Append("role_uuid:").Append(role_uuid);
			sb.Append(",assist_status:").Append(assist_status);
			sb.Append(",level_id:").Append(level_id);
			sb.Append("}}");
		
			return sb;
		}
	}
}
