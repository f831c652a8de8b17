/*
 * Protocol type 11209 carries last_tower_award_time as a long and item_bonus as a nested
 * GCostOrBonusResult, one field per call. MarshalField writes the named field and UnmarshalField
 * reads it back; any other name returns false with the stream untouched. AppendTo nests the bonus
 * text through ProtocolExtension.AppendEx.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerRefreshAward_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11209;
		public long last_tower_award_time = 0L;
		public GCostOrBonusResult item_bonus = new GCostOrBonusResult();

		public TowerRefreshAward_Re() : base(PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "last_tower_award_time" ) 
			{
				__os__.marshal(last_tower_award_time); 
				return true; 
			}
			else if ( fieldName == "item_bonus" ) 
			{
				__os__.marshal(item_bonus); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "last_tower_award_time" ) 
			{
				last_tower_award_time = __os__.unmarshal_long(); 
				return true; 
			}
			else if ( fieldName == "item_bonus" ) 
			{
				// The existing instance is passed to unmarshal, and the returned object is cast
				// back and stored; the cast throws InvalidCastException if anything other than a
				// GCostOrBonusResult comes back.
				item_bonus = (GCostOrBonusResult)(__os__.unmarshal(item_bonus)); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerRefreshAward_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",last_tower_award_time:").Append(last_tower_award_time);
			sb.Append(",item_bonus:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, item_bonus);
			sb.Append("}}");
			return sb;
		}
	}
}
