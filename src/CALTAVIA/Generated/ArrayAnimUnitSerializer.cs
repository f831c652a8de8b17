 /*
  * Reads and writes Anim.Config.AnimUnit arrays. Each array is framed by a presence flag and a
  * 32-bit count, and its elements are handled by AnimUnitSerializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimUnitSerializer : IConfigSerializer 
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
            Write(writer, (Anim.Config.AnimUnit[])o);
        }

        static public Anim.Config.AnimUnit[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimUnit[] d=null;
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimUnit[n];
            // Each element is decoded in turn, so the count must match the number of records Write
            // emitted, or later data is misread.
            for(int i=0;i<n;++i){d[i]=AnimUnitSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimUnit[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AnimUnitSerializer.Write(o,d[i]);}
}
    }
}
