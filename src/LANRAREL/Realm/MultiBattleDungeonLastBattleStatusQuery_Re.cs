/*
 * Defines the reply message with protocol type 20120, which carries a battle id, a status byte and
 * a list of GCostOrBonusResult rewards. MarshalField and UnmarshalField are called with one field
 * name at a time. Each reads or writes only that field on the given OctetsStream and returns false
 * for a name it does not know. AppendTo renders the message as braced text after its type and
 * serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonLastBattleStatusQuery_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 20120;
		public long  battleId = 0;
		public byte  status = 0;
		public List<GCostOrBonusResult>  reward =  new List<GCostOrBonusResult>();
		public MultiBattleDungeonLastBattleStatusQuery_Re() : base (PROTOCOL_TYPE, 128) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "battleId") {
				__os__.marshal(battleId);
				return true;
			}
			if (fieldName == "status") {
				__os__.marshal(status);
				return true;
			}
			if (fieldName == "reward") {
				if (reward != null) {
				// The list is written as a compact count followed by the elements in order. A null
				// list is written as count 0, so it reads back as an empty list rather than null.
				__os__.compact_uint32((uint)reward.Count);
					for (int __i = 0; __i < reward.Count; ++__i)
						__os__.marshal(reward[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "battleId") {
				battleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "status") {
				status = __os__.unmarshal_byte();
				return true;
			}
			if (fieldName == "reward") {
				uint __i1 = __os__.uncompact_uint32();
				reward = new List<GCostOrBonusResult>((int)__i1);
					for (uint __i = 0; __i < __i1; ++__i) {
						GCostOrBonusResult __v = new GCostOrBonusResult();
						__v = (GCostOrBonusResult)__os__.unmarshal(__v);
						reward.Add(__v);
					}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonLastBattleStatusQuery_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",battleId:").Append(battleId);
			sb.Append(",status:").Append(status);
			sb.Append(",reward:");
			if (reward != null) {
				sb.Append('[');
				for (int __i = 0; __i < reward.Count; ++__i) {
					// Commas go only between elements, so two rewards print as "[a,b]" and an
					// empty list as "[]".
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, reward[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
