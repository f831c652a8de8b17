/*
 * Holds a bonus as an int type and a long count. Both field methods match the same two names with
 * matching types and return false for any other.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSpecificalBonus : MarshalData
	{
		public int type = 0;
		/// <summary>
		/// A long, written with marshal(long) and read with unmarshal_long.
		/// </summary>
		public long count = (long)0;

		public GSpecificalBonus() {}


		public override int GetDataType()
		{
			return 46;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "type")
			{
				__os__.marshal(type);
				return true;
			}
			else if (fieldName == "count")
			{
				__os__.marshal(count);
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "type")
			{
				type = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "count")
			{
				// Must stay a long read to match the long write of count.
				count = __os__.unmarshal_long();
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// For example, type 2 and count 500 give "{GSpecificalBonus:{type:2,count:500}}".
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSpecificalBonus:");
			sb.Append("{");
			sb.Append("type:").Append(type);
			sb.Append(",");
			sb.Append("count:").Append(count);
			sb.Append("}}");
			return sb;
		}
	}
}
