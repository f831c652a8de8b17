/*
 * Protocol type 11205 carries difficulty, floor, a list of GTowerFloor entries, several int and
 * long counters and times, and a nested GTowerRemain. MarshalField writes exactly the one field
 * whose name it is given, and UnmarshalField reads it back with the matching reader. Both return
 * false for unknown names. The towerfloors list goes out as a compact count followed by each
 * element. AppendTo renders every field, printing the list in brackets or as null.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerReset_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11205;
		public int difficulty = 0;
		public int floor = 0;
		public System.Collections.Generic.List<GTowerFloor> towerfloors = new System.Collections.Generic.List<GTowerFloor>();
		public long last_tower_reset_time = 0L;
		public long tower_score = 0L;
		public int tower_reset_historical_level = 0;
		public long tower_reset_historical_max_fightpower = 0L;
		public GTowerRemain remained_data = new GTowerRemain();
		public int tower_reset_count = 0;
		public long tower_reset_time = 0L;

		public TowerReset_Re() : base(PROTOCOL_TYPE, 4096)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "difficulty" ) 
			{
				__os__.marshal(difficulty); 
				return true; 
			}
			else if ( fieldName == "floor" ) 
			{
				__os__.marshal(floor); 
				return true; 
			}
			else if ( fieldName == "towerfloors" ) 
			{
				// A null list is written exactly like an empty one, as a count of 0, so after a
				// round trip it comes back as an empty list and never as null. With three floors,
				// the stream gets the count 3 and then the three GTowerFloor records in list
				// order.
				if (towerfloors != null) {
					__os__.compact_uint32((uint)towerfloors.Count);
					for (int i = 0; i < towerfloors.Count; ++i) 
					{
						// Each element is cast to MarshalData so the call binds to the marshal
						// overload for that type.
						__os__.marshal((LANRAREL.Common.MarshalData)towerfloors[i]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true; 
			}
			else if ( fieldName == "last_tower_reset_time" ) 
			{
				__os__.marshal(last_tower_reset_time); 
				return true; 
			}
			else if ( fieldName == "tower_score" ) 
			{
				__os__.marshal(tower_score); 
				return true; 
			}
			else if ( fieldName == "tower_reset_historical_level" ) 
			{
				__os__.marshal(tower_reset_historical_level); 
				return true; 
			}
			else if ( fieldName == "tower_reset_historical_max_fightpower" ) 
			{
				__os__.marshal(tower_reset_historical_max_fightpower); 
				return true; 
			}
			else if ( fieldName == "remained_data" ) 
			{
				__os__.marshal(remained_data); 
				return true; 
			}
			else if ( fieldName == "tower_reset_count" ) 
			{
				__os__.marshal(tower_reset_count); 
				return true; 
			}
			else if ( fieldName == "tower_reset_time" ) 
			{
				__os__.marshal(tower_reset_time); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "difficulty" ) 
			{
				difficulty = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "floor" ) 
			{
				floor = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "towerfloors" ) 
			{
				// The count read here is the one compact_uint32 wrote, and the loop then reads
				// exactly that many GTowerFloor records, so writer and reader must agree on the
				// element type.
				uint __len__ = __os__.uncompact_uint32();
				// A fresh list replaces the field, so entries held before the read are dropped
				// rather than merged.
				towerfloors = new System.Collections.Generic.List<GTowerFloor>();
				for (uint i = 0; i < __len__; ++i) 
				{
					// Each element starts from its own new GTowerFloor, which is passed to
					// unmarshal; the returned object is cast back and appended.
					GTowerFloor val = new GTowerFloor();
					val = (GTowerFloor)(__os__.unmarshal(val));
					towerfloors.Add(val);
				}
				return true; 
			}
			else if ( fieldName == "last_tower_reset_time" ) 
			{
				last_tower_reset_time = __os__.unmarshal_long(); 
				return true; 
			}
			else if ( fieldName == "tower_score" ) 
			{
				tower_score = __os__.unmarshal_long(); 
				return true; 
			}
			else if ( fieldName == "tower_reset_historical_level" ) 
			{
				tower_reset_historical_level = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "tower_reset_historical_max_fightpower" ) 
			{
				tower_reset_historical_max_fightpower = __os__.unmarshal_long(); 
				return true; 
			}
			else if ( fieldName == "remained_data" ) 
			{
				// remained_data is passed to unmarshal and replaced by the cast result; a returned
				// object of another type throws InvalidCastException.
				remained_data = (GTowerRemain)(__os__.unmarshal(remained_data)); 
				return true; 
			}
			else if ( fieldName == "tower_reset_count" ) 
			{
				tower_reset_count = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "tower_reset_time" ) 
			{
				tower_reset_time = __os__.unmarshal_long(); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerReset_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",difficulty:").Append(difficulty);
			sb.Append(",floor:").Append(floor);
			sb.Append(",towerfloors:");
			// null prints as the word null while an empty list prints as [], so the text tells the
			// two apart even though the written stream does not.
			if (towerfloors != null) {
				sb.Append('[');
				for (int i = 0; i < towerfloors.Count; ++i) {
					// The comma goes before every element except the first, so two floors give
					// [a,b] with no trailing comma.
					if (i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, towerfloors[i]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append(",last_tower_reset_time:").Append(last_tower_reset_time);
			sb.Append(",tower_score:").Append(tower_score);
			sb.Append(",tower_reset_historical_level:").Append(tower_reset_historical_level);
			sb.Append(",tower_reset_historical_max_fightpower:").Append(tower_reset_historical_max_fightpower);
			sb.Append(",remained_data:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, remained_data);
			sb.Append(",tower_reset_count:").Append(tower_reset_count);
			sb.Append(",tower_reset_time:").Append(tower_reset_time);
			sb.Append("}}");
			return sb;
		}
	}
}
