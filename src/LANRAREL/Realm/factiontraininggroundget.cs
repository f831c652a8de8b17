/*
 * Request message with no fields. MarshalField and UnmarshalField handle no name and return false,
 * and AppendTo prints only the type and serial.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionTrainingGroundGet : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19780;
		public FactionTrainingGroundGet() : base(19780, 128)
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
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTrainingGroundGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			// The output is {FactionTrainingGroundGet:{type:...,serial:...}}, with nothing between
			// the serial and the closing braces.
			sb.Append("}}");
			return sb;
		}
	}

}
