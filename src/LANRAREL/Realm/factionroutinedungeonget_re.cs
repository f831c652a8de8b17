/*
 * Reply message carrying a list of GFactionRoutineDungeonHistory entries and a long version. The
 * list goes on the wire as a compact count followed by each entry marshalled in order.
 * UnmarshalField rebuilds it entry by entry into a new list, replacing the current one. AppendTo
 * prints the bracketed list first, then the version.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonGet_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21554;
		public List<GFactionRoutineDungeonHistory> dungeonhistories = new List<GFactionRoutineDungeonHistory>();
		public long version = 0;
		public FactionRoutineDungeonGet_Re() : base(21554, 0)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonhistories")
			{
				// A null list is sent as count 0, so the reader gets an empty list back and cannot
				// distinguish null from empty.
				if (dungeonhistories != null)
				{
					__os__.compact_uint32((uint)dungeonhistories.Count);
					for (int __i = 0; __i < dungeonhistories.Count; __i++)
					{
						__os__.marshal(dungeonhistories[__i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonhistories")
			{
				dungeonhistories = new List<GFactionRoutineDungeonHistory>();
				uint __size = __os__.uncompact_uint32();
				// Capacity comes from the count just read. A count above int.MaxValue becomes
				// negative in the cast, and the List constructor throws
				// ArgumentOutOfRangeException.
				dungeonhistories = new List<GFactionRoutineDungeonHistory>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					// Each entry starts as a new default object that unmarshal fills. Its result
					// is cast back and appended, so the entries keep their stream order.
					GFactionRoutineDungeonHistory __v = new GFactionRoutineDungeonHistory();
					__v = (GFactionRoutineDungeonHistory)__os__.unmarshal(__v);
					dungeonhistories.Add(__v);
				}
				return true;
			}
			else if (fieldName == "version")
			{
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",dungeonhistories:");
			if (dungeonhistories != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < dungeonhistories.Count; __i++)
				{
					if (__i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, dungeonhistories[__i]);}
				sb.Append("]");
			}else {
				sb.Append("null");
			}
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}
	}

}
