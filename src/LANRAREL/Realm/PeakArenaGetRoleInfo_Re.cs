/*
 * Declares a message with type 22179 that holds a list of GSimpleHero values and an int title. The
 * list is written as a compact uint32 count followed by each hero, and a null list is sent as a
 * count of 0. AppendTo prints the list, as null or in brackets, and then the title.
 */
using LANRAREL.IO;
using System;
using System.Text;
using System.Collections.Generic;

using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class PeakArenaGetRoleInfo_Re : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 22179;

		public List<GSimpleHero> defenseTeam = new List<GSimpleHero>();
		public int title = 0;

		public PeakArenaGetRoleInfo_Re() : base(PROTOCOL_TYPE, 1024) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "defenseTeam") {
				if (defenseTeam != null) {
					__os__.compact_uint32((uint)defenseTeam.Count);
					for (int __i1__ = 0; __i1__ < defenseTeam.Count; ++__i1__) {
						__os__.marshal(defenseTeam[__i1__]);
					}
				} else {
					// Because null is encoded as a count of 0, the reader always rebuilds
					// defenseTeam as a list, possibly an empty one.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "title") {
				__os__.marshal(title);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "defenseTeam") {
				uint __vsize1__ = __os__.uncompact_uint32();
				// The list is presized to the count just read, and each hero is unmarshalled into
				// a fresh GSimpleHero.
				defenseTeam = new List<GSimpleHero>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					GSimpleHero __elem1__ = new GSimpleHero();
					__elem1__ = (GSimpleHero)__os__.unmarshal(__elem1__);
					defenseTeam.Add(__elem1__);
				}
				return true;
			}
			else if (fieldName == "title") {
				title = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PeakArenaGetRoleInfo_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",defenseTeam:");
			if (defenseTeam != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < defenseTeam.Count; ++__i1__) {
					if (__i1__ > 0) sb.Append(',');
					sb.AppendEx(defenseTeam[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			// The title is appended after the list's closing bracket or after null.
			sb.Append(",title:").Append(title);
			sb.Append("}}");
			return sb;
		}
	}

}
