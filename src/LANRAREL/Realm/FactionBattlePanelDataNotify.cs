/*
 * Holds a notify message whose only content is a byte-keyed map of MarshalData values. The map is
 * written as a compact count followed by key/value pairs, and it is read back into a freshly
 * allocated dictionary. AppendTo prints it as {key:value,…} after the type and serial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattlePanelDataNotify : Protocol
	{
		public const int PROTOCOL_TYPE = 21311;
		/// <summary>
		/// With byte keys the map can hold at most 256 entries. A null map is encoded the same way
		/// as an empty one.
		/// </summary>
		public Dictionary<byte, MarshalData> dataMap = new Dictionary<byte, MarshalData>();

		public FactionBattlePanelDataNotify() : base(PROTOCOL_TYPE, 102400) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dataMap")
			{
				if (dataMap != null) {
					// The pairs follow the count in the dictionary's enumeration order. The reader
					// does not depend on that order, because it rebuilds the map by key.
					__os__.compact_uint32((UInt32)(dataMap.Count));
					foreach (KeyValuePair<byte, MarshalData> e in dataMap) {
						byte k = e.Key;
						__os__.marshal(k);
						MarshalData v = e.Value;
						__os__.marshal(v);
					}
				} else {
					// For null, a zero count is written and no pairs follow.
					__os__.compact_uint32(0u);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dataMap")
			{
				UInt32 __size__ = __os__.uncompact_uint32();
				// Any earlier contents are thrown away, not merged. A count above int.MaxValue
				// becomes negative in the cast and the constructor throws.
				dataMap = new Dictionary<byte, MarshalData>((int)__size__);
				for (UInt32 __i__ = 0; __i__ < __size__; __i__ ++) {
					byte k = 0;
					k = __os__.unmarshal_byte();
					MarshalData v = null;
					v = __os__.unmarshal_MarshalData();
					// Add throws ArgumentException on a key already present, so a stream that
					// repeats a key fails here.
					dataMap.Add(k, v);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattlePanelDataNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dataMap:");
			if (dataMap != null) {
				sb.Append('{');
				int __index__ = 0;
				foreach (KeyValuePair<byte, MarshalData> e in dataMap) {
					// The first pair sees a counter of 0 and gets no comma. Every later pair is
					// preceded by one, as in {0:…,9:…}.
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
		return sb;}	} // class FactionBattlePanelDataNotify
} // namespace LANRAREL.Realm
