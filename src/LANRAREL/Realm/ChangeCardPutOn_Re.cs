/*
 * Defines reply message 11501, which carries NPC and card ids, a card item id, two 64-bit times
 * and a list of bag item changes. Scalar fields map one to one to a typed write in MarshalField
 * and the matching typed read in UnmarshalField. The bags list goes on the stream as a compact
 * count followed by each element, and reading rebuilds a fresh list from that count, so both sides
 * must keep the same element order and encoding.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChangeCardPutOn_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 11501;

		public int change_npc_id = 0;
		public int change_card_id = 0;
		public long change_card_item_id = 0;
		public long stop_change_npc_time = 0;
		public long begin_change_card_time = 0;
		public List<GRoleBagItemChange> bags = new List<GRoleBagItemChange>();

		public ChangeCardPutOn_Re() : base(11501, 65536) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "change_npc_id") { __os__.marshal(change_npc_id); return true; }
			else if (fieldName == "change_card_id") { __os__.marshal(change_card_id); return true; }
			else if (fieldName == "change_card_item_id") { __os__.marshal(change_card_item_id); return true; }
			else if (fieldName == "stop_change_npc_time") { __os__.marshal(stop_change_npc_time); return true; }
			else if (fieldName == "begin_change_card_time") { __os__.marshal(begin_change_card_time); return true; }
			else if (fieldName == "bags")
			{
				if (bags != null)
				{
					// The count comes first so the reader knows how many elements follow; three
					// changes write count 3 and then three marshalled items.
					__os__.compact_uint32((uint)bags.Count);
					for (int __i__ = 0; __i__ < bags.Count; ++__i__)
						__os__.marshal(bags[__i__]);
				}
				else
				{
					// A null list is written as count 0, so after a round trip the receiver holds
					// an empty list, not null.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "change_npc_id") { change_npc_id = __os__.unmarshal_int(); return true; }
			else if (fieldName == "change_card_id") { change_card_id = __os__.unmarshal_int(); return true; }
			else if (fieldName == "change_card_item_id") { change_card_item_id = __os__.unmarshal_long(); return true; }
			else if (fieldName == "stop_change_npc_time") { stop_change_npc_time = __os__.unmarshal_long(); return true; }
			else if (fieldName == "begin_change_card_time") { begin_change_card_time = __os__.unmarshal_long(); return true; }
			else if (fieldName == "bags")
			{
				uint size = __os__.uncompact_uint32();
				// Replaces any existing list, using the count just read as the initial capacity.
				bags = new List<GRoleBagItemChange>((int)size);
				for (uint i = 0; i < size; ++i)
				{
					GRoleBagItemChange __v__ = new GRoleBagItemChange();
					// Each element starts as a new instance handed to unmarshal, and the returned
					// object, cast back, is what gets added.
					__v__ = (GRoleBagItemChange)(__os__.unmarshal(__v__));
					bags.Add(__v__);
				}
				return true;
			}
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChangeCardPutOn_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",change_npc_id:").Append(change_npc_id);
			sb.Append(",change_card_id:").Append(change_card_id);
			sb.Append(",change_card_item_id:").Append(change_card_item_id);
			sb.Append(",stop_change_npc_time:").Append(stop_change_npc_time);
			sb.Append(",begin_change_card_time:").Append(begin_change_card_time);
			sb.Append(",bags:");
			if (bags != null)
			{
				sb.Append("[");
				for (int i = 0; i < bags.Count; ++i)
				{
					// The comma goes before every item but the first, giving [a,b,c] with no
					// trailing comma; a null list prints as null instead of brackets.
					if (i != 0)
						sb.Append(",");
					ProtocolExtension.AppendEx(sb, bags[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
