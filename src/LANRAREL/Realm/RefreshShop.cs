/*
 * Request that carries two ints, shop_type and refresh_type. Each is written, read and printed
 * under its own field name. The matching reply is RefreshShop_Re, with protocol number 10151.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RefreshShop : Protocol
{
	public const int PROTOCOL_TYPE = 10150;

	
	public int shop_type = 0;

	public int refresh_type = 0;

	public RefreshShop() : base(PROTOCOL_TYPE, 1024)
	{
	}
	/// <summary>
	/// Fields are matched by exact string. A name spelled differently, such as "shopType", falls
	/// through to false and nothing is written.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shop_type")
		{
			__os__.marshal(shop_type);
			return true;
		}
		else if (fieldName == "refresh_type")
		{
			__os__.marshal(refresh_type);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Read branches mirror the write branches name for name, and both fields are read as ints to
	/// match marshal(int).
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "shop_type")
		{
			shop_type = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "refresh_type")
		{
			refresh_type = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RefreshShop:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",shop_type:").Append(shop_type);
		sb.Append(",refresh_type:").Append(refresh_type);
		sb.Append("}}");
		return sb;
	}
}
}
