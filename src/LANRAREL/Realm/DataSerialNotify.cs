/*
 * Defines message type 217, carrying one int, dataSerial, written and read under that name;
 * AppendTo renders it after type and serial, e.g.
 * {DataSerialNotify:{type:217,serial:1,dataSerial:42}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DataSerialNotify : Protocol
	{
		public const int PROTOCOL_TYPE = 217;

		public int dataSerial = 0;										//当前数据编号

		/// <summary>
		/// Uses the same number as PROTOCOL_TYPE, written out again rather than referenced.
		/// </summary>
		public DataSerialNotify() : base(217, 1024) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dataSerial") { __os__.marshal(dataSerial); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dataSerial") { dataSerial = __os__.unmarshal_int(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DataSerialNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dataSerial:").Append(dataSerial);
			sb.Append("}}");
			return sb;
		}
	}
}
