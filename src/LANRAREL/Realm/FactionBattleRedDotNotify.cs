/*
 * Holds a notify message that carries two bool flags. Each flag is written with the bool overload
 * and read back with unmarshal_bool under its own name, and any other name returns false. AppendTo
 * prints both flags after the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionBattleRedDotNotify : Protocol
	{
		public const int PROTOCOL_TYPE = 21329;
		/// <summary>
		/// Both flags default to false, so an instance that is never filled in reports both as
		/// unset.
		/// </summary>
		public bool fort_position = false;
		public bool battle_record = false;

		public FactionBattleRedDotNotify() : base(PROTOCOL_TYPE, 1024) {}

		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "fort_position")
			{
				__os__.marshal(fort_position);
				return true;
			}
			else if (fieldName == "battle_record")
			{
				__os__.marshal(battle_record);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "fort_position")
			{
				// Names are matched exactly, including the underscore, so "fortPosition" would not
				// match and would return false.
				fort_position = __os__.unmarshal_bool();
				return true;
			}
			else if (fieldName == "battle_record")
			{
				battle_record = __os__.unmarshal_bool();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionBattleRedDotNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// StringBuilder.Append(bool) writes True or False with a capital letter. For example,
			// the output might be ,fort_position:True,battle_record:False.
			sb.Append(",fort_position:").Append(fort_position);
			sb.Append(",battle_record:").Append(battle_record);
			sb.Append("}}");
		return sb;}	} // class FactionBattleRedDotNotify
} // namespace LANRAREL.Realm
