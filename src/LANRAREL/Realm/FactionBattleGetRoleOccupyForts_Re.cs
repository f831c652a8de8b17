/*
 * Holds a reply message that pairs an Int64 role id with a list of GFactionBattleDataFortPosition
 * entries. The id is a plain long. The list is written as a compact count followed by each
 * element, and it is read back into a new list of that size. AppendTo prints the list in square
 * brackets, rendering each element through ProtocolExtension.AppendEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetRoleOccupyForts_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 21337;
		public Int64 roleId = 0;
		/// <summary>
		/// A null list is sent as a zero count, so the receiver always gets a non-null, possibly
		/// empty, list.
		/// </summary>
		public List<GFactionBattleDataFortPosition> occupyForts = new List<GFactionBattleDataFortPosition>();

		public FactionBattleGetRoleOccupyForts_Re() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				__os__.marshal(roleId);
				return true;
			}
			else if (fieldName == "occupyForts")
			{
				if (occupyForts != null) {
					// The count comes before the elements because the reader depends on it to know
					// where the list ends.
					__os__.compact_uint32((UInt32)(occupyForts.Count));
					for (int __i__ = 0;  __i__ < occupyForts.Count; __i__ ++) {
						__os__.marshal(occupyForts[__i__]);
					}
				} else {
					// Null is written as zero so the stream layout stays the same whether or not a
					// list exists.
					__os__.compact_uint32(0u);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				roleId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "occupyForts")
			{
				UInt32 __size__ = __os__.uncompact_uint32();
				// The list is rebuilt from scratch with the decoded size as its capacity. A count
				// past int.MaxValue turns negative in the cast and the constructor throws.
				occupyForts = new List<GFactionBattleDataFortPosition>((int)__size__);
				for (UInt32 __i__ = 0; __i__ < __size__; __i__ ++) {
					GFactionBattleDataFortPosition __v__ = new GFactionBattleDataFortPosition();
					// A new element is created for each entry, and the stream fills it in. The
					// cast result is what gets stored in the list.
					__v__ = (GFactionBattleDataFortPosition)__os__.unmarshal(__v__);
					occupyForts.Add(__v__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetRoleOccupyForts_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleId:").Append(roleId);
			sb.Append(",occupyForts:");
			if (occupyForts != null) {
				sb.Append('[');
				for (int __i__ = 0;  __i__ < occupyForts.Count; __i__ ++) {
				// This is a prefix comma. For example, three positions print as [p0,p1,p2], with
				// no trailing comma.
				if (__i__ > 0) sb.Append(',');
				ProtocolExtension.AppendEx(sb, occupyForts[__i__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
		return sb;}	} // class FactionBattleGetRoleOccupyForts_Re
} // namespace LANRAREL.Realm
