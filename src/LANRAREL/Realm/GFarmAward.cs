/*
 * Holds a list of int ids and a nested GCostOrBonusResult, and serializes them through an
 * OctetsStream by field name. criticalIds is written as a compact unsigned count followed by each
 * int, and read back into a new list of that size. award is read by passing the current instance
 * to the stream and keeping the object it returns.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFarmAward : LANRAREL.Common.MarshalData
	{
		public List<int> criticalIds = new List<int>();
		public GCostOrBonusResult award = new GCostOrBonusResult();
		public GFarmAward()
		{
		}

		public override int GetDataType() 
		{
			return 86;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "criticalIds")
			{
				// A null list is sent as count 0 and therefore comes back as an empty list.
				if (criticalIds != null)
				{
					__os__.compact_uint32((uint)criticalIds.Count);
					for (int i = 0; i < criticalIds.Count; ++i)
					{
						__os__.marshal(criticalIds[i]);
					}
				}else{
					__os__.compact_uint32(0);
				}
				return true;
			}
		if (fieldName == "award")
			{
				__os__.marshal(award);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "criticalIds")
			{
				uint count = __os__.uncompact_uint32();
				criticalIds = new List<int>((int)count);
				for (uint i = 0; i < count; ++i)
				{
					// Plain ints are read directly, not as nested objects as in the object lists
					// of the other classes.
					int v = 0;
					v = __os__.unmarshal_int();
					criticalIds.Add(v);
				}
				return true;
			}
		if (fieldName == "award")
			{
				award = (GCostOrBonusResult)__os__.unmarshal(award);
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GFarmAward:{");
			sb.Append("criticalIds:");
			if (criticalIds != null)
			{
				sb.Append('[');
				for (int i = 0; i < criticalIds.Count; ++i)
				{
					if (i != 0) sb.Append(',');
					// The ints are appended as plain numbers without AppendEx, so two ids print as
					// [4,9].
					sb.Append(criticalIds[i]);
				}
				sb.Append("]");
			}else{
				sb.Append("null");
			}
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",award:"), award);
			sb.Append("}}");
			return sb;
		}

	}

}
