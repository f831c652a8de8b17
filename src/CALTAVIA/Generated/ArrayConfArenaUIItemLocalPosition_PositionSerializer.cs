 /*
  * Serializes arrays of ConfArenaUIItemLocalPosition.Position. A bool presence flag and an Int32
  * length come first, followed by one ConfArenaUIItemLocalPosition_PositionSerializer record per
  * element.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfArenaUIItemLocalPosition_PositionSerializer : IConfigSerializer 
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
            Write(writer, (ConfArenaUIItemLocalPosition.Position[])o);
        }

        static public ConfArenaUIItemLocalPosition.Position[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            ConfArenaUIItemLocalPosition.Position[] d=null;
            int n=(int)o.ReadInt32();
            d=new ConfArenaUIItemLocalPosition.Position[n];
            // Elements are read in index order, so positions come back in the order they were
            // written.
            for(int i=0;i<n;++i){d[i]=ConfArenaUIItemLocalPosition_PositionSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, ConfArenaUIItemLocalPosition.Position[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            // Length is written as an Int32 because Read sizes the array from ReadInt32, and other
            // widths would misalign the stream.
            o.Write(n);
            for(int i=0;i<n;++i){ConfArenaUIItemLocalPosition_PositionSerializer.Write(o,d[i]);}
}
    }
}
