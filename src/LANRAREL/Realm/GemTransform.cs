/*
 * Request message of type 10464 that carries a single long gem id. The write and read handlers
 * move the id only when asked for "gemUuid" and return false otherwise, and AppendTo prints it
 * after the message type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GemTransform : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10464;

	public long gemUuid = 0L;

	/// <summary>
	/// The first base argument repeats PROTOCOL_TYPE, so keep the two in step when changing either.
	/// </summary>
	public GemTransform() : base(10464, 1024) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "gemUuid")
		{
			__os__.marshal (gemUuid);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "gemUuid")
		{
			gemUuid = __os__.unmarshal_long ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GemTransform:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",gemUuid:").Append(gemUuid);
		sb.Append("}}");
		return sb;
	}
} // class GemTransform
} // namespace LANRAREL.Realm
