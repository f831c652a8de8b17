/*
 * Request message of type 10506 carrying two ints, hero_id and item_id. Each handler checks the
 * field name, moves exactly that int and returns true, or returns false when the name matches
 * neither. These handlers fix no field order themselves.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroExchange : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10506;

	public int hero_id = 0;
	public int item_id = 0;

	public HeroExchange() : base(10506, 512) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "hero_id")
		{
			__os__.marshal (hero_id);
			return true;
		}
		if (fieldName == "item_id")
		{
			__os__.marshal (item_id);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "hero_id")
		{
			// Each int is read independently, so asking for one name leaves the other field
			// untouched.
			hero_id = __os__.unmarshal_int ();
			return true;
		}
		if (fieldName == "item_id")
		{
			item_id = __os__.unmarshal_int ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroExchange:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",hero_id:").Append(hero_id);
		// Example: hero 3 with item 8 prints as ",hero_id:3,item_id:8}}".
		sb.Append(",item_id:").Append(item_id);
		sb.Append("}}");
		return sb;
	}
} // class HeroExchange
} // namespace LANRAREL.Realm
