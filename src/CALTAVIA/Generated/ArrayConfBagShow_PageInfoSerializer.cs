/*
 * Moves ConfBagShow.PageInfo arrays through a BinaryWriter and BinaryReader. Every array is
 * prefixed by a presence bool and, when present, an Int32 element count; the elements follow in
 * index order using ConfBagShow_PageInfoSerializer. LuaWrite and Write produce the same prefix and
 * differ only in which element writer they call.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBagShow_PageInfoSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfBagShow.PageInfo[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBagShow_PageInfoSerializer.LuaWrite(o, d[i]);
            }
        }

        /// <summary>
        /// Returns null, so no field list is exposed for this array wrapper.
        /// </summary>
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
            Write(writer, (ConfBagShow.PageInfo[])o);
        }
    
        public static ConfBagShow.PageInfo[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBagShow.PageInfo[] items = null;
            int count = o.ReadInt32();
            items = new ConfBagShow.PageInfo[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBagShow_PageInfoSerializer.Read(o);
            }
            // For a stream holding true, 2 and two elements, this returns a two-slot array filled
            // in stream order.
            return items;
        }

        public static void Write( BinaryWriter o, ConfBagShow.PageInfo[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBagShow_PageInfoSerializer.Write(o, d[i]);
            }
        }
    }
}
