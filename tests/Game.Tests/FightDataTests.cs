/*
 * Checks that LazyBinaryDataWriter and LazyBinaryDataReader agree on the layout of a keyed block
 * written between other data. The reader reports each key with an offset, and the test seeks to
 * each offset to read the record back.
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
            // The leading 7 and trailing -1 show that the writer and reader each touch only their
            // own bytes.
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
                // The offsets are absolute stream positions that include the four-byte prefix, not
                // positions counted from the start of the block.
                stream.Position = offsets[pair.Key];
                Assert.Equal(pair.Value, reader.ReadString());
            }
        }
    }
}
