/*
 * Request message of type 10530 carrying one int, fashionId. Both handlers act only on that name
 * and return false otherwise, and AppendTo prints it inside the "{HeroFashionStrengthen:{...}}"
 * wrapper after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroFashionStrengthen : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10530;

	public int fashionId = 0;

	public HeroFashionStrengthen() : base(10530, 1024) { }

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
			// Reading overwrites the field, and no range check is done here.
			fashionId = __os__.unmarshal_int ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroFashionStrengthen:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",fashionId:").Append(fashionId);
		sb.Append("}}");
		return sb;
	}
} // class HeroFashionStrengthen
} // namespace LANRAREL.Realm
