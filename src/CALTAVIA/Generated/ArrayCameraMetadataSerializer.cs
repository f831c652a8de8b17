 /*
  * Handles Metadata.CameraMetadata arrays. A presence flag and an Int32 length frame the array,
  * and CameraMetadataSerializer handles each element in index order.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayCameraMetadataSerializer : IConfigSerializer 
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
            Write(writer, (Metadata.CameraMetadata[])o);
        }

        static public Metadata.CameraMetadata[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Metadata.CameraMetadata[] d=null;
            int n=(int)o.ReadInt32();
            d=new Metadata.CameraMetadata[n];
            // A count of 0 gives an empty array, and a missing array is signalled only by the
            // flag, never by the count.
            for(int i=0;i<n;++i){d[i]=CameraMetadataSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Metadata.CameraMetadata[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){CameraMetadataSerializer.Write(o,d[i]);}
}
    }
}
