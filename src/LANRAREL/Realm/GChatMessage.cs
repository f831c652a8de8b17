/*
 * Holds one message record of five scalars plus a text body, and copies one of them to or from an
 * OctetsStream each time its field name is passed in. Both field handlers match the name against
 * the six known names in turn and return false for any other. AppendTo lists the fields in the
 * same order as the handlers.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class GChatMessage : MarshalData 
{
	public int id;
	public long messageSendTime;
	public int messageType;
	public int messagePriority;
	public bool isUrgent;
	public string messageContent;

	public GChatMessage()
	{
		this.id = 0;
		this.messageSendTime = 0L;
		this.messageType = 0;
		this.messagePriority = 0;
		this.isUrgent = false;
		// Starts as an empty string, so a freshly constructed instance never carries a null body.
		this.messageContent = "";

	}

	public override int  GetDataType()
	{
		return 72;
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "id") {
			__os__.marshal(this.id);
			return true;
		}
		if (fieldName == "messageSendTime") {
			__os__.marshal(this.messageSendTime);
			return true;
		}
		if (fieldName == "messageType") {
			__os__.marshal(this.messageType);
			return true;
		}
		if (fieldName == "messagePriority") {
			__os__.marshal(this.messagePriority);
			return true;
		}
		if (fieldName == "isUrgent") {
			__os__.marshal(this.isUrgent);
			return true;
		}
		if (fieldName == "messageContent") {
			__os__.marshal(this.messageContent);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each name reads one value of the same type the matching MarshalField branch writes: int,
	/// long, int, int, bool, then string. Changing a field's type on one side only would make the
	/// reader take the wrong kind of value from the stream, so both sides must change together.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "id") {
			this.id = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "messageSendTime") {
			this.messageSendTime = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "messageType") {
			this.messageType = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "messagePriority") {
			this.messagePriority = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "isUrgent") {
			this.isUrgent = __os__.unmarshal_bool();
			return true;
		}
		if (fieldName == "messageContent") {
			this.messageContent = __os__.unmarshal_String();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GChatMessage:{");
		sb.Append("id:").Append(this.id);
		sb.Append(",messageSendTime:").Append(this.messageSendTime);
		sb.Append(",messageType:").Append(this.messageType);
		sb.Append(",messagePriority:").Append(this.messagePriority);
		sb.Append(",isUrgent:").Append(this.isUrgent);
		sb.Append(",messageContent:").AppendEx(this.messageContent);
		sb.Append("}}");
		return sb;
	}

};
}
