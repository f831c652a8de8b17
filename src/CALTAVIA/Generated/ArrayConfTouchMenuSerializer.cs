/*
 * Maps ConfTouchMenu arrays to and from a BinaryReader or BinaryWriter stream. The layout is a
 * flag, an Int32 count, then elements via ConfTouchMenuSerializer; the interface methods are thin
 * wrappers over the static ones.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTouchMenuSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTouchMenu[])o);
        }

        public static ConfTouchMenu[] Read(BinaryReader o)
        {
            // False means null was written, and nothing more belongs to this array.
            if(!o.ReadBoolean())
                return null;
            ConfTouchMenu[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTouchMenu[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTouchMenuSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTouchMenu[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            // The length goes out as a fixed four-byte Int32 so Read knows how many elements
            // follow.
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTouchMenuSerializer.Write(o, d[i]);
            }
        }
    }

}
