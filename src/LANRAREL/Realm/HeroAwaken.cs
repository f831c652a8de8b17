/*
 * Request message of type 10522 with one int field, awaken_joint_id. The handlers write or read it
 * as an int when that name is asked for and return false for any other name, and AppendTo prints
 * it after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroAwaken : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10522;

	public int awaken_joint_id = 0;

	public HeroAwaken() : base(10522, 512) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "awaken_joint_id")
		{
			__os__.marshal (awaken_joint_id);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "awaken_joint_id")
		{
			// Reading overwrites whatever the field held before, with no range check.
			awaken_joint_id = __os__.unmarshal_int ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroAwaken:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",awaken_joint_id:").Append(awaken_joint_id);
		sb.Append("}}");
		return sb;
	}
} // class HeroAwaken
} // namespace LANRAREL.Realm
