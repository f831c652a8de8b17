/*
 * A message with no fields of its own. Both field hooks return false for every name, and AppendTo
 * prints only the type and serial. FarmStatusSync_Re uses the next type id, 19601.
 */
namespace LANRAREL.Realm
{
	// generate by ccodegen
	public class FarmStatusSync : LANRAREL.IO.Protocol // 农场同步
	{
		public const int PROTOCOL_TYPE = 19600;


		public FarmStatusSync() : base(LANRAREL.Realm.FarmStatusSync.PROTOCOL_TYPE, 1024)
		{
		}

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
			sb.Append("{FarmStatusSync:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
