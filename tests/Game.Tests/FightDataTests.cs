/*
 * Writes two binary formats to a MemoryStream and reads them back. In the first, a LazyBinaryData
 * block sits between the ints 7 and -1, which shows that the reader consumes exactly what the
 * writer wrote. The reader also reports, for each key, an offset where that record can be read
 * later. In the second, a CharacterBaseData is written and read into a fresh instance, and the
 * test checks each value it set and that the whole stream was consumed.
 */
using System.Collections.Generic;
using System.IO;
using CALTAVIA.Fight;
using Xunit;

namespace Game.Tests
{
    public class FightDataTests
    {
        [Fact]
        public void LazyBinaryData_WriterAndReader_AgreeOnKeysAndRecordOffsets()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(7);
            var datas = new Dictionary<int, string> { { 11, "first" }, { 42, "second record" } };
            LazyBinaryDataWriter.WriteBinary(writer, datas, (w, s) => w.Write(s));
            writer.Write(-1);

            stream.Position = 0;
            var reader = new BinaryReader(stream);
            Assert.Equal(7, reader.ReadInt32());
            var offsets = new Dictionary<int, int>();
            LazyBinaryDataReader.ReaderBinary(reader, (key, offset) => offsets[key] = offset);
            Assert.Equal(-1, reader.ReadInt32());

            foreach (var pair in datas)
            {
                // Offsets are absolute positions in the stream, so seeking to one and reading a
                // string returns that key's value.
                stream.Position = offsets[pair.Key];
                Assert.Equal(pair.Value, reader.ReadString());
            }
        }

        [Fact]
        public void CharacterBaseData_WrittenAndReadBack_KeepsItsAngularSpeedShieldAndFightPowerRates()
        {
            var data = new Client.Character.CharacterBaseData();
            data.AngularSpeed.Redefine(720f, 1f, 0);
            data.PVEShieldDamageAddRate.Redefine(0.25f, 1f, 0);
            data.PVEShieldDamageReduceRate.Redefine(0.5f, 1f, 0);
            // Negative rates check that the sign survives the round trip.
            data.FightPowerDamageAddRate.Redefine(-0.25f, 1f, 0);
            data.FightPowerDamageReduceRate.Redefine(-0.5f, 1f, 0);
            data.DamageFactor = 0.75f;
            var stream = new MemoryStream();
            data.WriteBinary(new BinaryWriter(stream));

            stream.Position = 0;
            var read = new Client.Character.CharacterBaseData();
            read.ReadBinary(new BinaryReader(stream));
            Assert.Equal(720f, read.AngularSpeed.Value32);
            Assert.Equal(0.25, read.PVEShieldDamageAddRate.Basic);
            Assert.Equal(0.5, read.PVEShieldDamageReduceRate.Basic);
            Assert.Equal(-0.25, read.FightPowerDamageAddRate.Basic);
            Assert.Equal(-0.5, read.FightPowerDamageReduceRate.Basic);
            Assert.Equal(0.75f, read.DamageFactor);
            // Position equal to Length means ReadBinary read every byte that WriteBinary wrote.
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
