/*
 * Defines message type 10606 with two ints, chapter and obtained_award_level; each hook maps those
 * names to an int write or read and declines others, and AppendTo prints both after type and
 * serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DungeonChapterGetAward : Protocol
	{
		public const int PROTOCOL_TYPE = 10606;

		public int chapter = 0;					// 章节
        public int obtained_award_level = 0;	// 章节奖励领取到了哪个level

		/// <summary>
		/// The same number appears as PROTOCOL_TYPE; the reply-named DungeonChapterGetAward_Re uses
		/// 10607.
		/// </summary>
		public DungeonChapterGetAward() : base(10606, 64) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "chapter") { __os__.marshal(chapter); return true; }
			else if (fieldName == "obtained_award_level") { __os__.marshal(obtained_award_level); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "chapter") { chapter = __os__.unmarshal_int(); return true; }
			else if (fieldName == "obtained_award_level") { obtained_award_level = __os__.unmarshal_int(); return true; }
			else return false;
		}
		/// <summary>
		/// For chapter 3 and obtained_award_level 2 the text reads
		/// {DungeonChapterGetAward:{type:10606,serial:S,chapter:3,obtained_award_level:2}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DungeonChapterGetAward:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",chapter:").Append(chapter);
			sb.Append(",obtained_award_level:").Append(obtained_award_level);
			sb.Append("}}");
			return sb;
		}
	}

}
