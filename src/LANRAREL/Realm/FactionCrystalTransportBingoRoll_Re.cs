/*
 * Protocol message of type 21055 reporting a position, a rolled color, a list of int colors, a
 * roll count and a list of GCostOrBonusResult costs. Both lists use the same framing, a compact
 * unsigned count and then each element, with colors written as plain ints and costs as nested
 * objects. Decoding always builds fresh lists sized to the count, so a null list that is sent
 * arrives empty. AppendTo renders both lists in brackets and prints null for a null list.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

	public class FactionCrystalTransportBingoRoll_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21055;

		//value
		public int position = 0;
		public int rolled_color = 0;
		/// <summary>
		/// A list of plain ints: unlike costs, its elements are marshalled with the int overload
		/// and appended with Append, not AppendEx.
		/// </summary>
		public System.Collections.Generic.List<int> colors = new System.Collections.Generic.List<int>();
		public int faction_transport_bingo_roll_count = 0;
		public System.Collections.Generic.List<GCostOrBonusResult> costs = new System.Collections.Generic.List<GCostOrBonusResult>();

		public FactionCrystalTransportBingoRoll_Re() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "position")
			{
				__os__.marshal(position);
				return true;
			}
			if (fieldName == "rolled_color")
			{
				__os__.marshal(rolled_color);
				return true;
			}
			if (fieldName == "colors")
			{
				// Null writes count 0 with no elements, so the receiver gets an empty list.
				if (colors != null)
				{
					// For colors [2,5,2] this writes count 3 and then the ints 2, 5 and 2;
					// duplicates and order are kept.
					__os__.compact_uint32((UInt32) colors.Count);
					for (int _i=0, _n=colors.Count; _i<_n; ++_i)
						__os__.marshal(colors[_i]);
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			if (fieldName == "faction_transport_bingo_roll_count")
			{
				__os__.marshal(faction_transport_bingo_roll_count);
				return true;
			}
			if (fieldName == "costs")
			{
				// Same null-as-empty rule as colors: count 0 and no elements.
				if (costs != null)
				{
					__os__.compact_uint32((UInt32) costs.Count);
					for (int _i=0, _n=costs.Count; _i<_n; ++_i)
						__os__.marshal(costs[_i]);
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
			if (fieldName == "position")
			{
				position = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "rolled_color")
			{
				rolled_color = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "colors")
			{
				// Reads the count and then exactly that many ints; a count of 0 yields an empty,
				// non-null list.
				int _n = (int) __os__.uncompact_uint32();
				colors = new System.Collections.Generic.List<int>(_n);
				for (int _i=0; _i<_n; ++_i)
				{
					// Zero is only a placeholder; each value comes from the stream.
					int _v_ = 0;
					_v_ = __os__.unmarshal_int();
					colors.Add(_v_);
				}
				return true;
			}
			if (fieldName == "faction_transport_bingo_roll_count")
			{
				faction_transport_bingo_roll_count = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "costs")
			{
				// This _n is scoped to this branch, so it is separate from the colors count, and
				// each list reads its own count.
				int _n = (int) __os__.uncompact_uint32();
				costs = new System.Collections.Generic.List<GCostOrBonusResult>(_n);
				for (int _i=0; _i<_n; ++_i)
				{
					GCostOrBonusResult _v_ = new GCostOrBonusResult();
					_v_ = (GCostOrBonusResult) __os__.unmarshal(_v_);
					costs.Add(_v_);
				}
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionCrystalTransportBingoRoll_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",position:").Append(position);
			sb.Append(",rolled_color:").Append(rolled_color);
			sb.Append(",colors:");
			// A null list prints as null, while an empty one prints as [].
			if (colors != null)
			{
				sb.Append('[');
				for (int _i=0, _n=colors.Count; _i<_n; ++_i)
				{
					if (_i != 0) sb.Append(',');
					// Ints append as digits, so colors [2,5,2] render as colors:[2,5,2].
					sb.Append(colors[_i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(",faction_transport_bingo_roll_count:").Append(faction_transport_bingo_roll_count);
			sb.Append(",costs:");
			if (costs != null)
			{
				sb.Append('[');
				for (int _i=0, _n=costs.Count; _i<_n; ++_i)
				{
					if (_i != 0) sb.Append(',');
					sb.AppendEx(costs[_i]);;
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
