/*
 * Carries a list of GFactionGamblingPacket and an int totalPacket under protocol type 21252. The
 * list is written as a compact count plus each element and rebuilt from that count when read.
 * totalPacket is a separate int that nothing in this class derives from the list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingSync_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21252;

		public List<GFactionGamblingPacket> packets = new List<GFactionGamblingPacket>(); 
		public int totalPacket = 0; 
		public FactionGamblingSync_Re () : base(PROTOCOL_TYPE, 10240)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "packets")
			{
				// A null packets list is written as count 0, so the reader gets an empty list
				// back.
				if (packets != null)
				{
					__os__.compact_uint32((uint)packets.Count);
					for (int ix = 0; ix < packets.Count; ++ix)
					{
						__os__.marshal(packets[ix]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "totalPacket")
			{
				__os__.marshal(totalPacket);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "packets")
			{
				// A new list sized to the count replaces packets, so earlier contents are
				// discarded. Each element is a new packet filled through unmarshal.
				uint size = __os__.uncompact_uint32();
				packets = new List<GFactionGamblingPacket>((int)size);
				for (uint ix = 0; ix < size; ++ix)
				{
					GFactionGamblingPacket tmp = new GFactionGamblingPacket();
					tmp = (GFactionGamblingPacket)__os__.unmarshal(tmp);
					packets.Add(tmp);
				}
				return true;
			}
			if(fieldName == "totalPacket")
			{
				totalPacket = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingSync_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",packets:");
			// Null prints as null and an empty list as []. A comma precedes every element after
			// the first.
			if(packets != null)
			{
				sb.Append('[');
				for(int i = 0; i < packets.Count; i++) 
				{
					if(i != 0) sb.Append(',');
					sb.AppendEx(packets[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",totalPacket:").Append(totalPacket);
			sb.Append("}}");
			return sb;
		}
	}
}
