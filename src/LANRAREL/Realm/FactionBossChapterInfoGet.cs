/*
 * Declares no fields: both field hooks return false for every name, and AppendTo prints only type
 * and serial.
 */
namespace LANRAREL.Realm
{
	public class FactionBossChapterInfoGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21000;

		public FactionBossChapterInfoGet() : base(PROTOCOL_TYPE, 1024)
		{
		}
		/// <summary>
		/// With no fields, every name is unhandled.
		/// </summary>
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossChapterInfoGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}

	}

}
