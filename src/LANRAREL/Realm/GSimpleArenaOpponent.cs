/*
 * Pairs a nested role summary with an integer rank. The nested info goes through the stream's
 * MarshalData overloads, so its own field methods produce and consume its part of the bytes.
 * Unknown names return false.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleArenaOpponent : MarshalData
	{
		public GSimpleRoleInfo info = new GSimpleRoleInfo();
		public int rank = 0;

		public GSimpleArenaOpponent() {}


		public override int GetDataType()
		{
			return 55;
		}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "info")
			{
				// The cast selects the MarshalData overload of marshal, so the nested record
				// encodes itself.
				__os__.marshal((MarshalData)info);
				return true;
			}
			else if (fieldName == "rank")
			{
				__os__.marshal(rank);
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				// The existing info object is passed in. The returned object, cast back to
				// GSimpleRoleInfo, replaces the field.
				info = (GSimpleRoleInfo)__os__.unmarshal(info);
				return true;
			}
			else if (fieldName == "rank")
			{
				rank = __os__.unmarshal_int();
				return true;
			}
			else
				return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleArenaOpponent:");
			sb.Append("{");
			// The nested record is printed through AppendEx, not through a plain Append.
			ProtocolExtension.AppendEx(sb.Append("info:"), (MarshalData)info);
			sb.Append(",");
			sb.Append("rank:").Append(rank);
			sb.Append("}}");
			return sb;
		}
	}
}
