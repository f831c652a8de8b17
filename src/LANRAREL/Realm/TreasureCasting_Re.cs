/*
 * Protocol type 10441 holds a GCostOrBonusResult and a list of GItem records, handled by field
 * name. result uses the stream's object overloads, and treasure is written as a compact count
 * followed by each item. Unknown names return false. AppendTo nests both through
 * ProtocolExtension.AppendEx, with the list in brackets or null.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureCasting_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10441;
		public GCostOrBonusResult result = new GCostOrBonusResult();
		public System.Collections.Generic.List<GItem> treasure = new System.Collections.Generic.List<GItem>();

		public TreasureCasting_Re() : base(PROTOCOL_TYPE, 10240)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "result" ) 
			{
				__os__.marshal(result); 
				return true; 
			}
			else if ( fieldName == "treasure" ) 
			{
				if (treasure != null) {
					__os__.compact_uint32((uint)treasure.Count);
					for (int i = 0; i < treasure.Count; ++i) 
					{
						// The cast to MarshalData makes the call bind to the marshal overload for
						// that type. With two items, the stream holds count 2 and then both items
						// in list order.
						__os__.marshal((LANRAREL.Common.MarshalData)treasure[i]);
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
			if ( fieldName == "result" ) 
			{
				result = (GCostOrBonusResult)(__os__.unmarshal(result)); 
				return true; 
			}
			else if ( fieldName == "treasure" ) 
			{
				uint __len__ = __os__.uncompact_uint32();
				treasure = new System.Collections.Generic.List<GItem>();
				for (uint i = 0; i < __len__; ++i) 
				{
					// Every element gets its own new GItem, which is passed to unmarshal; the
					// returned object is cast back before it is added.
					GItem val = new GItem();
					val = (GItem)(__os__.unmarshal(val));
					treasure.Add(val);
				}
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureCasting_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",result:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, result);
			sb.Append(",treasure:");
			if (treasure != null) {
				sb.Append('[');
				for (int i = 0; i < treasure.Count; ++i) {
					if (i != 0) sb.Append(',');
					LANRAREL.IO.ProtocolExtension.AppendEx(sb, treasure[i]);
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
