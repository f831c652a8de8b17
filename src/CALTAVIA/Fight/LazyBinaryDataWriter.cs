/*
 * Writes a dictionary in the keyed block format. A zeroed header is written first to reserve
 * space; each value is then written by subWriter, and its key and byte length are recorded.
 * Finally the stream seeks back to rewrite the filled header, which fits exactly because its size
 * depends only on the count, and returns to the end. The stream must be seekable.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CALTAVIA.Fight
{
    public static class LazyBinaryDataWriter
    {
        public static void WriteBinary<T>(BinaryWriter writer, Dictionary<int, T> datas, Action<BinaryWriter, T> subWriter)
        {
            if (null == datas) return;

            long begin = writer.BaseStream.Position;
            IntKeysHeader header = new IntKeysHeader();
            //写header
            header.Init(datas.Count);
            header.write(writer);

            Dictionary<int, T>.Enumerator it = datas.GetEnumerator();
            int i = 0;
            while (it.MoveNext())
            {
                header.keys[i] = it.Current.Key;

                int apos = (int)writer.BaseStream.Position;
                subWriter(writer, it.Current.Value);
                header.lengths[i] = (int)writer.BaseStream.Position - apos;

                i++;
            }

            long curPos = writer.BaseStream.Position;
            writer.BaseStream.Position = begin;
            header.write(writer);
            writer.BaseStream.Position = curPos;
        }
    }
}
