using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
/// <summary>
/// Reply with no fields of its own. Every name returns false, and the dump shows only type and
/// serial.
/// </summary>
public class PrivateChat_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10038;
	
	public PrivateChat_Re() : base(10038, 1024)
	{
	}

	/// <summary>
	/// Returning false for every name leaves all field handling to the base class.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PrivateChat_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
