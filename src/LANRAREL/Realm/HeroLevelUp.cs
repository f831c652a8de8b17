/*
 * Request message of type 10500 with a bool, patch, and a long, hero_uuid. Each handler moves one
 * field for its name and returns false for others, and AppendTo prints both after the type and
 * serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroLevelUp : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10500;

	public bool patch = false;
	public long hero_uuid = 0L;

	public HeroLevelUp() : base(10500, 512) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "patch")
		{
			__os__.marshal (patch);
			return true;
		}
		if (fieldName == "hero_uuid")
		{
			__os__.marshal (hero_uuid);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "patch")
		{
			patch = __os__.unmarshal_bool ();
			return true;
		}
		if (fieldName == "hero_uuid")
		{
			hero_uuid = __os__.unmarshal_long ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroLevelUp:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// StringBuilder.Append(bool) writes "True" or "False", so the dump shows patch:True rather
		// than lowercase.
		sb.Append(",patch:").Append(patch);
		sb.Append(",hero_uuid:").Append(hero_uuid);
		sb.Append("}}");
		return sb;
	}
} // class HeroLevelUp
} // namespace LANRAREL.Realm
