/*
 * Holds a request message that carries a single Int32 id. It is written with the Int32 overload
 * and read with unmarshal_int under the name "achievementId", and any other name returns false.
 * AppendTo prints it after the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleRoleObtainAchievement : Protocol
	{
		public const int PROTOCOL_TYPE = 21332;
		/// <summary>
		/// Defaults to 0 until it is set or decoded.
		/// </summary>
		public Int32 achievementId = 0;

		public FactionBattleRoleObtainAchievement() : base(PROTOCOL_TYPE, 128) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "achievementId")
			{
				__os__.marshal(achievementId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "achievementId")
			{
				// The 32-bit read pairs with marshal(achievementId). Changing the field's type
				// means updating both calls.
				achievementId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleRoleObtainAchievement:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",achievementId:").Append(achievementId);
			sb.Append("}}");
		return sb;}	} // class FactionBattleRoleObtainAchievement
} // namespace LANRAREL.Realm
