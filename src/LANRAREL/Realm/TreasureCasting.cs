/*
 * Protocol type 10440 carries a list of long uuids. The list is written as a compact count
 * followed by each value, and read back into a fresh list of the same length. Other field names
 * return false. AppendTo prints the uuids in brackets, or null when the list is null.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TreasureCasting : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 10440;
		public System.Collections.Generic.List<long> uuid = new System.Collections.Generic.List<long>();

		public TreasureCasting() : base(PROTOCOL_TYPE, 1024)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if ( fieldName == "uuid" ) 
			{
				// Null and empty lists both produce a count of 0, so the receiver sees an empty
				// list either way.
				if (uuid != null) {
					__os__.compact_uint32((uint)uuid.Count);
					for (int i = 0; i < uuid.Count; ++i) 
					{
						__os__.marshal(uuid[i]);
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
			if ( fieldName == "uuid" ) 
			{
				uint __len__ = __os__.uncompact_uint32();
				// Each read starts from a new list, so a reused message object does not keep uuids
				// from an earlier read.
				uuid = new System.Collections.Generic.List<long>();
				for (uint i = 0; i < __len__; ++i) 
				{
					long val = 0L;
					val = __os__.unmarshal_long();
					uuid.Add(val);
				}
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TreasureCasting:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",uuid:");
			if (uuid != null) {
				sb.Append('[');
				for (int i = 0; i < uuid.Count; ++i) {
					if (i != 0) sb.Append(',');
					sb.Append(uuid[i]);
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
