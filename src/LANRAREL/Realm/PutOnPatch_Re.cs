/*
 * Replies with protocol 25402, holding one bool, success, which is written and read by name. Every
 * other name returns false, and AppendTo adds the flag after type and serial as True or False.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class PutOnPatch_Re : Protocol
{
	public const int PROTOCOL_TYPE = 25402;
	
	public bool success = false;
	
	public PutOnPatch_Re() : base(25402, 2048)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "success")
		{
			__os__.marshal(success);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "success")
		{
			// Reads the flag with unmarshal_bool, mirroring the bool marshal call in MarshalField.
			success = __os__.unmarshal_bool();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PutOnPatch_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",success:").Append(success);
		sb.Append("}}");
		return sb;
	}
}
}
