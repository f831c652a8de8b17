/*
 * Request message of type 10532 carrying one int, fashionId. MarshalField and UnmarshalField
 * handle only that name and return false otherwise, and AppendTo emits it inside the
 * "{HeroFashionReborn:{...}}" wrapper.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroFashionReborn : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10532;

	public int fashionId = 0;

	public HeroFashionReborn() : base(10532, 1024) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "fashionId")
		{
			__os__.marshal (fashionId);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "fashionId")
		{
			// The read value overwrites the field without any check.
			fashionId = __os__.unmarshal_int ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroFashionReborn:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",fashionId:").Append(fashionId);
		sb.Append("}}");
		return sb;
	}
} // class HeroFashionReborn
} // namespace LANRAREL.Realm
