/*
 * Protocol type 10433 has an int pos and a nested GItem, handled one named field per call. pos
 * uses the int reader and writer, item uses the object overloads, and unknown names return false.
 * AppendTo nests the item through ProtocolExtension.AppendEx.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasurePutOff_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10433;
		public int pos = 0;
		public GItem item = new GItem();

		public TreasurePutOff_Re() : base(PROTOCOL_TYPE, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "pos" ) 
			{
				__os__.marshal(pos); 
				return true; 
			}
			else if ( fieldName == "item" ) 
			{
				__os__.marshal(item); 
				return true; 
			}
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "pos" ) 
			{
				pos = __os__.unmarshal_int(); 
				return true; 
			}
			else if ( fieldName == "item" ) 
			{
				// The existing item is passed to unmarshal and the cast result is stored back; a
				// returned object that is not a GItem throws InvalidCastException.
				item = (GItem)(__os__.unmarshal(item)); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasurePutOff_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",pos:").Append(pos);
			sb.Append(",item:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, item);
			sb.Append("}}");
			return sb;
		}
	}
}
