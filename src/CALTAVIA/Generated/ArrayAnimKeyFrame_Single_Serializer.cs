 /*
  * Handles arrays of AnimKeyFrame<float>: a presence flag and an Int32 count, with each keyframe
  * passed to AnimKeyFrame_Single_Serializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimKeyFrame_Single_Serializer : IConfigSerializer 
    {
        /// <summary>
        /// Returns null instead of field descriptions, as does every serializer here that
        /// implements IConfigSerializer.
        /// </summary>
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
            // A null object passes this cast and is written as a single false byte.
            Write(writer, (Anim.Config.AnimKeyFrame<float>[])o);
        }

        static public Anim.Config.AnimKeyFrame<float>[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimKeyFrame<float>[] d=null;
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimKeyFrame<float>[n];
            for(int i=0;i<n;++i){d[i]=AnimKeyFrame_Single_Serializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimKeyFrame<float>[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AnimKeyFrame_Single_Serializer.Write(o,d[i]);}
}
    }
}
