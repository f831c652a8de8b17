/*
 * Serializes ConfChapterScore arrays. Write puts a bool for non-null, the Int32 length and then
 * each element via ConfChapterScoreSerializer, and Read expects exactly that sequence.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfChapterScoreSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        /// <summary>
        /// Boxes the typed array so untyped callers can read it; a null array comes back as null.
        /// </summary>
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfChapterScore[])o);
        }
    
        public static ConfChapterScore[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfChapterScore[] items = null;
            int count = o.ReadInt32();
            items = new ConfChapterScore[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfChapterScoreSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfChapterScore[] d)
        {
            // Null and empty differ on the wire: null is one false byte, while empty is true plus
            // a zero count.
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfChapterScoreSerializer.Write(o, d[i]);
            }
        }
    }
}
