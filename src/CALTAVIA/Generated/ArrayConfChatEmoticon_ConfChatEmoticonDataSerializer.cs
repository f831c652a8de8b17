/*
 * Serializes ConfChatEmoticon.ConfChatEmoticonData arrays for binary storage: a presence flag, an
 * Int32 count and then the elements, each via ConfChatEmoticon_ConfChatEmoticonDataSerializer.
 * Read mirrors Write step for step, and the explicit interface members route untyped calls to
 * them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfChatEmoticon_ConfChatEmoticonDataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfChatEmoticon.ConfChatEmoticonData[])o);
        }
    
        public static ConfChatEmoticon.ConfChatEmoticonData[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfChatEmoticon.ConfChatEmoticonData[] items = null;
            int count = o.ReadInt32();
            items = new ConfChatEmoticon.ConfChatEmoticonData[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfChatEmoticon_ConfChatEmoticonDataSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfChatEmoticon.ConfChatEmoticonData[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            // With two elements the stream gets one flag byte, four bytes holding 2, then two
            // element records in index order.
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfChatEmoticon_ConfChatEmoticonDataSerializer.Write(o, d[i]);
            }
        }
    }
}
