/*
 * Request message carrying a single int id, written and read under the name id and printed by
 * AppendTo.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionTechUpgrade : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19750;
		public int id = 0;
		public FactionTechUpgrade() : base(19750, 128)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "id")
			{
				__os__.marshal(id);
				return true;
			}
			// Any name other than id returns false without reading or writing.
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "id")
			{
				id = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTechUpgrade:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			// For id 12 the text is {FactionTechUpgrade:{type:...,serial:...,id:12}}.
			sb.Append(",id:").Append(id);
			sb.Append("}}");
			return sb;
		}
	}

}
