/*
 * Holds a reply message with the same three fields as the request above: a region byte, an Int32
 * map index and a fort byte. Each field is written and read by name, with matching widths, and any
 * unhandled name returns false. AppendTo prints them as name:value pairs after the type and
 * serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleOccupyEmptyFort_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21325;
		public byte regionIndex = 0;
		public Int32 mapIndex = 0;
		/// <summary>
		/// Like the request's fields, this is a byte, so only values 0 to 255 fit.
		/// </summary>
		public byte fortIndex = 0;

		public FactionBattleOccupyEmptyFort_Re() : base(PROTOCOL_TYPE, 1024) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				__os__.marshal(regionIndex);
				return true;
			}
			else if (fieldName == "mapIndex")
			{
				// This write must stay paired with unmarshal_int. A different width would misalign
				// every field read after it.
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
				// This read uses the 32-bit form to match the write in MarshalField.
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
			// For example, region 0, map 3 and fort 5 print as
			// {FactionBattleOccupyEmptyFort_Re:{type:21325,serial:…,regionIndex:0,mapIndex:3,fortIndex:5}}.
			sb.Append("{FactionBattleOccupyEmptyFort_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			sb.Append(",fortIndex:").Append(fortIndex);
			sb.Append("}}");
		return sb;}	} // class FactionBattleOccupyEmptyFort_Re
} // namespace LANRAREL.Realm
