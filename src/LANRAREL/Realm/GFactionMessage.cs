/*
 * Carries a timestamped text message and reads or writes its two fields, time as a long and
 * content as a string, through an OctetsStream by field name.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class GFactionMessage : LANRAREL.Common.MarshalData
	{
		public long time = 0L;
		/// <summary>
		/// Empty rather than null by default; unmarshalling replaces it with the string the stream
		/// yields.
		/// </summary>
		public string content = "";
		public GFactionMessage()
		{
		}

		public override int GetDataType() 
		{
			return 88;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "time")
			{
				__os__.marshal(time);
				return true;
			}
		if (fieldName == "content")
			{
				__os__.marshal(content);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "time")
			{
				time = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "content")
			{
				content = __os__.unmarshal_String();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GFactionMessage:{");
			sb.Append("time:").Append(time);
			// content goes through AppendEx instead of a plain Append, so its rendering is
			// whatever that helper produces for strings.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",content:"), content);
			sb.Append("}}");
			return sb;
		}

	}

}
