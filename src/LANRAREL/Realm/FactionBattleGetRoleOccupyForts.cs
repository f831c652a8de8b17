/*
 * Holds a request message that carries one Int64 role id. The id is written with the long overload
 * and read back with unmarshal_long under the name "roleId". AppendTo prints it after the type and
 * serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleGetRoleOccupyForts : Protocol
	{
		public const int PROTOCOL_TYPE = 21336;
		/// <summary>
		/// A 64-bit value. The marshal and unmarshal calls must both use the long form, or every
		/// field read after it would be misaligned.
		/// </summary>
		public Int64 roleId = 0;

		public FactionBattleGetRoleOccupyForts() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				__os__.marshal(roleId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				// Only the exact, case-sensitive name "roleId" matches here. Any other spelling
				// falls through and returns false.
				roleId = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleGetRoleOccupyForts:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleId:").Append(roleId);
			sb.Append("}}");
		return sb;}	} // class FactionBattleGetRoleOccupyForts
} // namespace LANRAREL.Realm
