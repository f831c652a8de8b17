 /*
  * Serializes Anim.Config.AnimTransformProperty arrays: a bool for presence, an Int32 count, then
  * one AnimTransformPropertySerializer record per element, read back in the same order.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimTransformPropertySerializer : IConfigSerializer 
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
            Write(writer, (Anim.Config.AnimTransformProperty[])o);
        }

        static public Anim.Config.AnimTransformProperty[] Read(BinaryReader o)
        {
            // A false flag returns null at once and consumes only that one byte.
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimTransformProperty[] d=null;
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimTransformProperty[n];
            for(int i=0;i<n;++i){d[i]=AnimTransformPropertySerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimTransformProperty[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            // Length is written as an Int32, which is the four-byte form that ReadInt32 expects in
            // Read.
            o.Write(n);
            for(int i=0;i<n;++i){AnimTransformPropertySerializer.Write(o,d[i]);}
}
    }
}
