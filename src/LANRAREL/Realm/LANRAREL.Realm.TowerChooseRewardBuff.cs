/*
 * Carries two ints, difficulty and floor, and a long uuid through an OctetsStream by field name.
 * Each known name moves one field with its typed call and returns true. Other names return false.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TowerChooseRewardBuff:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 11210;
		public int difficulty = 0;
		public int floor = 0;
		public long uuid = 0;
		
		public TowerChooseRewardBuff()
			:base(PROTOCOL_TYPE, 128)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "difficulty")
				{ __os__.marshal(difficulty); return true; }
			else if (fieldName == "floor")
				{ __os__.marshal(floor); return true; }
			else if (fieldName == "uuid")
				{ __os__.marshal(uuid); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// difficulty and floor read as ints and uuid as a long, matching the writes in
			// MarshalField.
			if (fieldName == "difficulty")
				{ difficulty = __os__.unmarshal_int(); return true; }
			else if (fieldName == "floor")
				{ floor = __os__.unmarshal_int(); return true; }
			else if (fieldName == "uuid")
				{ uuid = __os__.unmarshal_long(); return true; }
			else return false;
		}
		
		/// <summary>
		/// For difficulty 2, floor 10 and uuid 77, this appends
		/// {TowerChooseRewardBuff:{type:…,serial:…,difficulty:2,floor:10,uuid:77}}.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TowerChooseRewardBuff:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",difficulty:").Append(difficulty);
			sb.Append(",floor:").Append(floor);
			sb.Append(",uuid:").Append(uuid);
			sb.Append("}}");
			return sb;
		}
	}
}
