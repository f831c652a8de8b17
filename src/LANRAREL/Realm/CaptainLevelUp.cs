/*
 * Request holding a long captain_uuid and a list of GCaptainLevelUp records, converted to and from
 * an OctetsStream by field name. The list is written as a compact count followed by each record,
 * with null sent as count 0. On reading, it is rebuilt from that count. Unmatched names return
 * false, and AppendTo prints the id and the bracketed list.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainLevelUp : Protocol
	{
		public new const int PROTOCOL_TYPE = 10516;

		public long captain_uuid = 0;
		public List<GCaptainLevelUp> cost_items = new List<GCaptainLevelUp>();
		public CaptainLevelUp() : base(10516, 4096)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "captain_uuid")
			{
				__os__.marshal(captain_uuid);
				return true;
			}

			if (fieldName == "cost_items")
			{
				if(cost_items != null)
				{
					// The count prefix lets UnmarshalField size the list and know how many records
					// to read.
					__os__.compact_uint32((uint)cost_items.Count);
					for (int __i = 0; __i < cost_items.Count; ++__i)
					{
						__os__.marshal(cost_items[__i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "captain_uuid")
			{
				captain_uuid = __os__.unmarshal_long();
				return true;
			}

			if (fieldName == "cost_items")
			{
				uint size = __os__.uncompact_uint32();
				// The list is always rebuilt here, so after a read cost_items is non-null even if
				// the sender's list was null.
				cost_items = new List<GCaptainLevelUp>((int)size);
				for (uint ig = 0; ig < size; ++ig)
				{
					GCaptainLevelUp __v = new GCaptainLevelUp();
					__v = (GCaptainLevelUp)__os__.unmarshal(__v);	
					cost_items.Add(__v);
				}
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CaptainLevelUp:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// captain_uuid is printed before the list, in the same order as the fields are
			// declared.
			sb.Append(",captain_uuid:").Append(captain_uuid);
			sb.Append(",cost_items:");
			
			if (cost_items != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < cost_items.Count; ++__i)
				{		
					if (__i != 0) sb.Append(',');	
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, cost_items[__i]);
				}
				sb.Append(']');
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
