/*
 * Defines a message with no fields, so only its type and serial appear in its text form.
 */
using System.Text;using LANRAREL.Common;namespace LANRAREL.Realm {public class FriendDataGet: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19428;
	public FriendDataGet() : base(PROTOCOL_TYPE, 1024) { }
	/// <summary>
	/// Returns false for every name, since there are no fields to write or read.
	/// </summary>
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendDataGet:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}}
