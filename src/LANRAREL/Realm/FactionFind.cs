/*
 * Carries a name string and an int alias under protocol type 19650, and moves them through an
 * OctetsStream by field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionFind : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19650;

		/// <summary>
		/// Starts as the empty string, so a new instance has a non-null name to marshal or print.
		/// </summary>
		public string name = ""; 
		public int alias = 0; 
		public FactionFind () : base(PROTOCOL_TYPE, 64)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "name")
			{
				__os__.marshal(name);
				return true;
			}
			if (fieldName == "alias")
			{
				__os__.marshal(alias);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "name")
			{
				name = __os__.unmarshal_String();
				return true;
			}
			if(fieldName == "alias")
			{
				alias = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionFind:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The string goes through AppendEx, while the int alias uses plain Append.
			sb.Append(",name:").AppendEx(name);
			sb.Append(",alias:").Append(alias);
			sb.Append("}}");
			return sb;
		}
	}
}
