/*
 * Holds a reply message that carries an ordered list of GFactionBattlePersonRecord entries. The
 * list is written as a compact count followed by each element in list order, and it is read back
 * the same way into a new list. AppendTo prints the entries inside square brackets, using
 * ProtocolExtension.AppendEx for each one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetPersonRecord_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21327;
		/// <summary>
		/// A null list is allowed. It is sent as a zero count and arrives as an empty list.
		/// </summary>
		public List<GFactionBattlePersonRecord> records = new List<GFactionBattlePersonRecord>();

		public FactionBattleGetPersonRecord_Re() : base(PROTOCOL_TYPE, 102400) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "records")
			{
				if (records != null) {
					// The elements are written by index, so their order on the wire matches the
					// list order. The reader keeps that order.
					__os__.compact_uint32((UInt32)(records.Count));
					for (int __i__ = 0;  __i__ < records.Count; __i__ ++) {
						__os__.marshal(records[__i__]);
					}
				} else {
					// Writing zero for null keeps the stream readable, because the reader always
					// expects a count here.
					__os__.compact_uint32(0u);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "records")
			{
				UInt32 __size__ = __os__.uncompact_uint32();
				// The existing list is discarded. Its capacity comes from the decoded count, so a
				// count above int.MaxValue becomes negative in the cast and the constructor
				// throws.
				records = new List<GFactionBattlePersonRecord>((int)__size__);
				for (UInt32 __i__ = 0; __i__ < __size__; __i__ ++) {
					GFactionBattlePersonRecord __v__ = new GFactionBattlePersonRecord();
					// The stream fills the fresh instance, and the cast result replaces it. The
					// cast throws if the stream returns some other type.
					__v__ = (GFactionBattlePersonRecord)__os__.unmarshal(__v__);
					records.Add(__v__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetPersonRecord_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",records:");
			if (records != null) {
				sb.Append('[');
				for (int __i__ = 0;  __i__ < records.Count; __i__ ++) {
				// A comma is added before every element except the first. For example, two records
				// print as [r0,r1].
				if (__i__ > 0) sb.Append(',');
				ProtocolExtension.AppendEx(sb, records[__i__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
		return sb;}	} // class FactionBattleGetPersonRecord_Re
} // namespace LANRAREL.Realm
