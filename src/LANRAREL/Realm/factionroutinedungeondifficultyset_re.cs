/*
 * Reply message holding one int, how, which is written and read under that field name and printed
 * by AppendTo.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonDifficultySet_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21566;
		public int how = 0;
		public FactionRoutineDungeonDifficultySet_Re() : base(21566, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "how")
			{
				__os__.marshal(how);
				return true;
			}
			// Names other than how return false without touching the stream.
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "how")
			{
				how = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonDifficultySet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			// For how 0 the output is
			// {FactionRoutineDungeonDifficultySet_Re:{type:...,serial:...,how:0}}.
			sb.Append(",how:").Append(how);
			sb.Append("}}");
			return sb;
		}
	}

}
