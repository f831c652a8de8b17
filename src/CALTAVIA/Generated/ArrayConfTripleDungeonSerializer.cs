/*
 * Writes ConfTripleDungeon arrays through Write or LuaWrite and reads the Write form back with
 * Read. Both writers emit a presence bool and an Int32 count, and the element call decides the
 * rest: ConfTripleDungeonSerializer.Write for Write and its LuaWrite for LuaWrite. The
 * IConfigSerializer members reach only Read and Write.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTripleDungeonSerializer : IConfigSerializer
    {
        /// <summary>
        /// Uses the same header as Write, so null and empty arrays look identical in both outputs.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfTripleDungeon[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTripleDungeonSerializer.LuaWrite(o, d[i]);
            }
        }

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
            Write(writer, (ConfTripleDungeon[])o);
        }

        public static ConfTripleDungeon[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTripleDungeon[] ret = null;
            // A negative count throws OverflowException at the allocation below.
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTripleDungeon[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTripleDungeonSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTripleDungeon[] d)
        {
            // Null stops after the false byte, and Read returns null at that flag.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTripleDungeonSerializer.Write(o, d[i]);
            }
        }
    }

}
