/*
 * Holds a long opponent_id and three ints, invasion_id, robot_id and career, and moves each to or
 * from an OctetsStream by exact field name. AppendTo writes them as text in declaration order.
 * Writing and reading must agree on whether each field is a long or an int.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GInvader : LANRAREL.Common.MarshalData
	{

		public long opponent_id = 0;
		public int invasion_id = 0;
		public int robot_id = 0;
		public int career = 0;

		public GInvader()
		{
		}


		public override int GetDataType()
		{
			return 156;
		}

		/// <summary>
		/// Returns true once the named field is written; an unknown name falls through to false.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "opponent_id")
			{
				__os__.marshal(opponent_id);
				return true;
			}
			if (fieldName == "invasion_id")
			{
				__os__.marshal(invasion_id);
				return true;
			}
			if (fieldName == "robot_id")
			{
				__os__.marshal(robot_id);
				return true;
			}
			if (fieldName == "career")
			{
				__os__.marshal(career);
				return true;
			}
			return false;
		}

		/// <summary>
		/// opponent_id is the only field read as a long; the other three are read as ints.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "opponent_id")
			{
				opponent_id = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "invasion_id")
			{
				invasion_id = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "robot_id")
			{
				robot_id = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "career")
			{
				career = __os__.unmarshal_int();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GInvader:{") ;
			sb.Append("opponent_id:").Append(opponent_id);
			sb.Append(",invasion_id:").Append(invasion_id);
			sb.Append(",robot_id:").Append(robot_id);
			sb.Append(",career:").Append(career);
			sb.Append("}}");
		
			return sb;
		}
	}
}
