 /*
  * Reads and writes arrays of Metadata.AIPickItem as a bool presence flag, an Int32 element count,
  * then each element through AIPickItemSerializer. A null array writes only a false byte, while an
  * empty one writes true and 0 and reads back as a zero-length array, so null and empty stay
  * distinct.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAIPickItemSerializer : IConfigSerializer 
    {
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
            Write(writer, (Metadata.AIPickItem[])o);
        }

        static public Metadata.AIPickItem[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Metadata.AIPickItem[] d=null;
            int n=(int)o.ReadInt32();
            d=new Metadata.AIPickItem[n];
            for(int i=0;i<n;++i){d[i]=AIPickItemSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Metadata.AIPickItem[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AIPickItemSerializer.Write(o,d[i]);}
}
    }
}
