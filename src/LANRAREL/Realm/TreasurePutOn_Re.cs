/*
 * Protocol type 10431 holds an int pos and two GItem records, on_item and off_item, each
 * serialised by field name. pos uses the int reader and writer, and the items use the stream's
 * object overloads. Unknown names return false. AppendTo nests both items through
 * ProtocolExtension.AppendEx.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasurePutOn_Re : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10431;
		public int pos = 0;
		/// <summary>
		/// Both items start as new GItem instances, so MarshalField and AppendTo have an object to
		/// pass on even before any read.
		/// </summary>
		public GItem on_item = new GItem();
		public GItem off_item = new GItem();

		public TreasurePutOn_Re() : base(PROTOCOL_TYPE, 2048)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "pos" ) 
			{
				__os__.marshal(pos); 
				return true; 
			}
			else if ( fieldName == "on_item" ) 
			{
				__os__.marshal(on_item); 
				return true; 
			}
			else if ( fieldName == "off_item" ) 
			{
				__os__.marshal(off_item); 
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
			else if ( fieldName == "on_item" ) 
			{
				// Each item is passed to unmarshal and replaced by the cast result; a returned
				// object of another type throws InvalidCastException.
				on_item = (GItem)(__os__.unmarshal(on_item)); 
				return true; 
			}
			else if ( fieldName == "off_item" ) 
			{
				off_item = (GItem)(__os__.unmarshal(off_item)); 
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasurePutOn_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",pos:").Append(pos);
			sb.Append(",on_item:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, on_item);
			sb.Append(",off_item:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, off_item);
			sb.Append("}}");
			return sb;
		}
	}
}
