 /*
  * Handles arrays of AnimKeyFrame<CameraEffectParam>. Write emits a presence flag, Length as an
  * Int32, and each keyframe through AnimKeyFrame_CameraEffectParam_Serializer, and Read rebuilds
  * the array in the same order. The explicit interface Write casts its object argument, so passing
  * any other type throws InvalidCastException.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimKeyFrame_CameraEffectParam_Serializer : IConfigSerializer 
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
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>[])o);
        }

        static public Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>[] d=null;
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>[n];
            // Slots are filled in index order, so keyframe order in the stream is kept.
            for(int i=0;i<n;++i){d[i]=AnimKeyFrame_CameraEffectParam_Serializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AnimKeyFrame_CameraEffectParam_Serializer.Write(o,d[i]);}
}
    }
}
