/*
 * Defines reply message 10010, which returns role data, faction data and arena data as nested
 * objects, plus extraData and a text extraInfo. Nested objects are written with marshal and read
 * by passing the current instance to unmarshal and casting the result back. extraData is declared
 * as the general MarshalData type and is read with unmarshal_MarshalData rather than a typed cast.
 * AppendTo renders every field through ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class DebugCommand_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 10010;

		/// <summary>
		/// The three nested objects start as new instances, while extraData starts as null until it
		/// is set or read.
		/// </summary>
		public GRoleData roledata = new GRoleData();
		public GRoleFactionData roleFactionData = new GRoleFactionData();
		public GRoleArenaData roleArenaData = new GRoleArenaData();
		public MarshalData extraData = null;	// GRoleServantData or GFactionData
		public string extraInfo = "";

		public DebugCommand_Re() : base(10010, 1024000) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roledata") { __os__.marshal(roledata); return true; }
			else if (fieldName == "roleFactionData") { __os__.marshal(roleFactionData); return true; }
			else if (fieldName == "roleArenaData") { __os__.marshal(roleArenaData); return true; }
			else if (fieldName == "extraData") { __os__.marshal(extraData); return true; }
			else if (fieldName == "extraInfo") { __os__.marshal(extraInfo); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roledata") { roledata = (GRoleData)(__os__.unmarshal(roledata)); return true; }
			else if (fieldName == "roleFactionData") { roleFactionData = (GRoleFactionData)(__os__.unmarshal(roleFactionData)); return true; }
			else if (fieldName == "roleArenaData") { roleArenaData = (GRoleArenaData)(__os__.unmarshal(roleArenaData)); return true; }
			else if (fieldName == "extraData") { extraData = __os__.unmarshal_MarshalData(); return true; }
			else if (fieldName == "extraInfo") { extraInfo = __os__.unmarshal_String(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{DebugCommand_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// AppendEx receives the builder already holding the label, so each value follows its
			// name, e.g. ,roledata: and then the object's text.
			ProtocolExtension.AppendEx(sb.Append(",roledata:"), roledata);
			ProtocolExtension.AppendEx(sb.Append(",roleFactionData:"), roleFactionData);
			ProtocolExtension.AppendEx(sb.Append(",roleArenaData:"), roleArenaData);
			ProtocolExtension.AppendEx(sb.Append(",extraData:"), extraData);
			ProtocolExtension.AppendEx(sb.Append(",extraInfo:"), extraInfo);
			sb.Append("}}");
			return sb;
		}
	}
}
