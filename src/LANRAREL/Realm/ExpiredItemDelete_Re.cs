/*
 * Defines a protocol message holding a list of GRoleBagItemChange entries. The list is written as
 * a compact uint32 count followed by each entry as marshal data and read back in the same order,
 * and the text form lists every entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class ExpiredItemDelete_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10145;
		public List<GRoleBagItemChange> bags = new List<GRoleBagItemChange>(); // grolebag-itemchange (list)

		public ExpiredItemDelete_Re()
			: base(10145, 1024)
		{
		}

		protected override bool MarshalField(String fieldName, OctetsStream __os__)
		{
			switch (fieldName)
			{
			case "bags": // grolebag-itemchange (list)
				if (bags != null)
				{
					__os__.compact_uint32((uint)bags.Count);
					for (int i = 0; i < bags.Count; ++i)
					{
						GRoleBagItemChange v = bags[i];
						__os__.marshal((MarshalData)v);
					}
				}
				else
				{
					// A null list is written as count 0, so the reader rebuilds it as an empty
					// list rather than null.
					__os__.compact_uint32((uint)0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(String fieldName, OctetsStream __os__)
		{
			switch (fieldName)
			{
			case "bags": // grolebag-itemchange (list)
				{
					uint size = __os__.uncompact_uint32();
					bags = new List<GRoleBagItemChange>();
					for (uint i = 0; i < size; ++i)
					{
						// Each entry starts as a fresh instance that unmarshal fills; the result
						// is cast back, and the cast throws InvalidCastException if unmarshal
						// returns another type.
						GRoleBagItemChange v = new GRoleBagItemChange();
						v = (GRoleBagItemChange) __os__.unmarshal((MarshalData)v);
						bags.Add(v);
					}
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ExpiredItemDelete_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",bags:");
			if (bags != null)
			{
				sb.Append('[');
				for (int i = 0; i < bags.Count; ++i)
				{
					if (i != 0)
						sb.Append(',');
					sb.AppendEx((MarshalData)bags[i]);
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
