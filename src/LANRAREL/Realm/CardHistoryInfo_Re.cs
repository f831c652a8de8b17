/*
 * Defines protocol message type 21211, whose payload is a list of GCardHistoryInfo objects called
 * historyInfo. The list goes on the wire as a count from compact_uint32 followed by each object
 * marshalled in turn. UnmarshalField reads the count and then builds that many objects. AppendTo
 * prints the list in brackets, formatting each element with AppendEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardHistoryInfo_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21211;

		public List<GCardHistoryInfo> historyInfo = new List<GCardHistoryInfo>();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardHistoryInfo_Re() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "historyInfo")
			{
				if (historyInfo != null)
				{
					// A null list is written as count zero, so the reader gets back an empty list,
					// never null.
					__os__.compact_uint32((uint)historyInfo.Count);
					for (int i = 0; i < historyInfo.Count; ++i)
						__os__.marshal(historyInfo[i]);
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
			if (fieldName == "historyInfo")
			{
				uint _ssize_0 = __os__.uncompact_uint32();
				// Builds a new list sized to the count, replacing whatever the field held before.
				historyInfo = new List<GCardHistoryInfo>((int)_ssize_0);
				for (uint _i0 = 0; _i0 < _ssize_0; ++_i0)
				{
					// Each element starts as a fresh instance, which is handed to unmarshal. The
					// object that comes back is the one added to the list.
					GCardHistoryInfo _x = new GCardHistoryInfo();
					_x = (GCardHistoryInfo)__os__.unmarshal(_x);
					historyInfo.Add(_x);
				}
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardHistoryInfo_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",historyInfo:");
			if (historyInfo != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < historyInfo.Count; ++__i)
				{
					if (__i != 0) sb.Append(',');
					// Elements are objects, so they go through AppendEx rather than Append.
					sb.AppendEx(historyInfo[__i]);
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
