/*
 * Carries a list of GTournamentMessage through an OctetsStream. The list is written as a compact
 * unsigned count followed by each message, and read back by decoding that count and unmarshalling
 * that many fresh objects. AppendTo prints the list in brackets, or null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TournamentMessageGet_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21717;
		public List<GTournamentMessage> messages = new List<GTournamentMessage>();
		
		public TournamentMessageGet_Re()
			:base(PROTOCOL_TYPE, 4096)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "messages") {
				// The count is written first so the reader knows how many messages follow. A list
				// of 2 writes the count 2 and then two records.
				if(messages != null) {
					__os__.compact_uint32((uint)messages.Count);
					for(int __indx = 0; __indx < messages.Count; __indx++)
						__os__.marshal(messages[__indx]);
				} else {
					// A null list is sent as count 0, so it arrives as an empty list.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "messages") {
				// The decoded count sets both the loop bound and the initial capacity. The old
				// list is replaced.
				uint __size = __os__.uncompact_uint32();
				messages = new List<GTournamentMessage>((int)__size);
				for(uint __indx = 0; __indx < __size; __indx++) {
					// Each element is unmarshalled into its own new object, so the list never
					// shares instances.
					GTournamentMessage v = new GTournamentMessage();
					v = (GTournamentMessage)__os__.unmarshal(v);
					messages.Add(v);
				}
				return true;
			}
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentMessageGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",messages:");
			// Two messages print as [a,b], with no comma before the first and null for a null
			// list.
			if (messages != null){
				sb.Append('[');
				for (int __indx = 0; __indx < messages.Count; __indx++) {
					if (__indx != 0) sb.Append(',');
					sb.AppendEx(messages[__indx]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
