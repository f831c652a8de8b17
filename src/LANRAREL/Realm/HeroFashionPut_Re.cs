/*
 * Reply message of type 10529 with the same single int field and handling as its request.
 * fashionId is moved as an int for that name alone, and AppendTo prints it with the type and
 * serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroFashionPut_Re : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10529;

	public int fashionId = 0;

	public HeroFashionPut_Re() : base(10529, 1024) { }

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
			// Reading replaces the field outright. The value is not range-checked here.
			fashionId = __os__.unmarshal_int ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroFashionPut_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",fashionId:").Append(fashionId);
		sb.Append("}}");
		return sb;
	}
} // class HeroFashionPut_Re
} // namespace LANRAREL.Realm
