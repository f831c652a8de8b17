/*
 * Defines protocol message type 21205, which carries an int-to-int dictionary called infoMap and a
 * nested GCostOrBonusResult called carduse. The map is written as an entry count followed by a key
 * and then a value for each entry. UnmarshalField reads that layout back into a new dictionary.
 * AppendTo prints the map in braces as key:value pairs, then carduse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CardShow_Re : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 21205;

		public Dictionary<int, int> infoMap = new Dictionary<int, int>();
		public GCostOrBonusResult carduse = new GCostOrBonusResult();
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public CardShow_Re() : base(PROTOCOL_TYPE, 1024) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "infoMap")
			{
				if (infoMap != null)
				{
					// The count covers entries, not ints. Two entries mean two keys and two values
					// follow, four ints in all.
					__os__.compact_uint32((uint)infoMap.Count);
					Dictionary<int, int>.Enumerator _itr = infoMap.GetEnumerator();
					// Entries are written in the dictionary's enumeration order, and nothing here
					// sorts them.
					while (_itr.MoveNext())
					{
						int _v = _itr.Current.Key;
						__os__.marshal(_v);
						// The same local holds the key first and then the value, so each entry's
						// key always comes before its value in the stream.
						_v = _itr.Current.Value;
						__os__.marshal(_v);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if(fieldName == "carduse")
			{
				__os__.marshal(carduse);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "infoMap")
			{
				uint _ssize_0 = __os__.uncompact_uint32();
				// Creates a new dictionary with capacity for the count read, replacing whatever
				// map the field held before.
				infoMap = new Dictionary<int, int>((int)_ssize_0);
				for (uint _i0 = 0; _i0 < _ssize_0; ++_i0)
				{
					int _k_ = 0;
					_k_ = __os__.unmarshal_int();
					int _v_ = 0;
					_v_ = __os__.unmarshal_int();
					// Uses Add, which throws an ArgumentException if the stream contains the same
					// key twice.
					infoMap.Add(_k_, _v_);
				}
				return true;
			}else if(fieldName == "carduse")
			{
				carduse = (GCostOrBonusResult)__os__.unmarshal(carduse);
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "CardShow_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",infoMap:");
			if (infoMap != null)
			{
				sb.Append('{');
				int infoMap___i = 0;
				Dictionary<int, int>.Enumerator infoMap___itr = infoMap.GetEnumerator();
				while (infoMap___itr.MoveNext())
				{
					// Uses a running index so that a comma goes only between pairs. The map {5→2,
					// 8→1} prints as {5:2,8:1}.
					int __i = infoMap___i ++;
					if (__i != 0) sb.Append(',');
					sb.Append(infoMap___itr.Current.Key);
					sb.Append(":");
					sb.Append(infoMap___itr.Current.Value);
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",carduse:").AppendEx(carduse);
			sb.Append("}}");
			return sb;
		}
	}
}
