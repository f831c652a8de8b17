/*
 * Pairs an int index with a nested GRoleInfo. GRoleInfo is a different type from the
 * GSimpleRoleInfo that arena and plunder opponents use. The nested record is written, read and
 * printed through the MarshalData overloads. Unknown names return false.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleTowerOpponent : MarshalData
	{
		public int index = 0;
		public GRoleInfo info = new GRoleInfo();

		public GSimpleTowerOpponent() {}


		public override int GetDataType()
		{
			return 30;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
			else if (fieldName == "info")
			{
				// The cast picks the MarshalData overload, so GRoleInfo encodes itself.
				__os__.marshal((MarshalData)info);
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "info")
			{
				// The existing info is passed to unmarshal, and the returned object, cast to
				// GRoleInfo, becomes the field.
				info = (GRoleInfo)__os__.unmarshal(info);
				return true;
			}
			else
				return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleTowerOpponent:");
			sb.Append("{");
			sb.Append("index:").Append(index);
			sb.Append(",");
			// The nested record prints through AppendEx after its "info:" label.
			ProtocolExtension.AppendEx(sb.Append("info:"), (MarshalData)info);
			sb.Append("}}");
			return sb;
		}
	}
}
