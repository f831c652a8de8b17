/*
 * Holds one damage record: the caster and the target, each given as a server id plus a long id,
 * along with the skill id and a long damage amount. It reports 110 from GetDataType and reads or
 * writes one named field per call, returning false for names outside its six fields. It is the
 * element type of the damage lists in MultiBattleDungeonRoleDamage and
 * MultiBattleDungeonRoleDamageNotify, which create a fresh instance per element when reading.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonRoleDamageData : LANRAREL.Common.MarshalData
	{
		public int  serverId = 0;
		public long  casterId = 0;
		public int  skillId = 0;
		public long  damage = 0;
		public int  targetServerId = 0;
		public long  targetId = 0;
		public MultiBattleDungeonRoleDamageData() { }
		public override int GetDataType() { return 110; }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				__os__.marshal(serverId);
				return true;
			}
			if (fieldName == "casterId") {
				__os__.marshal(casterId);
				return true;
			}
			if (fieldName == "skillId") {
				__os__.marshal(skillId);
				return true;
			}
			if (fieldName == "damage") {
				__os__.marshal(damage);
				return true;
			}
			if (fieldName == "targetServerId") {
				__os__.marshal(targetServerId);
				return true;
			}
			if (fieldName == "targetId") {
				__os__.marshal(targetId);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			// The int and long choices here mirror MarshalField: serverId, skillId and
			// targetServerId are ints, while both ids and damage are longs.
			if (fieldName == "serverId") {
				serverId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "casterId") {
				casterId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "skillId") {
				skillId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "damage") {
				damage = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "targetServerId") {
				targetServerId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "targetId") {
				targetId = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonRoleDamageData:{");
			// The text form lists the six fields in declaration order without type or serial, for
			// example "{MultiBattleDungeonRoleDamageData:{serverId:1,casterId:2,...}}".
			sb.Append("serverId:").Append(serverId);
			sb.Append(",casterId:").Append(casterId);
			sb.Append(",skillId:").Append(skillId);
			sb.Append(",damage:").Append(damage);
			sb.Append(",targetServerId:").Append(targetServerId);
			sb.Append(",targetId:").Append(targetId);
			sb.Append("}}");
			return sb;
		}
	}
}
