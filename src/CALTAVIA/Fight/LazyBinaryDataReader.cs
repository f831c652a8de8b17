/*
 * Defines the header types and a reader for a keyed block format: a count, then one byte length
 * per entry, then one int key per entry, followed by the entries back to back. The reader does not
 * parse entries. It reports each key with its absolute start offset to a callback and skips past
 * the whole block.
 */
using System;
using System.IO;

namespace CALTAVIA.Fight
{
    [Serializable]
    public class LazyBinaryDataHeader
    {
        /// <summary>
        /// Byte length of each entry, in entry order.
        /// </summary>
        public int[] lengths;

        public virtual void Init(int count)
        {
            lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                lengths[i] = 0;
            }
        }

        public virtual void write(BinaryWriter writer)
        {
            if (lengths != null)
            {
                writer.Write(lengths.Length);
                for (int i = 0; i < lengths.Length; i++)
                {
                    writer.Write(lengths[i]);
                }
            }
            else
            {
                writer.Write(0);
            }
        }

        /// <summary>
        /// Reads the count and that many lengths; a subclass reads its extra arrays after this.
        /// </summary>
        public virtual int read(BinaryReader reader)
        {
            int count = reader.ReadInt32();

            lengths = new int[count];

            for (int i = 0; i < count; i++)
            {
                lengths[i] = reader.ReadInt32();
            }
            return count;
        }

        public virtual int Count
        {
            get
            {
                return (null != lengths) ? lengths.Length : 0;
            }
        }
    }

    [Serializable]
    public class IntKeysHeader : LazyBinaryDataHeader
    {
        public int[] keys;

        public override void Init(int count)
        {
            base.Init(count);
            keys = new int[count];
            for (int i = 0; i < count; i++)
            {
                keys[i] = 0;
            }
        }

        /// <summary>
        /// Writes the count and lengths first, then the keys, so all keys follow all lengths in the
        /// stream.
        /// </summary>
        public override void write(BinaryWriter writer)
        {
            base.write(writer);

            for (int i = 0; i < keys.Length; i++)
            {
                writer.Write(keys[i]);
            }
        }

        public override int read(BinaryReader reader)
        {
            int count = base.read(reader);
            keys = new int[count];

            for (int i = 0; i < count; i++)
            {
                keys[i] = reader.ReadInt32();
            }
            return count;
        }

        /// <summary>
        /// Counts keys rather than lengths.
        /// </summary>
        public override int Count
        {
            get
            {
                return (null != keys) ? keys.Length : 0;
            }
        }
    }

    public static class LazyBinaryDataReader
    {
        public static void ReaderBinary(BinaryReader reader, Action<int, int> callback)
        {
            IntKeysHeader header = new IntKeysHeader();
            header.read(reader);

            // Entries start right after the header, and each offset is the previous one plus the
            // previous entry's length. Example: lengths 10 and 6 starting at 100 give offsets 100
            // and 110, and the stream ends at 116.
            long subbeginPostion = reader.BaseStream.Position;

            for (int i = 0; i < header.Count; i++)
            {
                callback(header.keys[i], (int)subbeginPostion);
                subbeginPostion += header.lengths[i];
            }
            // Leaves the stream after the last entry so any following data can be read.
            reader.BaseStream.Position = subbeginPostion;
        }
    }
}
