/*
 * Holds a faction member's hierarchy and contribution value as ints, and a last-join time as a
 * long. Each field method handles exactly these three names and returns false for any other.
 * AppendTo prints them in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleFactionMember : MarshalData
	{
		public int hierarchy = 0;
		public int contribute_value = 0;
		/// <summary>
		/// This is the only long field here. It is written with marshal(long) and read with
		/// unmarshal_long.
		/// </summary>
		public long last_join_time = (long)0;

		public GSimpleFactionMember() {}


		public override int GetDataType()
		{
			return 96;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "hierarchy")
			{
				__os__.marshal(hierarchy);
				return true;
			}
			else if (fieldName == "contribute_value")
			{
				__os__.marshal(contribute_value);
				return true;
			}
			else if (fieldName == "last_join_time")
			{
				__os__.marshal(last_join_time);
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Reads must use the same type per name as MarshalField writes, or the stream falls out of
		/// step.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "hierarchy")
			{
				hierarchy = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "contribute_value")
			{
				contribute_value = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "last_join_time")
			{
				last_join_time = __os__.unmarshal_long();
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// For example, hierarchy 2, contribute_value 40 and last_join_time 0 give
		/// "{GSimpleFactionMember:{hierarchy:2,contribute_value:40,last_join_time:0}}".
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleFactionMember:");
			sb.Append("{");
			sb.Append("hierarchy:").Append(hierarchy);
			sb.Append(",");
			sb.Append("contribute_value:").Append(contribute_value);
			sb.Append(",");
			sb.Append("last_join_time:").Append(last_join_time);
			sb.Append("}}");
			return sb;
		}
	}
}
