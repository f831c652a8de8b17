 /*
  * Frames an ActionCeil array as a bool presence flag, an Int32 length, then each element encoded
  * by ActionCeilSerializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayActionCeilSerializer : IConfigSerializer 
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
            Write(writer, (ActionCeil[])o);
        }

        static public ActionCeil[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            ActionCeil[] d=null;
            // A negative count makes the array allocation throw OverflowException, and a stream
            // that ends early makes the reader throw EndOfStreamException.
            int n=(int)o.ReadInt32();
            d=new ActionCeil[n];
            for(int i=0;i<n;++i){d[i]=ActionCeilSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, ActionCeil[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){ActionCeilSerializer.Write(o,d[i]);}
}
    }
}
