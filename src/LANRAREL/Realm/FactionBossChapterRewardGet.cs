/*
 * Protocol message of type 21002 carrying a single int, chapter; its counterpart by name,
 * FactionBossChapterRewardGet_Re (21003), echoes the chapter alongside a reward list.
 */
namespace LANRAREL.Realm
{
	public class FactionBossChapterRewardGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21002;

		//value
		public int chapter = 0;

		public FactionBossChapterRewardGet() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapter")
			{
				__os__.marshal(chapter);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Any key other than "chapter" is left unhandled and returns false.
		/// </summary>
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "chapter")
			{
				chapter = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossChapterRewardGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",chapter:").Append(chapter);
			sb.Append("}}");
			return sb;
		}

	}

}
