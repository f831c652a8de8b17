/*
 * Defines protocol message type 11, which carries an int version and a string nonce. Both fields
 * are written with marshal and read back with unmarshal_int and unmarshal_String under their own
 * names. AppendTo prints version with Append and nonce with AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class Challenge : LANRAREL.IO.Protocol
	{
        public const int PROTOCOL_TYPE = 11;

		public int version = 0;
		/// <summary>
		/// The string field is read and written with the stream's String reader and overload, not
		/// the numeric ones.
		/// </summary>
		public string nonce = "";
		/**
		* Constructor to create a new bean with default colume values.
		*/
		public Challenge() : base(PROTOCOL_TYPE, 128) { }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			else if (fieldName == "nonce")
			{
				__os__.marshal(nonce);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				version = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "nonce")
			{
				// The field takes whatever string unmarshal_String returns.
				nonce = __os__.unmarshal_String();
				return true;
			}
			return false;
		}
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{" + "Challenge:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",version:").Append(version);
			sb.Append(",nonce:").AppendEx(nonce);
			sb.Append("}}");
			return sb;
		}
	}
}
