/*
 * Sends protocol 25403 with an int type and a long heroUuid, each marshalled and unmarshalled by
 * name; any other name returns false.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class PutOffPatch : Protocol
{
	public const int PROTOCOL_TYPE = 25403;
	
	public int type = 0;
	public long heroUuid = 0;
	
	public PutOffPatch() : base(25403, 2048)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "type")
		{
			__os__.marshal(type);
			return true;
		}
		if (fieldName == "heroUuid")
		{
			__os__.marshal(heroUuid);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "type")
		{
			// type is read as an int and heroUuid as a long, matching the writes in MarshalField.
			type = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "heroUuid")
		{
			heroUuid = __os__.unmarshal_long();
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PutOffPatch:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// The text holds two type keys: the first comes from GetProtocolType, and this second one
		// comes from the type field.
		sb.Append(",type:").Append(type);
		sb.Append(",heroUuid:").Append(heroUuid);
		sb.Append("}}");
		return sb;
	}
}
}
