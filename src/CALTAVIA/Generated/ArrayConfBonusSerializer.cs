/*
 * Serializes ConfBonus arrays as a presence bool, an Int32 length and the elements in order. Write
 * and Read go through ConfBonusSerializer.Write and Read, while LuaWrite keeps the same prefix but
 * writes each element with ConfBonusSerializer.LuaWrite. The explicit interface members let the
 * untyped serializer entry points reach the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBonusSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfBonus[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBonusSerializer.LuaWrite(o, d[i]);
            }
        }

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
            Write(writer, (ConfBonus[])o);
        }
    
        /// <summary>
        /// Elements are read one after another, so each element read must consume exactly what its
        /// Write produced or later entries misalign.
        /// </summary>
        public static ConfBonus[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBonus[] items = null;
            int count = o.ReadInt32();
            items = new ConfBonus[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBonusSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfBonus[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBonusSerializer.Write(o, d[i]);
            }
        }
    }
}
