/*
 * Request message with a long version and a list of long ids. ids is written as a compact count
 * followed by each id as a long. UnmarshalField reads the count and then that many longs into a
 * new list. AppendTo prints the ids in brackets, so ids 4 and 9 appear as ids:[4,9].
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonRewardGet : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21555;
		public long version = 0;
		public List<long> ids = new List<long>();
		public FactionRoutineDungeonRewardGet() : base(21555, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			else if (fieldName == "ids")
			{
				// A null ids list is sent as count 0, so the receiver sees an empty list, not
				// null.
				if (ids != null)
				{
					__os__.compact_uint32((uint)ids.Count);
					for (int __i = 0; __i < ids.Count; __i++)
					{
						__os__.marshal(ids[__i]);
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
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				version = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "ids")
			{
				ids = new List<long>();
				uint __size = __os__.uncompact_uint32();
				// Capacity is taken from the read count. A count above int.MaxValue becomes
				// negative in the cast, and the List constructor throws
				// ArgumentOutOfRangeException.
				ids = new List<long>((int)__size);
				for (uint __i = 0; __i < __size; __i++)
				{
					long __v = 0;
					__v = __os__.unmarshal_long();
					ids.Add(__v);
				}
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonRewardGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",version:").Append(version);
			sb.Append(",ids:");
			if (ids != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < ids.Count; __i++)
				{
					if (__i != 0) sb.Append(',');
					// ids are plain longs, so they are appended directly rather than through
					// AppendEx.
					sb.Append(ids[__i]);}
				sb.Append("]");
			}else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

}
