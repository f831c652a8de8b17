/*
 * Request message carrying a single int, chapterid. MarshalField writes it and UnmarshalField
 * reads it back as an int when asked for that field name, and AppendTo renders it as text.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonFirstClearRewardGet : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21561;
		public int chapterid = 0;
		public FactionRoutineDungeonFirstClearRewardGet() : base(21561, 1280)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterid")
			{
				__os__.marshal(chapterid);
				return true;
			}
			// Every name other than chapterid returns false, and the stream is left untouched.
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapterid")
			{
				chapterid = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonFirstClearRewardGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			// For chapterid 7 the text ends with ,chapterid:7}}.
			sb.Append(",chapterid:").Append(chapterid);
			sb.Append("}}");
			return sb;
		}
	}

}
