 /*
  * Round-trips arrays of AnimKeyFrame<CustomCurveKey>: a flag that separates null from present, a
  * 32-bit count, then each keyframe through AnimKeyFrame_CustomCurveKey_Serializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimKeyFrame_CustomCurveKey_Serializer : IConfigSerializer 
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
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>[])o);
        }

        static public Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>[] d=null;
            // The array is sized from this count before any element is decoded, and the loop then
            // reads exactly that many records.
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>[n];
            for(int i=0;i<n;++i){d[i]=AnimKeyFrame_CustomCurveKey_Serializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            // The count goes before the elements so that Read can allocate the whole array up
            // front.
            o.Write(n);
            for(int i=0;i<n;++i){AnimKeyFrame_CustomCurveKey_Serializer.Write(o,d[i]);}
}
    }
}
