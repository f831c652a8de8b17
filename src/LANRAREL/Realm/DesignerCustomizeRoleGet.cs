/*
 * Defines message type 60051 with one int, customType, written and read under that name and
 * printed by AppendTo, e.g. {DesignerCustomizeRoleGet:{type:60051,serial:2,customType:1}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DesignerCustomizeRoleGet : Protocol
	{
		public const int PROTOCOL_TYPE = 60051;

		public int customType = 0;

		/// <summary>
		/// The reply-named class DesignerCustomizeRoleGet_Re uses the next number, 60052.
		/// </summary>
		public DesignerCustomizeRoleGet() : base(60051, 128) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "customType") { __os__.marshal(customType); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// Any name other than customType returns false without reading anything.
			if (fieldName == "customType") { customType = __os__.unmarshal_int(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DesignerCustomizeRoleGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",customType:").Append(customType);
			sb.Append("}}");
			return sb;
		}
	}
}
