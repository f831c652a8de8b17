/*
 * Request message with a long roleid and an int index, each written and read under its field name
 * and printed by AppendTo.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionTrainingGroundAssist : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19786;
		public long roleid = 0;
		public int index = 0;
		public FactionTrainingGroundAssist() : base(19786, 128)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleid")
			{
				__os__.marshal(roleid);
				return true;
			}
			else if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleid")
			{
				// roleid is read as a long and index as an int, matching the widths of the field
				// types that MarshalField passes to marshal.
				roleid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTrainingGroundAssist:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",roleid:").Append(roleid);
			// A roleid of 100 with index 2 prints as ,roleid:100,index:2}}.
			sb.Append(",index:").Append(index);
			sb.Append("}}");
			return sb;
		}
	}

}
