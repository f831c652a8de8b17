/*
 * Defines a protocol message carrying a long uuid and an int count, each written and read by field
 * name with no tag, plus a one-line text form of both.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class ExpiredItemDelete : Protocol
	{
		public new const int PROTOCOL_TYPE = 10144;
		public long uuid = 0;
		public int count = 0;

		/// <summary>
		/// Passes 10144, the PROTOCOL_TYPE value, and 1024 to Protocol; the first argument matches
		/// the constant.
		/// </summary>
		public ExpiredItemDelete()
			: base(10144, 1024)
		{
		}

		protected override bool MarshalField(String fieldName, OctetsStream __os__)
		{
			switch (fieldName)
			{
			case "uuid":
				__os__.marshal(uuid);
				return true;
			case "count":
				__os__.marshal(count);
				return true;
			}
			// Any other name returns false, leaving that field to the caller.
			return false;
		}

		protected override bool UnmarshalField(String fieldName, OctetsStream __os__)
		{
			switch (fieldName)
			{
			case "uuid":
				uuid = __os__.unmarshal_long();
				return true;
			case "count":
				count = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ExpiredItemDelete:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",uuid:").Append(uuid);
			sb.Append(",count:").Append(count);
			sb.Append("}}");
			return sb;
		}
	}
}
