 /*
  * Serializes BoneMapping arrays: the flag tells null from present, then a 32-bit count, then one
  * BoneMappingSerializer record per element.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayBoneMappingSerializer : IConfigSerializer 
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
            Write(writer, (BoneMapping[])o);
        }

        static public BoneMapping[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            BoneMapping[] d=null;
            int n=(int)o.ReadInt32();
            d=new BoneMapping[n];
            for(int i=0;i<n;++i){d[i]=BoneMappingSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, BoneMapping[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            // Elements are passed to BoneMappingSerializer.Write in index order, the same order
            // Read fills the array.
            for(int i=0;i<n;++i){BoneMappingSerializer.Write(o,d[i]);}
}
    }
}
