/*
 * Protocol message of type 21007 mirroring FactionBossChapterOpenWeekAndDifficultySet field for
 * field, with two ints, how and week, moved through OctetsStream by string key and printed after
 * type and serial.
 */
namespace LANRAREL.Realm
{
	public class FactionBossChapterOpenWeekAndDifficultySet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21007;

		//value
		public int how = 0;
		public int week = 0;

		public FactionBossChapterOpenWeekAndDifficultySet_Re() : base(PROTOCOL_TYPE, 1024)
		{
		}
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
		/// <summary>
		/// Keys must match those in MarshalField; a name handled on one side but not the other
		/// leaves that field unread and at its default of 0.
		/// </summary>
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
			sb.Append("{FactionBossChapterOpenWeekAndDifficultySet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",how:").Append(how);
			sb.Append(",week:").Append(week);
			sb.Append("}}");
			return sb;
		}

	}

}
