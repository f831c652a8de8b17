/*
 * Defines message type 10600, carrying dungeonId, playType, fightPower, roleLevel, spirit, a
 * bit-flag field secretRequest, hireeId and extraData. Each hook maps the eight field names to a
 * write or read of matching type: ints for dungeonId, playType, roleLevel and spirit, and longs
 * for fightPower, secretRequest and hireeId. extraData is handled as a general MarshalData, null
 * until set or read. AppendTo prints every field, routing only extraData through
 * ProtocolExtension.AppendEx.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DungeonEnter : Protocol
	{
		public const int PROTOCOL_TYPE = 10600;

		public int dungeonId = 0;
		public int playType = 0;		// Enum.PlayType
		public long fightPower = 0;
		public int roleLevel = 0;
		public int spirit = 0;
		public long secretRequest = 0;	// 该二进制位1代表传闻不开放 暂时只用Bit1 ~ 8
		public long hireeId = 0;		// 玩家赛跨服玩法使用 要带上当时请的小伙伴 可为0
		public MarshalData extraData = null;	// GDungeonTowerExtraData

		public DungeonEnter() : base(10600, 1024000) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonId") { __os__.marshal(dungeonId); return true; }
			else if (fieldName == "playType") { __os__.marshal(playType); return true; }
			else if (fieldName == "fightPower") { __os__.marshal(fightPower); return true; }
			else if (fieldName == "roleLevel") { __os__.marshal(roleLevel); return true; }
			else if (fieldName == "spirit") { __os__.marshal(spirit); return true; }
			else if (fieldName == "secretRequest") { __os__.marshal(secretRequest); return true; }
			else if (fieldName == "hireeId") { __os__.marshal(hireeId); return true; }
			else if (fieldName == "extraData") { __os__.marshal(extraData); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Each name reads back with the call matching its write, e.g. secretRequest with
			// unmarshal_long; a name not listed returns false with nothing read.
			if (fieldName == "dungeonId") { dungeonId = __os__.unmarshal_int(); return true; }
			else if (fieldName == "playType") { playType = __os__.unmarshal_int(); return true; }
			else if (fieldName == "fightPower") { fightPower = __os__.unmarshal_long(); return true; }
			else if (fieldName == "roleLevel") { roleLevel = __os__.unmarshal_int(); return true; }
			else if (fieldName == "spirit") { spirit = __os__.unmarshal_int(); return true; }
			else if (fieldName == "secretRequest") { secretRequest = __os__.unmarshal_long(); return true; }
			else if (fieldName == "hireeId") { hireeId = __os__.unmarshal_long(); return true; }
			else if (fieldName == "extraData") { extraData = __os__.unmarshal_MarshalData(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DungeonEnter:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append(",playType:").Append(playType);
			sb.Append(",fightPower:").Append(fightPower);
			sb.Append(",roleLevel:").Append(roleLevel);
			sb.Append(",spirit:").Append(spirit);
			// secretRequest prints as a plain decimal, so a value with bits 0 and 3 set shows as
			// 9.
			sb.Append(",secretRequest:").Append(secretRequest);
			sb.Append(",hireeId:").Append(hireeId);
			ProtocolExtension.AppendEx(sb.Append(",extraData:"), extraData);
			sb.Append("}}");
			return sb;
		}
	}

}
