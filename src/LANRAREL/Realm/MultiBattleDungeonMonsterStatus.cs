/*
 * A record of two longs, total and hp, that marshals or unmarshals one named field per call and
 * reports 113 from GetDataType; any other field name returns false. Unlike the Protocol messages
 * beside it, its text form carries no type or serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonMonsterStatus : LANRAREL.Common.MarshalData
	{
		public long  total = 0;
		public long  hp = 0;
		public MultiBattleDungeonMonsterStatus() { }
		public override int GetDataType() { return 113; }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "total") {
				__os__.marshal(total);
				return true;
			}
			if (fieldName == "hp") {
				__os__.marshal(hp);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "total") {
				total = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "hp") {
				hp = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonMonsterStatus:{");
			sb.Append("total:").Append(total);
			sb.Append(",hp:").Append(hp);
			sb.Append("}}");
			return sb;
		}
	}
}
