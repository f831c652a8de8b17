 /*
  * Encodes AttributeRatio arrays as a presence flag, an Int32 length, and AttributeRatioSerializer
  * output for each slot.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAttributeRatioSerializer : IConfigSerializer 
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
            Write(writer, (AttributeRatio[])o);
        }

        static public AttributeRatio[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            AttributeRatio[] d=null;
            // An empty array written as true and 0 comes back as a zero-length array rather than
            // null, and the loop body never runs.
            int n=(int)o.ReadInt32();
            d=new AttributeRatio[n];
            for(int i=0;i<n;++i){d[i]=AttributeRatioSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, AttributeRatio[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AttributeRatioSerializer.Write(o,d[i]);}
}
    }
}
