using System;
using System.IO;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// One record of a keyed binary block, decoded on first use: GetData reads it from its offset
    /// in the block's stream with DeSerialize. An offset of -1 marks a record made in memory,
    /// whose data is set directly.
    /// </summary>
    public class LazyBinaryDataBody<T> where T : class
    {
        public readonly int offset;
        public T data;
        public Func<BinaryReader, T> DeSerialize;

        public LazyBinaryDataBody(int offset)
        {
            this.offset = offset;
        }

        public T GetData(BinaryReader reader)
        {
            if (data == null && offset >= 0 && reader != null)
            {
                reader.BaseStream.Position = offset;
                data = DeSerialize(reader);
            }
            return data;
        }
    }
}
