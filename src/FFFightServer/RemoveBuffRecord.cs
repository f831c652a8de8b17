/*
 * Removes a buff from a character during replay and passes the logged base damage along.
 * BaseDamage is held as a double but is read and written as a float, so only single precision
 * survives. An unknown character id is ignored.
 */
using System.IO;

namespace FFFightServer
{
	class RemoveBuffRecord : ProcessRecord
	{
		public int CharacterId;
		public int BuffId;
        public double BaseDamage;

		public RemoveBuffRecord() : base(FightRecordType.RemoveBuff)
		{
		}
 
		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			CharacterId = reader.ReadInt32();
            BuffId = reader.ReadInt32();
            BaseDamage = reader.ReadSingle();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CharacterId);
			writer.Write(BuffId);
            writer.Write((float)BaseDamage);
		}

		public override void Process(FightValidationCore core)
		{
			ServerCharacter serverCharacter = core.GetCharacter(CharacterId);
			if(serverCharacter != null)
				serverCharacter.RemoveBuff(BuffId, BaseDamage);
		}
	}
}
