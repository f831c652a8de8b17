/*
 * Holds one reply message with a region byte, an Int32 map position and a byte-keyed map of
 * MarshalData values. MarshalField writes one named field to an OctetsStream and UnmarshalField
 * reads it back. Each returns true when it handles the name and false for any other name. The two
 * methods must use the same wire layout for every field, and AppendTo prints the same fields as
 * nested brace text after the type and serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetMapPanelData_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21308;
		public byte regionIndex = 0;
		public Int32 mapIndex = 0;
		/// <summary>
		/// Byte keys cap the map at 256 entries. A null map is allowed and goes out as an empty
		/// one.
		/// </summary>
		public Dictionary<byte, MarshalData> dataMap = new Dictionary<byte, MarshalData>();

		public FactionBattleGetMapPanelData_Re() : base(PROTOCOL_TYPE, 102400) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				__os__.marshal(regionIndex);
				return true;
			}
			else if (fieldName == "mapIndex")
			{
				__os__.marshal(mapIndex);
				return true;
			}
			else if (fieldName == "dataMap")
			{
				if (dataMap != null) {
					// The count goes first so the reader knows how many pairs follow. Each pair is
					// then written key first, then value, in the dictionary's enumeration order.
					__os__.compact_uint32((UInt32)(dataMap.Count));
					foreach (KeyValuePair<byte, MarshalData> e in dataMap) {
						byte k = e.Key;
						__os__.marshal(k);
						MarshalData v = e.Value;
						__os__.marshal(v);
					}
				} else {
					// A null map is encoded as a zero count, so the receiver decodes an empty
					// dictionary, never null.
					__os__.compact_uint32(0u);
				}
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
				mapIndex = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "dataMap")
			{
				UInt32 __size__ = __os__.uncompact_uint32();
				// The old map is replaced, not merged. A count above int.MaxValue turns negative
				// in the cast, and the Dictionary constructor then throws.
				dataMap = new Dictionary<byte, MarshalData>((int)__size__);
				for (UInt32 __i__ = 0; __i__ < __size__; __i__ ++) {
					byte k = 0;
					k = __os__.unmarshal_byte();
					MarshalData v = null;
					v = __os__.unmarshal_MarshalData();
					// Add throws on a repeated key, so a stream that carries the same key twice
					// stops decoding with an exception.
					dataMap.Add(k, v);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetMapPanelData_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",regionIndex:").Append(regionIndex);
			sb.Append(",mapIndex:").Append(mapIndex);
			sb.Append(",dataMap:");
			if (dataMap != null) {
				sb.Append('{');
				int __index__ = 0;
				foreach (KeyValuePair<byte, MarshalData> e in dataMap) {
					// The post-increment gives the first entry 0, so it gets no leading comma. For
					// example, keys 1 and 4 print as {1:…,4:…}.
					if (__index__++ > 0) sb.Append(',');
					sb.Append(e.Key);
					sb.Append(":");
					ProtocolExtension.AppendEx(sb, e.Value);
				}
				sb.Append("}");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
		return sb;}	} // class FactionBattleGetMapPanelData_Re
} // namespace LANRAREL.Realm
