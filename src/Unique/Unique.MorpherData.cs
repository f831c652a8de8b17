/*
 * Holds per-segment lists of index-and-offset entries and reads or writes them in one binary
 * layout. The layout is a segment count, then for each segment an entry count followed by that
 * many entries of one Int32 and three Singles. The reading constructor and Save follow the same
 * order, so data written by Save loads back through the constructor.
 */
using System;
using System.IO;
using UnityEngine;

namespace Unique
{
    [Serializable]
    public class MorpherData
    {
        public class Data
        {
            public int index;
            /// <summary>
            /// dif is a field of a class, so the constructor can set its x, y and z in place. As a
            /// property, those member assignments would not compile.
            /// </summary>
            public UnityEngine.Vector3 dif;
        }

        public Data[][] data;

        public MorpherData()
        {
        }

        public MorpherData(BinaryReader br)
        {
            int seg_num = br.ReadInt32();
            data = new Data[seg_num][];

            for (int i = 0; i != seg_num; ++i)
            {
                int count = br.ReadInt32();

                data[i] = new Data[count];

                for (int j = 0; j != count; ++j)
                {
                    Data d = new Data();

                    d.index = br.ReadInt32();
                    d.dif.x = br.ReadSingle();
                    d.dif.y = br.ReadSingle();
                    d.dif.z = br.ReadSingle();

                    data[i][j] = d;
                }
            }
        }

        public void Save(BinaryWriter bw)
        {
            // data and every inner array must be non-null here.
            bw.Write(data.Length);

            foreach(Data[] arr in data)
            {
                bw.Write(arr.Length);

                foreach(Data d in arr)
                {
                    bw.Write(d.index);
                    bw.Write(d.dif.x);
                    bw.Write(d.dif.y);
                    bw.Write(d.dif.z);
                }
            }
        }

    }
}
