/*
 * Carries a list of GFactionEvent and a long version under protocol type 19661. The list goes on
 * the wire as a compact count followed by each element, and it is rebuilt from that count when
 * read.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionEventsGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19661;

		public List<GFactionEvent> events = new List<GFactionEvent>(); 
		public long version = (long)0; 
		public FactionEventsGet_Re () : base(PROTOCOL_TYPE, 0)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "events")
			{
				// A null list is written as count 0, so UnmarshalField gives it back as an empty
				// list, not null.
				if (events != null)
				{
					__os__.compact_uint32((uint)events.Count);
					for (int ix = 0; ix < events.Count; ++ix)
					{
						__os__.marshal(events[ix]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "events")
			{
				// The count is read first and sizes a brand-new list, so any events held before
				// the read are dropped rather than merged.
				uint size = __os__.uncompact_uint32();
				events = new List<GFactionEvent>((int)size);
				for (uint ix = 0; ix < size; ++ix)
				{
					// Each element starts as a new GFactionEvent passed to unmarshal, and the
					// returned object is the one added.
					GFactionEvent tmp = new GFactionEvent();
					tmp = (GFactionEvent)__os__.unmarshal(tmp);
					events.Add(tmp);
				}
				return true;
			}
			if(fieldName == "version")
			{
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionEventsGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",events:");
			// Prints null for a null list, [] for an empty one and [a,b] for two events, since a
			// comma is written before every element except the first.
			if(events != null)
			{
				sb.Append('[');
				for(int i = 0; i < events.Count; i++) 
				{
					if(i != 0) sb.Append(',');
					sb.AppendEx(events[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}
	}
}
