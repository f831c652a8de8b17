/*
 * Request message with three int fields, chapterid, level and index, each written and read as an
 * int under its own name. MarshalField and UnmarshalField test the name against the three in turn
 * and return false for any other. AppendTo prints the three in that same order.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonQualityRewardGet : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21563;
		public int chapterid = 0;
		public int level = 0;
		public int index = 0;
		public FactionRoutineDungeonQualityRewardGet() : base(21563, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterid")
			{
				__os__.marshal(chapterid);
				return true;
			}
			else if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			else if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
			// An unmatched name falls through to false and leaves the stream untouched.
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterid")
			{
				chapterid = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonQualityRewardGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",chapterid:").Append(chapterid);
			sb.Append(",level:").Append(level);
			// With chapterid 2, level 1 and index 0, the text ends ,chapterid:2,level:1,index:0}}.
			sb.Append(",index:").Append(index);
			sb.Append("}}");
			return sb;
		}
	}

}
