/*
 * Stores an int remain_use_count and a long last_begin_time, moves them by field name through an
 * OctetsStream, and prints both with AppendTo.
 */
using System.Text;


namespace LANRAREL.Realm
{
	public class GItemDataChangeCard : LANRAREL.Common.MarshalData
	{

		public int remain_use_count = 0;
		public long last_begin_time = 0;

		public GItemDataChangeCard()
		{
		}


		public override int GetDataType()
		{
			return 21;
		}

		/// <summary>
		/// Writes the named field and returns true, or returns false if the name is neither of the
		/// two fields.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{			
			if (fieldName == "remain_use_count")
			{
				__os__.marshal(remain_use_count);
				return true;
			}
			if (fieldName == "last_begin_time")
			{
				__os__.marshal(last_begin_time);
				return true;
			}
			return false;
		}

		/// <summary>
		/// remain_use_count is read as an int and last_begin_time as a long, matching the writes.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "remain_use_count")
			{
				remain_use_count = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "last_begin_time")
			{
				last_begin_time = __os__.unmarshal_long();
				return true;
			}
			return false;			
		}

	
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GItemDataChangeCard:{") ;
			sb.Append("remain_use_count:").Append(remain_use_count);
			sb.Append(",last_begin_time:").Append(last_begin_time);
			sb.Append("}}");
		
			return sb;
		}
	}
}
