/*
 * Query message carrying one long battle id. It is marshalled or unmarshalled under the name
 * battleId and printed after type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonLastBattleStatusQuery : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE=20119;
		/// <summary>
		/// Defaults to 0, so an unset id is sent as 0.
		/// </summary>
		public long battleId=0;
		public MultiBattleDungeonLastBattleStatusQuery() : base ( 20119, 128 )
		{
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="battleId"){
				__os__.marshal(battleId);
				return true;
			}else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName=="battleId"){
					// Reads a long to match the long marshal overload. Any other field name
					// returns false.
					battleId=__os__.unmarshal_long();
				return true;
			}else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonLastBattleStatusQuery:");
			sb.Append("{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",battleId:").Append(battleId);
			sb.Append("}}");
			return sb;
		}
	}
}
