/*
 * Holds a request message with three values: a region byte, an Int32 map index and a fort byte.
 * MarshalField and UnmarshalField each match one of the three names and return false for anything
 * else. The read for each name must use the same width as its write. AppendTo prints all three
 * after the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleOccupyEmptyFort : Protocol
	{
		public const int PROTOCOL_TYPE = 21324;
		public byte regionIndex = 0;
		public Int32 mapIndex = 0;
		/// <summary>
		/// A byte, so the value can only be 0 to 255.
		/// </summary>
		public byte fortIndex = 0;

		public FactionBattleOccupyEmptyFort() : base(PROTOCOL_TYPE, 1024) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				__os__.marshal(regionIndex);
				return true;
			}
			else if (fieldName == "mapIndex")
			{
				// The Int32 overload is used here, so the reader must call unmarshal_int. A byte
				// read here would shift every later field.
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
				// The Int32 read pairs with the marshal(mapIndex) write. Changing this field's
				// type means changing both calls.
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
			// The output looks like
			// {FactionBattleOccupyEmptyFort:{type:21324,serial:…,regionIndex:1,mapIndex:7,fortIndex:2}}
			// for region 1, map 7 and fort 2.
			sb.Append("{FactionBattleOccupyEmptyFort:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			sb.Append(",fortIndex:").Append(fortIndex);
			sb.Append("}}");
		return sb;}	} // class FactionBattleOccupyEmptyFort
} // namespace LANRAREL.Realm
