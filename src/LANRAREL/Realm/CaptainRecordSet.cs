/*
 * Defines protocol message type 10543, whose only payload is a list of ints called records.
 * MarshalField writes the list as a count followed by each int, and UnmarshalField reads that same
 * layout back into a new list. AppendTo renders the message as text. Both field methods return
 * true only for the name "records". For any other name they return false and touch nothing in the
 * stream.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class CaptainRecordSet : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 10543;

		/// <summary>
		/// Starts as an empty list, not null. A null list can still be marshalled, because it is
		/// written as a count of zero.
		/// </summary>
		public List<int> records = new List<int>();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CaptainRecordSet() : base(PROTOCOL_TYPE, 10240) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "records")
			{
				if (records != null)
				{
					// The count has to come before the items, because UnmarshalField reads it
					// first to know how many ints follow.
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
				// Replaces the whole list with one sized to the count. If the sender's list was
				// null, this produces an empty list rather than null.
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
			sb.Append("{" + "CaptainRecordSet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",records:");
			if (records != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < records.Count; ++__i)
				{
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
