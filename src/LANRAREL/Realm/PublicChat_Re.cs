/*
 * Replies with protocol 10037, carrying a success flag and a GCostOrBonusResult named
 * publicChatCost. Each field method handles these two names and returns false for others.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class PublicChat_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10037;
	
	public bool isSuccess = false;
	public GCostOrBonusResult publicChatCost = new GCostOrBonusResult();
	
	public PublicChat_Re() : base(10037, 1024)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "isSuccess")
		{
			__os__.marshal(isSuccess);
			return true;
		}
		if (fieldName == "publicChatCost")
		{
			__os__.marshal(publicChatCost);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "isSuccess")
		{
			isSuccess = __os__.unmarshal_bool();
			return true;
		}
		if (fieldName == "publicChatCost")
		{
			// The existing publicChatCost instance is passed to unmarshal, and the returned
			// object, cast back, replaces the field.
			publicChatCost = (GCostOrBonusResult)__os__.unmarshal(publicChatCost);
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PublicChat_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// A bool appends as True or False, with that capitalization.
		sb.Append(",isSuccess:").Append(isSuccess);
		sb.Append(",publicChatCost:").AppendEx(publicChatCost);
		sb.Append("}}");
		return sb;
	}
}
}
