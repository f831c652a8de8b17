/*
 * Defines protocol message type 21209, which carries a list of GCardInfo objects called infoList
 * and an int card_isExchanged_count. The list is written as a count followed by each object.
 * UnmarshalField rebuilds the list from that same layout, creating a new GCardInfo for each entry.
 * AppendTo prints the list in brackets, then the count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardShowInfo_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21209;

		public List<GCardInfo> infoList = new List<GCardInfo>();
		public int card_isExchanged_count = 0;
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardShowInfo_Re() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "infoList")
			{
				if (infoList != null)
				{
					// The count comes first so the reader knows how many GCardInfo objects to
					// read. A null list is written as a count of zero instead.
					__os__.compact_uint32((uint)infoList.Count);
					for (int i = 0; i < infoList.Count; ++i)
						__os__.marshal(infoList[i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if(fieldName == "card_isExchanged_count")
			{
				__os__.marshal(card_isExchanged_count);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "infoList")
			{
				uint _ssize_0 = __os__.uncompact_uint32();
				// The new list replaces the old one. An empty list comes back when the sender's
				// list was empty or null.
				infoList = new List<GCardInfo>((int)_ssize_0);
				for (uint _i0 = 0; _i0 < _ssize_0; ++_i0)
				{
					// Each element starts as a fresh GCardInfo, and the list keeps the object that
					// unmarshal returns.
					GCardInfo _x = new GCardInfo();
					_x = (GCardInfo)__os__.unmarshal(_x);
					infoList.Add(_x);
				}
				return true;
			}else if(fieldName == "card_isExchanged_count")
			{
				// The exchange count is a plain int, read with unmarshal_int.
				card_isExchanged_count = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardShowInfo_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",infoList:");
			if (infoList != null)
			{
				sb.Append('[');
				for (int __i = 0; __i < infoList.Count; ++__i)
				{
					if (__i != 0) sb.Append(',');
					sb.AppendEx(infoList[__i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",card_isExchanged_count:").Append(card_isExchanged_count);
			sb.Append("}}");
			return sb;
		}
	}
}
