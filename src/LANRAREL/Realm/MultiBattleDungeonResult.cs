/*
 * Defines the message with protocol type 20109, which holds a dungeon id, a result byte, two award
 * lists and one MarshalData payload of open type. Field I/O is dispatched by name, and the same
 * names appear in MarshalField, UnmarshalField and AppendTo; a name that no branch knows returns
 * false. Both lists use a compact count prefix followed by their elements. The payload goes
 * through the stream's generic MarshalData routines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonResult : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 20109;
		public int  dungeonId = 0;
		public byte  result = 0;
		public List<GCostOrBonusResult>  dungeon_over_award =  new List<GCostOrBonusResult>();
		public List<GMultiBattleDungeonTeamMateAward>  teammate_over_award =  new List<GMultiBattleDungeonTeamMateAward>();
		/// <summary>
		/// This field is declared as the MarshalData base type and is null by default, so any
		/// MarshalData subtype can be carried here.
		/// </summary>
		public LANRAREL.Common.MarshalData  multi_battle_data = null;
		public MultiBattleDungeonResult() : base (PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				__os__.marshal(dungeonId);
				return true;
			}
			if (fieldName == "result") {
				__os__.marshal(result);
				return true;
			}
			if (fieldName == "dungeon_over_award") {
				if (dungeon_over_award != null) {
				__os__.compact_uint32((uint)dungeon_over_award.Count);
					for (int __i = 0; __i < dungeon_over_award.Count; ++__i)
						__os__.marshal(dungeon_over_award[__i]);
				} else {
					// A null award list is sent as count 0, and the receiver then builds an empty
					// list. After a round trip, null and empty cannot be told apart.
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "teammate_over_award") {
				if (teammate_over_award != null) {
				__os__.compact_uint32((uint)teammate_over_award.Count);
					for (int __i = 0; __i < teammate_over_award.Count; ++__i)
						__os__.marshal(teammate_over_award[__i]);
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "multi_battle_data") {
				__os__.marshal(multi_battle_data);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "result") {
				result = __os__.unmarshal_byte();
				return true;
			}
			if (fieldName == "dungeon_over_award") {
				uint __i1 = __os__.uncompact_uint32();
				// The count read from the stream becomes the list capacity. A value above
				// int.MaxValue turns negative in the unchecked cast, and the List constructor then
				// throws.
				dungeon_over_award = new List<GCostOrBonusResult>((int)__i1);
					for (uint __i = 0; __i < __i1; ++__i) {
						GCostOrBonusResult __v = new GCostOrBonusResult();
						__v = (GCostOrBonusResult)__os__.unmarshal(__v);
						dungeon_over_award.Add(__v);
					}
				return true;
			}
			if (fieldName == "teammate_over_award") {
				uint __i2 = __os__.uncompact_uint32();
				teammate_over_award = new List<GMultiBattleDungeonTeamMateAward>((int)__i2);
					for (uint __i = 0; __i < __i2; ++__i) {
						// A fresh instance is handed to unmarshal for each element, and the
						// returned object is cast back. Anything other than a
						// GMultiBattleDungeonTeamMateAward would throw InvalidCastException.
						GMultiBattleDungeonTeamMateAward __v = new GMultiBattleDungeonTeamMateAward();
						__v = (GMultiBattleDungeonTeamMateAward)__os__.unmarshal(__v);
						teammate_over_award.Add(__v);
					}
				return true;
			}
			if (fieldName == "multi_battle_data") {
				// No template instance is passed here, so the concrete type of this field is
				// whatever unmarshal_MarshalData yields; this class does not fix it.
				multi_battle_data = __os__.unmarshal_MarshalData();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonResult:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append(",result:").Append(result);
			sb.Append(",dungeon_over_award:");
			if (dungeon_over_award != null) {
				sb.Append('[');
				for (int __i = 0; __i < dungeon_over_award.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, dungeon_over_award[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",teammate_over_award:");
			if (teammate_over_award != null) {
				sb.Append('[');
				for (int __i = 0; __i < teammate_over_award.Count; ++__i) {
					if (__i != 0) sb.Append(',');
					ProtocolExtension.AppendEx(sb, teammate_over_award[__i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",multi_battle_data:");
			ProtocolExtension.AppendEx(sb, multi_battle_data);
			sb.Append("}}");
			return sb;
		}
	}
}
