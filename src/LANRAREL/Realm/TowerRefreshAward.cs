/*
 * Protocol type 11208 has no fields of its own: both field hooks return false for every name, so
 * they never write to or read from the stream, and AppendTo prints only type and serial.
 */
using System.Text;

namespace LANRAREL.Realm {
	/// <summary>
	/// 
	/// 本协议由工具自动生成，请不要修改
	/// </summary>
	public class TowerRefreshAward : LANRAREL.IO.Protocol {
		public const int PROTOCOL_TYPE = 11208;

		public TowerRefreshAward() : base(PROTOCOL_TYPE, 128)
		{
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false; 
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false; 
		}

		/// <summary>
		/// 调试用：剖析本结构
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb) {
			sb.Append("{TowerRefreshAward:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
