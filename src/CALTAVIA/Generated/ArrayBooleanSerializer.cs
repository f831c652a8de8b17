 /*
  * Reads and writes bool arrays inline, one byte per element after the presence flag and Int32
  * count, without a per-element serializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayBooleanSerializer : IConfigSerializer 
    {
        /// <summary>
        /// Produces the same bytes as Write, so {true,false} becomes 7 bytes either way: one flag
        /// byte, four count bytes and two element bytes.
        /// </summary>
        static public void LuaWrite(BinaryWriter o, bool[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){o.Write(d[i]);}
}

        public ConfigFieldInfo[] Fields { 
            get { 
                return null; 
            } 
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (bool[])o);
        }

        static public bool[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            bool[] d=null;
            int n=(int)o.ReadInt32();
            d=new bool[n];
            // Each element is read with ReadBoolean, matching the single byte Write emits per
            // value.
            for(int i=0;i<n;++i){d[i]=o.ReadBoolean();}
return d;
}
        static public void Write(BinaryWriter o, bool[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){o.Write(d[i]);}
}
    }
}
