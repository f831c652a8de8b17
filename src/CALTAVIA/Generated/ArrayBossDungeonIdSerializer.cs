 /*
  * Serializes BossDungeonId arrays in two ways that share framing: a presence flag, an Int32
  * count, then per-element bytes. Write and Read pair with BossDungeonIdSerializer.Write and Read,
  * while LuaWrite passes each element to BossDungeonIdSerializer.LuaWrite instead.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayBossDungeonIdSerializer : IConfigSerializer 
    {
        /// <summary>
        /// The outer bytes match Write's. Whether the whole stream matches depends on what
        /// BossDungeonIdSerializer.LuaWrite emits for each element.
        /// </summary>
        static public void LuaWrite(BinaryWriter o, BossDungeonId[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){BossDungeonIdSerializer.LuaWrite(o,d[i]);}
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
            Write(writer, (BossDungeonId[])o);
        }

        static public BossDungeonId[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            BossDungeonId[] d=null;
            int n=(int)o.ReadInt32();
            d=new BossDungeonId[n];
            for(int i=0;i<n;++i){d[i]=BossDungeonIdSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, BossDungeonId[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){BossDungeonIdSerializer.Write(o,d[i]);}
}
    }
}
