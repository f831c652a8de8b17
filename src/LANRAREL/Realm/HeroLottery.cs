/*
 * Request message of type 10508 carrying two single-byte fields, lottery_type and
 * lottery_currency_type. Each is written with marshal and read with unmarshal_byte under its own
 * name, and other names return false. AppendTo prints both after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
public class HeroLottery : LANRAREL.IO.Protocol
{
	public const int PROTOCOL_TYPE = 10508;

	/// <summary>
	/// Both fields are bytes, so only values from 0 to 255 can be held and sent.
	/// </summary>
	public byte lottery_type = 0;
	public byte lottery_currency_type = 0;

	public HeroLottery() : base(10508, 512) { }

	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "lottery_type")
		{
			__os__.marshal (lottery_type);
			return true;
		}
		if (fieldName == "lottery_currency_type")
		{
			__os__.marshal (lottery_currency_type);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
	{
		if (fieldName == "lottery_type")
		{
			lottery_type = __os__.unmarshal_byte ();
			return true;
		}
		if (fieldName == "lottery_currency_type")
		{
			lottery_currency_type = __os__.unmarshal_byte ();
			return true;
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{HeroLottery:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// Bytes print as decimal numbers, so a value of 2 shows as lottery_type:2.
		sb.Append(",lottery_type:").Append(lottery_type);
		sb.Append(",lottery_currency_type:").Append(lottery_currency_type);
		sb.Append("}}");
		return sb;
	}
} // class HeroLottery
} // namespace LANRAREL.Realm
