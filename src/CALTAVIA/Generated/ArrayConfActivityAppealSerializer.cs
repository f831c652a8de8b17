 /*
  * Round-trips ConfActivityAppeal arrays using a presence flag, an Int32 count, then
  * ConfActivityAppealSerializer per element.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfActivityAppealSerializer : IConfigSerializer 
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
            Write(writer, (ConfActivityAppeal[])o);
        }

        static public ConfActivityAppeal[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            ConfActivityAppeal[] d=null;
            int n=(int)o.ReadInt32();
            d=new ConfActivityAppeal[n];
            for(int i=0;i<n;++i){d[i]=ConfActivityAppealSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, ConfActivityAppeal[] d)
        {
            // Writing the flag first lets a null array cost one byte and lets Read tell it apart
            // from an empty array, which writes true followed by a zero count.
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){ConfActivityAppealSerializer.Write(o,d[i]);}
}
    }
}
