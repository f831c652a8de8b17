/*
 * Overwrites one character's fight-power damage rates and PVE shield damage rates with values
 * taken from the log. Process looks the character up in the core and redefines four rate
 * attributes on its data. Unknown characters, and characters without data, are skipped without an
 * error. The four floats follow CharacterId in the same order on read and write.
 */
using System.IO;

namespace FFFightServer
{
	class FightPowerSuppressRecord : ProcessRecord
	{
		public int CharacterId;
        public float DamageAddRate;
		public float DamageReduceRate;
		public float ShieldDamageAddRate;
		public float ShieldDamageReduceRate;
		public FightPowerSuppressRecord() : base(FightRecordType.FightPowerSuppress)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			CharacterId = reader.ReadInt32();
            DamageAddRate = reader.ReadSingle();
			DamageReduceRate = reader.ReadSingle();
			ShieldDamageAddRate = reader.ReadSingle();
			ShieldDamageReduceRate = reader.ReadSingle();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CharacterId);
            writer.Write(DamageAddRate);
			writer.Write(DamageReduceRate);
			writer.Write(ShieldDamageAddRate);
			writer.Write(ShieldDamageReduceRate);
		}

		public override void Process(FightValidationCore core)
		{
			ServerCharacter serverCharacter = core.GetCharacter(CharacterId);
			if (serverCharacter == null || serverCharacter.data == null) return;
			// The logged rates are applied as they are, with no range check at this point.
			serverCharacter.data.FightPowerDamageAddRate.Redefine(DamageAddRate, 1f, 0);
			serverCharacter.data.FightPowerDamageReduceRate.Redefine(DamageReduceRate, 1f, 0);
			serverCharacter.data.PVEShieldDamageAddRate.Redefine(ShieldDamageAddRate, 1f, 0);
			serverCharacter.data.PVEShieldDamageReduceRate.Redefine(ShieldDamageReduceRate, 1f, 0);
		}
	}
}
