/*
 * Carries a list of GSimpleFaction under protocol type 19651. It uses the same count-then-elements
 * layout as the other list messages here.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionFind_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19651;

		public List<GSimpleFaction> infos = new List<GSimpleFaction>(); 
		public FactionFind_Re () : base(PROTOCOL_TYPE, 0)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "infos")
			{
				// A null infos is written as count 0. A list of three writes the count 3 and then
				// three elements in list order.
				if (infos != null)
				{
					__os__.compact_uint32((uint)infos.Count);
					for (int ix = 0; ix < infos.Count; ++ix)
					{
						__os__.marshal(infos[ix]);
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
			if(fieldName == "infos")
			{
				// A fresh list sized to the count replaces infos, so a count of 0 yields an empty
				// list, never null.
				uint size = __os__.uncompact_uint32();
				infos = new List<GSimpleFaction>((int)size);
				for (uint ix = 0; ix < size; ++ix)
				{
					// Each entry is a new GSimpleFaction handed to unmarshal, and the returned
					// object is what gets added.
					GSimpleFaction tmp = new GSimpleFaction();
					tmp = (GSimpleFaction)__os__.unmarshal(tmp);
					infos.Add(tmp);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionFind_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",infos:");
			// Null prints as null. Otherwise the elements are joined by commas inside brackets,
			// for example [a,b,c] for three.
			if(infos != null)
			{
				sb.Append('[');
				for(int i = 0; i < infos.Count; i++) 
				{
					if(i != 0) sb.Append(',');
					sb.AppendEx(infos[i]);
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
