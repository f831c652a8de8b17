/*
 * Handles arrays of ConfBagShow.BagItemPair with one framing: a bool for presence, an Int32
 * length, then the elements. Write and Read pass each element to
 * ConfBagShow_BagItemPairSerializer's Write and Read. LuaWrite frames the array the same way but
 * emits each element with that serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBagShow_BagItemPairSerializer : IConfigSerializer
    {
        /// <summary>
        /// Only the per-element call differs from Write, so the flag and count prefix stay
        /// identical for both outputs.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfBagShow.BagItemPair[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBagShow_BagItemPairSerializer.LuaWrite(o, d[i]);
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
            Write(writer, (ConfBagShow.BagItemPair[])o);
        }
    
        public static ConfBagShow.BagItemPair[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBagShow.BagItemPair[] items = null;
            int count = o.ReadInt32();
            // A negative count makes this allocation throw OverflowException.
            items = new ConfBagShow.BagItemPair[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBagShow_BagItemPairSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfBagShow.BagItemPair[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBagShow_BagItemPairSerializer.Write(o, d[i]);
            }
        }
    }
}
