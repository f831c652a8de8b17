/*
 * Protocol message of type 21006 with two int fields, how and week, each encoded and decoded as an
 * int under its own key; FactionBossChapterOpenWeekAndDifficultySet_Re (21007) has the same two
 * fields and layout.
 */
namespace LANRAREL.Realm
{
	public class FactionBossChapterOpenWeekAndDifficultySet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21006;

		//value
		public int how = 0;
		public int week = 0;

		public FactionBossChapterOpenWeekAndDifficultySet() : base(PROTOCOL_TYPE, 1024)
		{
		}
		/// <summary>
		/// Each call handles one key: true means the field was written, false that the name matches
		/// no field here.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "how")
			{
				__os__.marshal(how);
				return true;
			}
			if (fieldName == "week")
			{
				__os__.marshal(week);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "how")
			{
				how = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "week")
			{
				week = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossChapterOpenWeekAndDifficultySet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",how:").Append(how);
			sb.Append(",week:").Append(week);
			sb.Append("}}");
			return sb;
		}

	}

}
