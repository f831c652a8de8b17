/*
 * Defines message type 60052, whose only field is a GRoleInfo object, marshalled as a nested
 * object under the name info and printed through ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DesignerCustomizeRoleGet_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 60052;

		public GRoleInfo info = new GRoleInfo();

		public DesignerCustomizeRoleGet_Re() : base(60052, 10240) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "info") { __os__.marshal(info); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// The existing info instance is passed to unmarshal, and the returned object, cast to
			// GRoleInfo, replaces the field.
			if (fieldName == "info") { info = (GRoleInfo)(__os__.unmarshal(info)); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DesignerCustomizeRoleGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			ProtocolExtension.AppendEx(sb.Append(",info:"), info);
			sb.Append("}}");
			return sb;
		}
	}
}
