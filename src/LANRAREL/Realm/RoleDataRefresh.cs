/*
 * Request with no fields. Both field handlers return false for every name, so its text form shows
 * only type and serial.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleDataRefresh : Protocol
{
	public const int PROTOCOL_TYPE = 10007;



	public RoleDataRefresh() : base(PROTOCOL_TYPE, 1024)
	{
	}
	/// <summary>
	/// No name is handled, so nothing is written for any field.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleDataRefresh:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append("}}");
		return sb;
	}
}
}
