/*
 * Protocol type 11207 holds a nested GCostOrBonusResult and a list of ints, each handled by field
 * name. The bonus goes through the stream's object overloads, and the list is written as a compact
 * count followed by each int. Unknown names return false. AppendTo nests the bonus text and prints
 * the list as [a,b,...] or null.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerScoreExchange_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11207;
		public GCostOrBonusResult item_bonus = new GCostOrBonusResult();
		public System.Collections.Generic.List<int> tower_obtained_records = new System.Collections.Generic.List<int>();

		public TowerScoreExchange_Re() : base(PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "item_bonus" ) 
			{
				__os__.marshal(item_bonus); 
				return true; 
			}
			else if ( fieldName == "tower_obtained_records" ) 
			{
				// A null list is sent as count 0, so the reader rebuilds it as an empty list. For
				// example, [4,9] goes out as count 2, then 4, then 9.
				if (tower_obtained_records != null) {
					__os__.compact_uint32((uint)tower_obtained_records.Count);
					for (int i = 0; i < tower_obtained_records.Count; ++i) 
					{
						__os__.marshal(tower_obtained_records[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "item_bonus" ) 
			{
				item_bonus = (GCostOrBonusResult)(__os__.unmarshal(item_bonus)); 
				return true; 
			}
			else if ( fieldName == "tower_obtained_records" ) 
			{
				uint __len__ = __os__.uncompact_uint32();
				// The field is replaced by a new list that receives exactly as many ints as the
				// count says, so any earlier contents are discarded.
				tower_obtained_records = new System.Collections.Generic.List<int>();
				for (uint i = 0; i < __len__; ++i) 
				{
					int val = 0;
					val = __os__.unmarshal_int();
					tower_obtained_records.Add(val);
				}
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerScoreExchange_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",item_bonus:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, item_bonus);
			sb.Append(",tower_obtained_records:");
			if (tower_obtained_records != null) {
				sb.Append('[');
				for (int i = 0; i < tower_obtained_records.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(tower_obtained_records[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
