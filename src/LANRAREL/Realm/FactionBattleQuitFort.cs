/*
 * Holds a request message with a region byte, an Int32 map index and a fort byte. It has the same
 * layout as the occupy-fort messages, but it has its own type constant. Each field name maps to a
 * single typed write and its matching read, and any other name returns false. AppendTo prints the
 * three values after the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleQuitFort : Protocol
	{
		public const int PROTOCOL_TYPE = 21322;
		/// <summary>
		/// A byte, written and read with the byte overloads.
		/// </summary>
		public byte regionIndex = 0;
		public Int32 mapIndex = 0;
		public byte fortIndex = 0;

		public FactionBattleQuitFort() : base(PROTOCOL_TYPE, 1024) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				__os__.marshal(regionIndex);
				return true;
			}
			else if (fieldName == "mapIndex")
			{
				// This is the only Int32 in the message. Its write and the unmarshal_int read must
				// stay the same width.
				__os__.marshal(mapIndex);
				return true;
			}
			else if (fieldName == "fortIndex")
			{
				__os__.marshal(fortIndex);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				regionIndex = __os__.unmarshal_byte();
				return true;
			}
			else if (fieldName == "mapIndex")
			{
				// This read pairs with marshal(mapIndex) in MarshalField. If the two widths
				// differ, fortIndex is read from the wrong bytes.
				mapIndex = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "fortIndex")
			{
				fortIndex = __os__.unmarshal_byte();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// For example, region 2, map 10 and fort 1 print as
			// {FactionBattleQuitFort:{type:21322,serial:…,regionIndex:2,mapIndex:10,fortIndex:1}}.
			sb.Append("{FactionBattleQuitFort:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			sb.Append(",fortIndex:").Append(fortIndex);
			sb.Append("}}");
		return sb;}	} // class FactionBattleQuitFort
} // namespace LANRAREL.Realm
