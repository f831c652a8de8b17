/*
 * Defines protocol message type 10544, which has the same shape as CaptainRecordSet: a single int
 * list called records. The list is written as a count from compact_uint32 followed by one
 * marshalled int per entry. UnmarshalField reads the count with uncompact_uint32 and then that
 * many ints. A null list goes out as count zero, and AppendTo prints it as null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CaptainRecordSet_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 10544;

		public List<int> records = new List<int>();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CaptainRecordSet_Re() : base(PROTOCOL_TYPE, 10240) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "records")
			{
				if (records != null)
				{
					// Writes the count before the entries. The reader relies on this, since the
					// count is the only thing that tells it where the list ends.
					__os__.compact_uint32((uint)records.Count);
					for (int i = 0; i < records.Count; ++i)
						__os__.marshal(records[i]);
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
			if (fieldName == "records")
			{
				uint _ssize_0 = __os__.uncompact_uint32();
				// Builds a new list on every read, so anything already in records is dropped.
				records = new List<int>((int)_ssize_0);
				for (uint _i0 = 0; _i0 < _ssize_0; ++_i0)
				{ int _x = 0;
				_x = __os__.unmarshal_int();
				records.Add(_x); }
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CaptainRecordSet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",records:");
			if (records != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < records.Count; ++__i)
				{
					// A comma goes in only before the second and later items. The list 4, 9 prints
					// as [4,9], and an empty list prints as [].
					if (__i != 0) sb.Append(',');
					sb.Append(records[__i]);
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
