/*
 * Carries no fields: both field handlers return false for every name, and AppendTo prints only the
 * type and serial.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendListGet : Protocol
	{
		public new const int PROTOCOL_TYPE = 19400;


		/// <summary>
		/// The first argument repeats PROTOCOL_TYPE.
		/// </summary>
		public FriendListGet() : base(19400, 1024) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendListGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
