 /*
  * Encodes BuffStatusValue arrays as a presence byte, a four-byte count, and
  * BuffStatusValueSerializer records for each element.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayBuffStatusValueSerializer : IConfigSerializer 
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
            Write(writer, (BuffStatusValue[])o);
        }

        static public BuffStatusValue[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            BuffStatusValue[] d=null;
            int n=(int)o.ReadInt32();
            d=new BuffStatusValue[n];
            // The loop runs exactly n times, so each element record must consume all of its own
            // bytes and no more.
            for(int i=0;i<n;++i){d[i]=BuffStatusValueSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, BuffStatusValue[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){BuffStatusValueSerializer.Write(o,d[i]);}
}
    }
}
