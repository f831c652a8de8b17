/*
 * Holds a reply message with a region byte and a byte-keyed map of MarshalData values. It uses the
 * same count-then-pairs layout as the map reply above, minus the Int32 field. Each field is
 * written or read by its name, and unknown names return false. AppendTo prints the map as
 * {key:value,…} after the type, serial and region.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetRegionPanelData_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21306;
		public byte regionIndex = 0;
		/// <summary>
		/// The map can be null. Null and empty both encode as a zero count and both decode as an
		/// empty dictionary.
		/// </summary>
		public Dictionary<byte, MarshalData> dataMap = new Dictionary<byte, MarshalData>();

		public FactionBattleGetRegionPanelData_Re() : base(PROTOCOL_TYPE, 102400) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "regionIndex")
			{
				__os__.marshal(regionIndex);
				return true;
			}
			else if (fieldName == "dataMap")
			{
				if (dataMap != null) {
					// Keys are written with the byte overload and values with the MarshalData
					// overload. The reader must use unmarshal_byte and unmarshal_MarshalData in
					// that same order.
					__os__.compact_uint32((UInt32)(dataMap.Count));
					foreach (KeyValuePair<byte, MarshalData> e in dataMap) {
						byte k = e.Key;
						__os__.marshal(k);
						MarshalData v = e.Value;
						__os__.marshal(v);
					}
				} else {
					// A zero count for null means the reader's loop never runs, so no pairs are
					// expected.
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
			else if (fieldName == "dataMap")
			{
				UInt32 __size__ = __os__.uncompact_uint32();
				// A new dictionary replaces the current one on every read, so entries added before
				// decoding are lost.
				dataMap = new Dictionary<byte, MarshalData>((int)__size__);
				for (UInt32 __i__ = 0; __i__ < __size__; __i__ ++) {
					byte k = 0;
					k = __os__.unmarshal_byte();
					MarshalData v = null;
					v = __os__.unmarshal_MarshalData();
					// A duplicate key in the stream makes Add throw, which ends the decode of this
					// field.
					dataMap.Add(k, v);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetRegionPanelData_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",regionIndex:").Append(regionIndex);
			sb.Append(",dataMap:");
			if (dataMap != null) {
				sb.Append('{');
				int __index__ = 0;
				foreach (KeyValuePair<byte, MarshalData> e in dataMap) {
					// The counter runs independently of the keys, so the comma logic holds
					// whatever key values appear.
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
		return sb;}	} // class FactionBattleGetRegionPanelData_Re
} // namespace LANRAREL.Realm
