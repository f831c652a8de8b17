/*
 * Applies a buff to one character using a base damage value that travels with the record. Its
 * fields are written and read after the base record's fields, in the same fixed order.
 */
using System.IO;

namespace FFFightServer
{
	internal class AddBuffRecord : ProcessRecord
	{
		public int CharacterId;

		public int BuffId;

		public double BaseDamage;

		public AddBuffRecord()
			: base(FightRecordType.AddBuff)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			// Reads an int, an int, then a double, which must mirror WriteBinary exactly. An
			// unknown CharacterId makes Process a no-op.
			CharacterId = reader.ReadInt32();
			BuffId = reader.ReadInt32();
			BaseDamage = reader.ReadDouble();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CharacterId);
			writer.Write(BuffId);
			writer.Write(BaseDamage);
		}

		public override void Process(FightValidationCore core)
		{
			ServerCharacter character = core.GetCharacter(CharacterId);
			if (character != null)
			{
				character.AddBuff(BuffId, BaseDamage);
			}
		}
	}
}
